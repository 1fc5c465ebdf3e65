using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Modbus;
using Modbus.Utility;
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

        private static ModbusRegister Decode(Type type, string hex, RegisterReadBehaviour behaviour = RegisterReadBehaviour.ReadByContiguousRegisters)
        {
            byte[] data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            var register = new ModbusRegister(type) { AddressSpace = new int[data.Length / 2], ReadBehaviour = behaviour };
            register.SetValueFromBytes(new byte[] { 0xEE, 0xEE }.Concat(data).ToArray(), 2);
            return register;
        }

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
        public void RegisterValuesDecodeByType()
        {
            Assert.Equal(0.968f, Decode(typeof(float), "3f77ced9").Value);
            Assert.Equal(-2, Decode(typeof(int), "fffffffe").Value);
            Assert.Equal(1_323_519L, Decode(typeof(long), "00000000001431ff").Value);
            Assert.Equal(-2, Decode(typeof(short), "fffe").Value);
            Assert.Equal(1f, (float)Decode(typeof(Half), "3c00").Value);
            Assert.Equal(-2f, (float)Decode(typeof(Half), "c000").Value);
            Assert.Equal((float)Math.Pow(2, -24), (float)Decode(typeof(Half), "0001").Value);
            Assert.Equal("0.500", RegisterInfo.HalfTo000(Decode(typeof(Half), "3800").Value));
            Assert.Equal("PH6212", Decode(typeof(string), "504836323132000000").Value);
            Assert.Equal(new DateTime(2025, 12, 14, 8, 13, 20), Decode(typeof(DateTime), "693e71a0").Value);
            // A device that sends the low word first.
            Assert.Equal(-2, Decode(typeof(int), "fffeffff", RegisterReadBehaviour.BlueJayStupidDataByteOrderBug).Value);
            // A type handler chooses the type at each read.
            var register = new ModbusRegister(typeof(int)) { AddressSpace = new[] { 0, 1 }, TypeHandler = () => typeof(float) };
            register.SetValueFromBytes(new byte[] { 0x3f, 0x77, 0xce, 0xd9 }, 0);
            Assert.Equal(0.968f, register.Value);
        }

        [Fact]
        public void RadixAndValueHandlerChooseTheText()
        {
            Assert.Equal("0xFF", new ModbusRegister(typeof(short)) { Radix = 0x10, Value = (short)255 }.ValuePrettyString);
            Assert.Equal("255", new ModbusRegister(typeof(short)) { Radix = 10, Value = (short)255 }.ValuePrettyString);
            Assert.Equal("0.5", new ModbusRegister(typeof(float)) { Radix = 0x10, Value = 0.5f }.ValuePrettyString);
            Assert.Equal("12.345", new ModbusRegister(typeof(int)) { ValueHandler = RegisterInfo.IntTo000, Value = 12345 }.ValuePrettyString);
            Assert.Equal(string.Empty, new ModbusRegister(typeof(int)).ValuePrettyString);
        }

        [Fact]
        public void ListChangesFromThePollerArriveOnTheThreadOfCtx()
        {
            using (var grid = new Control())
            {
                grid.CreateControl();
                var list = new ThreadedBindingList<ModbusRegister> { new ModbusRegister(typeof(int)) };
                list.Ctx = grid;
                int raisedOn = 0;
                list.ListChanged += (sender, e) => raisedOn = Thread.CurrentThread.ManagedThreadId;
                var poller = new Thread(() => list[0].Value = 42);
                poller.Start();
                poller.Join();
                for (int i = 0; i < 100 && raisedOn == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, raisedOn);
            }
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
            // The miniQloset view reads its wiring while it is built, so it needs the port at once.
            Assert.Throws<ModbusConnectionException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G57200, 7, "/dev/nonexistent", 19200, 8, Parity.Even, StopBits.One, parms));
            Assert.Throws<ArgumentOutOfRangeException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G5300S, Device, 1, parms, 502));
        }
    }
}
