using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// Job 6 against the unit stand-in that .ci/run starts (stubs/device/start.sh): Unit > Connect to 127.0.0.2 as
    /// utility, its host key pinned in the SSHHostFingerPrints setting, as a user accepting it would do.
    /// </summary>
    [Collection("WinForms")]
    public class ConnectTests
    {
        public ConnectTests() => UnitStandIn.PinHostKey();

        [Fact]
        public void ConnectingToAUnitFillsTheFormFromItsConfiguration()
        {
            using var started = new StartedForm();
            UnitStandIn.Connect(started);
            var config = started.Config;
            Assert.EndsWith("Connected to 5300012345 at 127.0.0.2.", started.Form.Text);
            Assert.Equal("5300012345", config.UnitSerial);
            Assert.Equal(4, config.VirtualMeters.Count);
            Assert.Equal("Water Main", config.PulseCounters.Single().Pulse_Name);
            Assert.True(started.Field<ToolStripMenuItem>("SendToUnitMenuItem").Enabled);
        }
    }
}
