/*
 * Exercises the Modbus layer at three levels: a G5 register view polled from the Modbus TCP unit
 * at the address in G5_DEVICE_ADDRESS, the RTU framing and CRC helpers with no port open, and the
 * TCP client against a one-connection loopback peer. Peer and Frame work as a pair. Peer strips
 * the 7-byte MBAP header from each request and hands the bare PDU to a reply function, and that
 * function usually wraps its answer with Frame. Every blocking read or poll runs under a timed
 * wait, so a hang becomes a failed assertion rather than a stuck test run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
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
            // The view sizes its per-meter register lists from these counts; Register below reads
            // meter index 1, so NumVirtualMeters must stay at least 2.
            var parms = new ModbusView.ModbusConfigParms { NumVirtualMeters = 2, NumPulseInputs = 1, NumElements = 6 };
            // The TCP overload with unit id 1; for the G57xxA model it must yield a PHG5MBView,
            // checked next.
            var view = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, Device, 1, parms, 0);
            Assert.IsType<PHG5MBView>(view);
            // Reconnect opens the connection that the slave-ID read below uses.
            view.Reconnect();
            // Whitespace is trimmed first and '?' characters second, so padding at either end adds
            // no field; six comma-separated fields are expected, and the third must start with MP.
            var split = view.GetF17SlaveString().Trim().Trim('?').Split(',');
            Assert.Equal(6, split.Length);
            Assert.StartsWith("MP", split[2]);

            // The handler sets the gate from the polling side; waiting on it for at most 20 s
            // turns a poll that never completes into a failure instead of a hang.
            var updated = new ManualResetEventSlim();
            view.ModbusRegistersUpdated += sender => updated.Set();
            // A short UpdateInterval of 100 is passed through the timing dictionary before
            // StartUpdates, so the first poll comes soon.
            view.SetTimingParameters(new Dictionary<string, object> { ["UpdateInterval"] = 100 });
            view.StartUpdates();
            Assert.True(updated.Wait(TimeSpan.FromSeconds(20)));
            view.StopUpdates();
            Assert.False(view.Updating);

            // Single finds the one list whose first register has the category and throws if none
            // or several match; the meter index then picks that meter's register, with meter 0
            // first.
            ModbusRegister Register(string category, int meter) => view.RegisterInformation.Single(ri => ri.Value[0].Category == category).Value[meter];
            // Each Value is unboxed to the type its register decodes to; a register boxing another
            // type or width makes the cast throw instead of comparing.
            Assert.Equal(1_250_000L + 73_519, (long)Register("Wh Delivered (Wh)", 1).Value);
            Assert.Equal(1_235, (int)Register("Watts (Watts)", 1).Value);
            Assert.Equal(0.968f, (float)Register("Power Factor (pf)", 0).Value);
            // Compared through ValuePrettyString, so the one-decimal formatting is checked here,
            // not the raw number.
            Assert.Equal("120.1", Register("Phase A Volts (V)", 0).ValuePrettyString);
            Assert.Equal(new DateTime(2025, 12, 14, 8, 13, 20), (DateTime)Register("Peak Time Stamp", 0).Value);
            Assert.Equal(4_096L, (long)Register("Pulses", 0).Value);
            // The Modbus tab's meter point group finds the view's per meter lists.
            Assert.Contains(view.RegisterInformation, ri => ri.Key == RegisterType.ScaledCumWatts && ri.Value[0].Name == "MP 01");
        }

        [Fact]
        public void RtuFrameCarriesTheModbusCrcLowByteFirst()
        {
            // No port is ever opened: framing and CRC checks work offline, while sending must
            // fail.
            var rtu = new ModbusRTU();
            rtu.BuildMessage(1, 3, 0, 10, out byte[] frame);
            // Address, function code, start and count (big-endian), then the two CRC bytes, low
            // byte first.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, frame);
            Assert.True(rtu.CheckResponse(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2A, 0x39, 0x9B }));
            // This reply differs from the one above in one data byte but keeps the same CRC, so
            // CheckResponse must reject it.
            Assert.False(rtu.CheckResponse(new byte[] { 0x01, 0x03, 0x02, 0x00, 0x2B, 0x39, 0x9B }));
            // With no open port, SendFc3 reports failure by its return value and by ModbusStatus
            // rather than by throwing.
            Assert.False(rtu.SendFc3(1, 0, 10, out _));
            Assert.Equal("Serial port not open", rtu.ModbusStatus);
        }

        [Fact]
        public void CrcIsTheSameOnThreadsComputingAtOnce()
        {
            // Each index times 7 is truncated to a byte, giving a fixed, varied input; for example
            // i = 37 gives 259, which is stored as 3.
            var data = Enumerable.Range(0, 50_000).Select(i => (byte)(i * 7)).ToArray();
            var expected = new Crc().ComputeCRC(data, Crc.CrcType.CRC_Modbus);
            // Four tasks each compute 20 CRCs, each with a new Crc instance; any state shared
            // between instances would show up as a value differing from the single-threaded
            // result.
            var threads = Enumerable.Range(0, 4).Select(t => Task.Run(() => Enumerable.Range(0, 20).Select(i => new Crc().ComputeCRC(data, Crc.CrcType.CRC_Modbus)).ToList())).ToArray();
            // Result blocks until each task ends and rethrows any failure inside an
            // AggregateException.
            Assert.All(threads.SelectMany(thread => thread.Result), crc => Assert.Equal(expected, crc));
        }

        /// <summary>
        /// A Modbus TCP peer on loopback for one connection: each request's PDU gets reply(pdu) back as it is (a frame or
        /// part of one), then the peer hangs up if hangUp is set. The client waits receiveTimeout ms per read (0: no limit).
        /// </summary>
        private static TcpModbus Peer(Func<byte[], byte[]> reply, bool hangUp = false, int receiveTimeout = 100)
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    // The listener stops after the first accept, so each peer serves exactly one
                    // connection.
                    listener.Stop();
                    // 260 bytes is the largest Modbus TCP ADU; each Read is taken as one whole
                    // request, which holds for the short requests these tests send.
                    var request = new byte[260];
                    while (stream.Read(request, 0, request.Length) > 0)
                    {
                        // The MBAP length at bytes 4-5 counts the unit id plus the PDU, so
                        // skipping the 7-byte header and taking length - 1 bytes leaves the PDU; a
                        // 3-register read has length 6, which gives the 5 PDU bytes from offset 7.
                        var frame = reply(request.Skip(7).Take((request[4] << 8 | request[5]) - 1).ToArray());
                        stream.Write(frame, 0, frame.Length);
                        // With hangUp set, the using blocks close the socket after the first
                        // reply.
                        if (hangUp)
                            return;
                    }
                }
            });
            // The client connects to the port the listener was given; the accept in the task
            // completes once Connect runs.
            var modbus = new TcpModbus(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port) { TcpRecvTimeout = receiveTimeout };
            modbus.Connect();
            return modbus;
        }

        /// <summary>
        /// The header holds transaction id 1, protocol 0, a length of PDU plus unit id written in
        /// the low byte only, and unit id 1; a 3-byte PDU gets length 4.
        /// </summary>
        private static byte[] Frame(params byte[] pdu) => new byte[] { 0, 1, 0, 0, 0, (byte)(pdu.Length + 1), 1 }.Concat(pdu).ToArray();

        [Fact]
        public void CoilsAndInputsAreReadOneBitEach()
        {
            // Every third address is on; 150 of them are read in pieces of 72, 72 and 6.
            byte[] Bits(byte[] pdu)
            {
                // Start and count follow the function code, each big-endian.
                int start = pdu[1] << 8 | pdu[2], count = pdu[3] << 8 | pdu[4];
                // (count + 7) / 8 rounds up to whole bytes: 72 bits give 9 bytes, 6 give 1, and
                // 150 give the 19 asserted below.
                var bytes = new byte[(count + 7) / 8];
                for (var i = 0; i < count; i++)
                    bytes[i / 8] |= (byte)((start + i) % 3 == 0 ? 1 << (i % 8) : 0);
                // The reply echoes the request's function code, so one function answers both coil
                // reads (1) and discrete-input reads (2).
                return Frame(new[] { pdu[0], (byte)bytes.Length }.Concat(bytes).ToArray());
            }
            var modbus = Peer(Bits);
            // Both reads run one after the other in a single task, on the one connection the peer
            // serves.
            var reads = Task.Run(() => new[] { modbus.ReadCoils(1, 0, 150), modbus.ReadDiscreteInputs(1, 0, 150) });
            Assert.True(reads.Wait(TimeSpan.FromSeconds(30)));
            foreach (var read in reads.Result)
            {
                // The pieces come back joined into 19 bytes, each address's bit at the place it
                // would hold in a single reply.
                Assert.Equal(19, read.Length);
                Assert.All(Enumerable.Range(0, 150), i => Assert.Equal(i % 3 == 0, (read[i / 8] >> (i % 8) & 1) == 1));
            }
        }

        [Fact]
        public void ARepliesLengthEndsTheReadAndADeviceErrorCarriesItsCode()
        {
            // No receive time limit: the reply's own length tells when it is complete.
            var modbus = Peer(pdu => pdu[0] == 6 ? Frame(pdu) : Frame((byte)(pdu[0] | 0x80), 2), receiveTimeout: 0);
            // The peer echoes function 6 as the normal write-single-register reply; for any other
            // function it sends an exception reply, which is the function code with 0x80 set and
            // exception code 2.
            var write = Task.Run(() => modbus.WriteSingleRegister(1, 40, new byte[] { 0x12, 0x34 }));
            Assert.True(write.Wait(TimeSpan.FromSeconds(10)));

            // The exception reply must surface as TcpModbusException carrying the device's code.
            var read = Task.Run(() => Assert.Throws<TcpModbusException>(() => modbus.ReadHoldingRegister(1, 0, 3)));
            Assert.True(read.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(2, read.Result.ModbusErrorCode);
        }

        [Fact]
        public void AnIncompleteReplyFailsWhetherThePeerWaitsOrHangsUp()
        {
            // Whatever the request, Part sends only the first 10 of the 15 bytes of a complete
            // three-register reply.
            byte[] Part(byte[] pdu) => Frame(3, 6, 0, 1, 0, 2, 0, 3).Take(10).ToArray();
            // The peer keeps the socket open, so the default 100 ms receive limit ends the read
            // with IOException.
            Assert.Throws<IOException>(() => Peer(Part).ReadHoldingRegister(1, 0, 3));

            // The peer closes after the partial reply, so the read ends because the stream closed
            // rather than by timeout, and it must still throw IOException.
            var closed = Peer(Part, hangUp: true);
            var read = Task.Run(() => Assert.Throws<IOException>(() => closed.ReadHoldingRegister(1, 0, 3)));
            Assert.True(read.Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void FactoryChoosesTheViewByModelAndSerialNeedsAnOpenPort()
        {
            var parms = new ModbusView.ModbusConfigParms { NumVirtualMeters = 1 };
            // The serial overload does not open the port for the G57xxA view, so an absent device
            // still yields a view that is not connected.
            var gateway = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, 7, "/dev/nonexistent", 19200, 8, Parity.Even, StopBits.One, parms);
            Assert.IsType<PHG5MBView>(gateway);
            Assert.False(gateway.Connected);
            // The open failure appears only on Reconnect, as ModbusConnectionException.
            Assert.Throws<ModbusConnectionException>(() => gateway.Reconnect());
            // The G57200 view reads its wiring while it is built, so it needs the port at once.
            Assert.Throws<ModbusConnectionException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G57200, 7, "/dev/nonexistent", 19200, 8, Parity.Even, StopBits.One, parms));
            // The factory has no TCP view for G5300S and reports it as
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => ModbusView.GetModbusViewForModel(SfgFwm.G5300S, Device, 1, parms, 502));
        }
    }
}
