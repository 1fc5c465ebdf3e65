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
                // The box's binding hands its text on to UnitSerial once the box has a window, as it has on screen.
                Assert.NotEqual(IntPtr.Zero, unitInfo.Controls.Find("SerialNumberBox", true)[0].Handle);
                var before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                typeof(UnitInfoCtrl).GetMethod("NewSerialNumBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unitInfo, new object[] { null, EventArgs.Empty });
                var config = form.ChangeManagerBoss.ChangeManager.Config;
                var seconds = long.Parse(config.UnitSerial.Substring(4));
                Assert.StartsWith("9999", config.UnitSerial);
                Assert.InRange(seconds, before, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                Assert.Equal($"TBD{seconds:X9}", config.MAC_Addresses);
            }
        }

        private static MainForm LoadedMainForm()
        {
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
