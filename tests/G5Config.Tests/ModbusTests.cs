using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;
using Modbus;
using Unit.Dorsaro;
using Xunit;

namespace G5Config.Tests
{
    public class ModbusTests
    {
        /// <summary>
        /// The unit stand-in (stubs/device/start.sh) serves Modbus TCP here; G5_DEVICE_ADDRESS moves it.
        /// </summary>
        private static readonly IPAddress Device = IPAddress.Parse(Environment.GetEnvironmentVariable("G5_DEVICE_ADDRESS") ?? "127.0.0.2");

        [Fact]
        public void PolledG5ViewShowsTheRegistersTheUnitHolds()
        {
            var parms = new ModbusView.ModbusConfigParms { NumVirtualMeters = 2, NumPulseInputs = 1, NumElements = 6 };
            var view = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, Device, 1, parms, 0);
            Assert.IsType<PHG5MBView>(view);
            view.Reconnect();
            var split = view.GetF17SlaveString().Trim().Trim('?').Split(',');
            Assert.Equal(6, split.Length);
            Assert.StartsWith("MP", split[2]);

            var updated = new ManualResetEventSlim();
            view.ModbusRegistersUpdated += sender => updated.Set();
            view.SetTimingParameters(new Dictionary<string, object> { ["UpdateInterval"] = 100 });
            view.StartUpdates();
            Assert.True(updated.Wait(TimeSpan.FromSeconds(20)));
            view.StopUpdates();
            Assert.False(view.Updating);

            ModbusRegister Register(string category, int meter) => view.RegisterInformation.Single(ri => ri.Value[0].Category == category).Value[meter];
            Assert.Equal(1_250_000L + 73_519, (long)Register("Wh Delivered (Wh)", 1).Value);
            Assert.Equal(1_235, (int)Register("Watts (Watts)", 1).Value);
            Assert.Equal(0.968f, (float)Register("Power Factor (pf)", 0).Value);
            Assert.Equal("120.1", Register("Phase A Volts (V)", 0).ValuePrettyString);
            Assert.Equal(new DateTime(2025, 12, 14, 8, 13, 20), (DateTime)Register("Peak Time Stamp", 0).Value);
            Assert.Equal(4_096L, (long)Register("Pulses", 0).Value);
            // The Modbus tab's meter point group finds the view's per meter lists.
            Assert.Contains(view.RegisterInformation, ri => ri.Key == RegisterType.ScaledCumWatts && ri.Value[0].Name == "MP 01");
        }

        [Fact]
        public void RtuFrameCarriesTheModbusCrcLowByteFirst()
        {
            var rtu = new ModbusRTU();
            rtu.BuildMessage(1, 3, 0, 10, out byte[] frame);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, frame);
            Assert.True(rtu.CheckResponse(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2A, 0x39, 0x9B }));
            Assert.False(rtu.CheckResponse(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2B, 0x39, 0x9B }));
            Assert.False(rtu.SendFc3(1, 0, 10, out _));
            Assert.Equal("Serial port not open", rtu.ModbusStatus);
        }

        [Fact]
        public void FactoryChoosesTheViewByModelAndSerialNeedsAnOpenPort()
        {
            var parms = new ModbusView.ModbusConfigParms { NumVirtualMeters = 1 };
            var gateway = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, 7, "/dev/nonexistent", 19200, 8, Parity.Even, StopBits.One, parms);
            Assert.IsType<PHG5MBView>(gateway);
            Assert.False(gateway.Connected);
            Assert.Throws<ModbusConnectionException>(() => gateway.Reconnect());
            // The G57200 view reads its wiring while it is built, so it needs the port at once.
            Assert.Throws<ModbusConnectionException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G57200, 7, "/dev/nonexistent", 19200, 8, Parity.Even, StopBits.One, parms));
            Assert.Throws<ArgumentOutOfRangeException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G5300S, Device, 1, parms, 502));
        }
    }
}
