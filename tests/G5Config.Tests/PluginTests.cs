using System;
using System.Reflection;
using G5Config.Controls;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// Job 13 with the manufacturing plug-in stand-in (stubs/G5MfgDbApi, built beside the tests): MainForm's Load
    /// handler loads it and the New serial number handler fills serial and MAC. The licence gate (Shown) is not run.
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void LoadWithThePluginBesideTheProgramEnablesNewSerialAndMacEditing()
        {
            using (var form = LoadedMainForm())
            {
                Assert.NotNull(form.MfgDbConfigUpdate);
                Assert.True(Field<UnitInfoCtrl>(form, "UnitInfoUserCtrl").NewSerialFunctionEnabled);
                Assert.True(Field<NetworkConfigCtrl>(form, "UnitNetworkUserCtrl").MacAddressBoxEditingEnabled);
            }
        }

        [Fact]
        public void NewSerialWrites9999AndTheUnixTimeWithAPlaceholderMac()
        {
            using (var form = LoadedMainForm())
            {
                var unitInfo = Field<UnitInfoCtrl>(form, "UnitInfoUserCtrl");
                var before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                typeof(UnitInfoCtrl).GetMethod("NewSerialNumBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unitInfo, new object[] { null, EventArgs.Empty });
                // Whole seconds rounded to nearest: up to one past the truncated time afterwards.
                var after = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1;
                // The serial goes into the box (its binding hands it on to UnitSerial on screen), the MAC into the configuration.
                var serial = unitInfo.Controls.Find("SerialNumberBox", true)[0].Text;
                var mac = form.ChangeManagerBoss.ChangeManager.Config.MAC_Addresses;
                Assert.Matches("^9999[0-9]{10}$", serial);
                Assert.InRange(long.Parse(serial.Substring(4)), before, after);
                Assert.Matches("^TBD[0-9A-F]{9}$", mac);
                Assert.InRange(Convert.ToInt64(mac.Substring(3), 16), before, after);
            }
        }

        private static MainForm LoadedMainForm()
        {
            // In the test's body, so xunit does not wait for the form's async handlers after it (see PumpContext).
            PumpContext.Install();
            var form = new MainForm();
            typeof(MainForm).GetMethod("MainForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            return form;
        }

        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
