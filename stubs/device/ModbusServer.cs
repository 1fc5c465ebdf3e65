// Modbus TCP part of the unit stand-in (the unit is a device and is not rebuilt). It serves Modbus TCP on the
// given loopback address, port 502, from a table of 65536 holding registers seeded with plausible readings at the
// addresses the G5 register view (Modbus PHG5MBView) polls. Function 3 returns what the table holds, and
// function 17 (report slave ID) answers the unit's identity from <root>/mnt/data/status/system_state.json.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace Device
{
    public static class ModbusServer
    {
        const int Port = 502;
        static readonly ushort[] Registers = new ushort[65536];

        public static void Start(string root, string address)
        {
            Seed();
            Program.Listen(address, Port, client => Serve(client, root));
            Console.WriteLine($"Modbus TCP on {address}:{Port}");
        }

        /// <summary>One connection: MBAP header (transaction, protocol, length, unit), then the request.</summary>
        static void Serve(TcpClient client, string root)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    var header = new byte[7];
                    while (ReadExactly(stream, header))
                    {
                        var request = new byte[(header[4] << 8 | header[5]) - 1];
                        if (!ReadExactly(stream, request)) return;
                        byte[] reply = Answer(request, header[6], root);
                        var frame = new byte[7 + reply.Length];
                        Array.Copy(header, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = header[6];
                        reply.CopyTo(frame, 7);
                        stream.Write(frame);
                    }
                }
                catch (Exception)
                {
                    // The client went away or sent a request outside the table: drop the connection.
                }
            }
        }

        static bool ReadExactly(Stream stream, byte[] buffer)
        {
            for (int offset = 0, read; offset < buffer.Length; offset += read)
            {
                if ((read = stream.Read(buffer, offset, buffer.Length - offset)) == 0) return false;
            }
            return true;
        }

        /// <summary>The reply PDU for a request PDU (function code first); unknown functions get exception 1.</summary>
        static byte[] Answer(byte[] request, byte unitId, string root)
        {
            byte function = request[0];
            int Word(int offset) => request[offset] << 8 | request[offset + 1];
            switch (function)
            {
                case 3:
                    return ReadReply(function, Word(1), Word(3));
                case 17:
                    byte[] identity = Encoding.ASCII.GetBytes(Identity(root));
                    return [17, (byte)(identity.Length + 2), unitId, 0xFF, .. identity];
                default:
                    return [(byte)(function | 0x80), 1];
            }
        }

        static byte[] ReadReply(byte function, int start, int count)
        {
            if (start + count > Registers.Length) return [(byte)(function | 0x80), 2];
            var reply = new byte[2 + count * 2];
            reply[0] = function;
            reply[1] = (byte)(count * 2);
            for (int i = 0; i < count; i++)
            {
                reply[2 + i * 2] = (byte)(Registers[start + i] >> 8);
                reply[3 + i * 2] = (byte)Registers[start + i];
            }
            return reply;
        }

        /// <summary>
        /// "prefix-model,serial,MP&lt;meter points&gt;,PC&lt;pulse counters&gt;,firmware,suffix", from the unit's
        /// configuration.
        /// </summary>
        static string Identity(string root)
        {
            JsonElement state = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "mnt/data/status/system_state.json"))).RootElement;
            string Text(string key) => state.GetProperty(key).GetString();
            int Count(string key) => state.TryGetProperty(key, out var value) && value.ValueKind == JsonValueKind.Array ? value.GetArrayLength() : 0;
            return $"{Text("ModelPrefix")}-{Text("ModelNum")},{Text("UnitSerial")},MP{Count("VirtualMeters")},PC{Count("PulseCounters")},{Text("Firmware")},{Text("ModelSuffix")}";
        }

        /// <summary>
        /// Readings for 50 meter points at the G5 map's addresses: energies as 64-bit counts (4 registers), powers
        /// as 32-bit integers, the rest as 32-bit floats and time stamps as Unix seconds, high word first.
        /// </summary>
        static void Seed()
        {
            for (int meter = 0; meter < 50; meter++)
            {
                Put(100 + meter * 4, 1_250_000L + 73_519 * meter);    // Wh delivered
                Put(300 + meter * 4, 2_000L + 17 * meter);            // Wh received
                Put(500 + meter * 4, 310_000L + 9_001 * meter);       // VARh delivered
                Put(700 + meter * 4, 1_500L + 11 * meter);            // VARh received
                Put(900 + meter * 4, 1_300_000L + 75_013 * meter);    // VAh
                Put(1500 + meter * 4, 4_096L + 128 * meter);          // pulses
                Put(1100 + meter * 2, 1_200 + 35 * meter);            // watts
                Put(1200 + meter * 2, 310 + 7 * meter);               // VAR
                Put(1300 + meter * 2, 1_240 + 36 * meter);            // VA
                Put(1400 + meter * 2, 0.968f);                        // power factor
                Put(4000 + meter * 2, 1_850.5f + meter);              // peak demand
                Put(4200 + meter * 2, 1_910.25f + meter);             // peak VA demand
                Put(4400 + meter * 2, (int)(1_765_700_000 - 3_600 * meter)); // peak time stamp
                for (int phase = 0; phase < 3; phase++)
                {
                    Put(1700 + phase * 100 + meter * 2, 14.5f);                // phase angle (cos 14.5 deg = 0.968)
                    Put(2100 + phase * 100 + meter * 2, 4.2f + 0.1f * meter);  // current
                    Put(2400 + phase * 100 + meter * 2, 120.1f - 0.3f * phase); // volts
                    Put(2700 + phase * 100 + meter * 2, 400 + 12 * meter);     // watts
                    Put(3000 + phase * 100 + meter * 2, 103 + 2 * meter);      // VAR
                    Put(3300 + phase * 100 + meter * 2, 413 + 12 * meter);     // VA
                    Put(3600 + phase * 100 + meter * 2, 0.968f);               // power factor
                    // Elements (expanded map): angle, watts, VAR, VA, current, power factor, volts, 200 apart.
                    Put(5000 + phase * 200 + meter * 2, 14.5f);
                    Put(5600 + phase * 200 + meter * 2, 400 + 12 * meter);
                    Put(6200 + phase * 200 + meter * 2, 103 + 2 * meter);
                    Put(6800 + phase * 200 + meter * 2, 413 + 12 * meter);
                    Put(7400 + phase * 200 + meter * 2, 4.2f + 0.1f * meter);
                    Put(8000 + phase * 200 + meter * 2, 0.968f);
                    Put(8600 + phase * 200 + meter * 2, 120.1f - 0.3f * phase);
                }
            }
        }

        static void Put(int address, long value)
        {
            for (int i = 0; i < 4; i++) Registers[address + i] = (ushort)(value >> (48 - 16 * i));
        }

        static void Put(int address, int value)
        {
            Registers[address] = (ushort)(value >> 16);
            Registers[address + 1] = (ushort)value;
        }

        static void Put(int address, float value) => Put(address, BitConverter.SingleToInt32Bits(value));
    }
}
