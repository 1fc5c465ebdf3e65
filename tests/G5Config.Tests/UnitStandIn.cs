using System;
using System.Windows.Forms;
using static G5Config.Tests.StartedForm;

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

        /// <summary>Pins the unit's host key in the SSHHostFingerPrints setting, as a user accepting it would do.</summary>
        public static void PinHostKey()
        {
            using var session = new WinSCP.Session();
            Properties.Settings.Default.SSHHostFingerPrints = $"{Address},{session.ScanFingerprint(new WinSCP.SessionOptions { HostName = Address }, "SHA-256")}";
        }

        /// <summary>Unit > Connect with the unit's password in the credentials box, its address entered in the dialog.</summary>
        public static void Connect(StartedForm started)
        {
            started.Field<TextBox>("ConfigPasswordBox").Text = Password;
            started.Answer = dialog =>
            {
                Enter(dialog, "AddressBox", Address);
                Accept(dialog);
            };
            Call(started.Form, "ConnectToUnitMenuItem_Click", null, EventArgs.Empty);
            PumpContext.Pump(() => started.Form.Text.Contains("Connected to"));
            started.Answer = null;
        }
    }
}
