using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using G5Config.Utility;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// Jobs 6-7 against the unit stand-in that .ci/run starts (stubs/device/start.sh): SSH on 127.0.0.2 as utility,
    /// discovery on UDP 2000, its file system under /srv/g5device. The unit's host key is pinned in the
    /// SSHHostFingerPrints setting, as a user accepting it would do.
    /// </summary>
    [Collection("WinForms")]
    public class ConnectTests : IDisposable
    {
        private const string Unit = UnitStandIn.Address;
        private const string Password = UnitStandIn.Password;
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private MainForm _form;

        public ConnectTests() => UnitStandIn.PinHostKey();

        public void Dispose() => _form?.Dispose();

        private T Field<T>(string name) => (T)typeof(MainForm).GetField(name, Private).GetValue(_form);

        /// <summary>Finds the unit by address as Connect does, then loads it as Find and Connect do.</summary>
        private void LoadUnit()
        {
            PumpContext.Install();
            _form = new MainForm();
            UnitStandIn.LoadInto(_form);
        }

        [Fact]
        public void ScpMovesFilesToAndFromTheUnit()
        {
            var local = Path.GetTempFileName();
            File.WriteAllText(local, "{\"probe\":1}");
            using var scp = new Scp();
            Assert.True(scp.Connect(Unit, "utility", Password, 22));
            scp.UploadFile(local, "/tmp/dorsaro/updates/scp_probe.json");
            scp.DownloadFile("/tmp/dorsaro/updates/scp_probe.json", local + ".back");
            Assert.Equal("{\"probe\":1}", File.ReadAllText(local + ".back"));
            Assert.Throws<ScpFileNotExistsException>(() => scp.DownloadFile("/mnt/data/status/none.json", local));
            Assert.Throws<WinSCP.SessionRemoteException>(() => new Scp().Connect(Unit, "utility", "wrong", 22));
        }

        [Fact]
        public void LoadingAUnitFillsTheFormFromItsConfiguration()
        {
            LoadUnit();
            var config = _form.ChangeManagerBoss.ChangeManager.Config;
            Assert.EndsWith("Connected to 5300012345 at 127.0.0.2.", _form.Text);
            Assert.Equal("5300012345", config.UnitSerial);
            Assert.Equal(4, config.VirtualMeters.Count);
            Assert.Equal("Water Main", config.PulseCounters.Single().Pulse_Name);
            Assert.True(Field<ToolStripMenuItem>("SendToUnitMenuItem").Enabled);
        }
    }
}
