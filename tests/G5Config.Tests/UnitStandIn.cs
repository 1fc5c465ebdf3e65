using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using UnitDiscovery2;

namespace G5Config.Tests
{
    /// <summary>
    /// The unit stand-in that .ci/run starts (stubs/device/start.sh): SSH, discovery, telnet and Modbus TCP on
    /// 127.0.0.2, its file system under /srv/g5device.
    /// </summary>
    internal static class UnitStandIn
    {
        public const string Address = "127.0.0.2";
        public const string Password = "G5-stand-in";
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Pins the unit's host key in the SSHHostFingerPrints setting, as a user accepting it would do.</summary>
        public static void PinHostKey()
        {
            using var session = new WinSCP.Session();
            Properties.Settings.Default.SSHHostFingerPrints = $"{Address},{session.ScanFingerprint(new WinSCP.SessionOptions { HostName = Address }, "SHA-256")}";
        }

        /// <summary>Finds the unit by address as Connect does, then loads it into the form as Find and Connect do.</summary>
        public static void LoadInto(MainForm form)
        {
            var reply = Task.Run(() => new UnitUdpDiscovery { TimeoutMs = 2000 }.UdpProbe(new[] { IPAddress.Parse(Address) })).Result.Single();
            _ = form.Handle;
            typeof(MainForm).GetMethod("MainForm_Load", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            ((TextBox)typeof(MainForm).GetField("ConfigPasswordBox", Private).GetValue(form)).Text = Password;
            typeof(MainForm).GetField("DiscoveredUnit", Private).SetValue(form, DiscoveryInfoExtended.ParseFromG5ResponseString(reply));
            typeof(MainForm).GetMethod("LoadUnitFromNetwork", Private).Invoke(form, null);
            PumpContext.Pump(() => form.Text.Contains("Connected to"));
        }
    }
}
