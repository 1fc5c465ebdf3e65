using System;
using System.Windows.Forms;
using G5Config.Controls;
using Xunit;
using static G5Config.Tests.StartedForm;

namespace G5Config.Tests
{
    /// <summary>
    /// Job 13 with the manufacturing plug-in stand-in (stubs/G5MfgDbApi, built beside the tests): MainForm's Load
    /// handler loads it and the New serial number handler fills serial and MAC.
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void LoadWithThePluginBesideTheProgramEnablesNewSerialAndMacEditing()
        {
            using (var started = new StartedForm())
            {
                Assert.NotNull(started.Form.MfgDbConfigUpdate);
                Assert.True(started.Field<UnitInfoCtrl>("UnitInfoUserCtrl").NewSerialFunctionEnabled);
                Assert.True(started.Field<NetworkConfigCtrl>("UnitNetworkUserCtrl").MacAddressBoxEditingEnabled);
            }
        }

        [Fact]
        public void NewSerialWrites9999AndTheUnixTimeWithAPlaceholderMac()
        {
            using (var started = new StartedForm())
            {
                var unitInfo = started.Field<UnitInfoCtrl>("UnitInfoUserCtrl");
                var before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                Call(unitInfo, "NewSerialNumBtn_Click", null, EventArgs.Empty);
                // Whole seconds rounded to nearest: up to one past the truncated time afterwards.
                var after = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1;
                // The serial goes into the box (its binding hands it on to UnitSerial on screen), the MAC into the configuration.
                var serial = Find<TextBox>(unitInfo, "SerialNumberBox").Text;
                var mac = started.Config.MAC_Addresses;
                Assert.Matches("^9999[0-9]{10}$", serial);
                Assert.InRange(long.Parse(serial.Substring(4)), before, after);
                Assert.Matches("^TBD[0-9A-F]{9}$", mac);
                Assert.InRange(Convert.ToInt64(mac.Substring(3), 16), before, after);

                // Let go of its manager, the box offers no editing and no New.
                unitInfo.ChangeManager = null;
                Assert.True(Find<TextBox>(unitInfo, "SerialNumberBox").ReadOnly);
            }
        }
    }
}
