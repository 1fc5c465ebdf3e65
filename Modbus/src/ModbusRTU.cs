using System;
using System.Linq;
using System.Text;

using System.IO.Ports;
using System.Net.Mime;
using System.Threading;
using System.IO;

namespace Modbus
{
    public class ModbusRTU
    {
        /// <summary>
        /// This is the number of send attempts per request when reads time out.
        /// </summary>
        public const int TimeoutRetries = 3;
        public const int CrcRetries = 1;

        /// <summary>
        /// RTS handshaking is used with a 1 s read and write timeout, so each attempt that times
        /// out costs at least a second.
        /// </summary>
        System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort
        {
            ReadTimeout = 1000,
            WriteTimeout = 1000,
            DtrEnable = false,
            Encoding = Encoding.Default,
            // Set before the handshake: RtsEnable cannot be set once RequestToSend handshaking is on.
            RtsEnable = true,
            Handshake = Handshake.RequestToSend
        };

        // Creating the crc object here speeds up the reads.
        readonly Crc _crc = new Crc();

        /// <summary>
        /// Constructor
        /// </summary>
        public ModbusRTU()
        {
            // These defaults are in milliseconds. The per-register factor only matters once factor
            // * registers exceeds the base, which is above 64 registers at the default settings.
            RTUCoilReadLatencyFactor = 2.5;
            RTUReadWriteCycleTime = 5.000;
            RTUReadWriteLatencyBase = 160.0;
        }

        public double RTUReadWriteLatencyBase
        {
            get;
            set;
        }
        public double RTUCoilReadLatencyFactor
        {
            get;
            set;
        }
        public double RTUReadWriteCycleTime
        {
            get;
            set;
        }

        public string ModbusStatus
        {
            get;
            protected set;
        }

        public double CalculateRtuInterCharSize(int baudrate)
        {
            if (baudrate <= 19200)
            {
                // One character is taken as 11 bits, so the result is in seconds. At 9600 baud
                // that is 11 / 9600 ≈ 0.00115 s. Above 19200 baud a fixed 0.0005 s is used.
                return (11.0) / (1.0 * baudrate);
            }
            return 0.0005;
        }

        public bool Open(String portName, int baudRate, int databits, Parity parity, StopBits stopBits)
        {
            // When the port is already open, the new settings are not applied and false is
            // returned.
            if (!sp.IsOpen)
            {
                // Set the port's settings
                sp.PortName = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = databits;
                sp.Parity = parity;
                sp.StopBits = stopBits;

                try
                {
                    sp.Open(); // Open the port
                }
                catch (Exception ex)
                {
                    ModbusStatus = String.Format("Error opening {0}: {1}", portName, ex.Message);
                    return false;
                }
                ModbusStatus = String.Format("{0} opened successfully", portName);
                return true;
            }
            ModbusStatus = String.Format("{0} already opened", portName);
            return false;
        }

        public bool IsOpen
        {
            get
            {
                return sp != null && sp.IsOpen;
            }
        }
			

        public bool Close()
        {
            // Ensure port is opened before attempting to close
            if (sp.IsOpen)
            {
                try
                {
                    sp.Close();
                }
                catch (Exception ex)
                {
                    ModbusStatus = String.Format("Error closing {0}: {1}", sp.PortName, ex.Message);
                    return false;
                }
                ModbusStatus = String.Format("{0} closed successfully", sp.PortName);
                return true;
            }
            // ModbusStatus reports each outcome, since the bool alone does not say why a call
            // failed.
            ModbusStatus = String.Format("{0} is not open", sp.PortName);
            return false;
        }

        /// <summary>
        /// Given a byte array and a CRC, this function adds the CRC to the end of the array.
        /// Assumes there are two free bytes at the end of the array.
        /// </summary>
        /// <param name="message">Array to add CRC to</param>
        /// <param name="crc">CRC to add to array</param>
        private void AddCRCToMessage(byte[] message, ushort crc)
        {
            // The CRC is stored low byte first, then high byte, as Modbus RTU frames expect.
            // CheckResponse compares in the same order.
            message[message.Length - 1] = (byte)(crc >> 8);
            message[message.Length - 2] = (byte)(crc & 0xFF);
        }

        /// <summary>
        /// Builds a complete message given the address, start and number of registers.
        /// </summary>
        /// <param name="address">Address to add to message</param>
        /// <param name="type">Type of message</param>
        /// <param name="message">The message array to fill</param>
        private void BuildMessage(Byte address, Byte type, out Byte[] message)
        {
            // This is a 4-byte frame: address, function code and the two CRC bytes.
            message = new Byte[4];
            message[0] = address;
            message[1] = type;
            AddCRCToMessage(message, (UInt16)_crc.ComputeCRC(message, 0, message.Length - 2, Crc.CrcType.CRC_Modbus));
        }

        internal void BuildMessage(Byte address, Byte type, UInt16 start, UInt16 registers, out Byte[] message)
        {
            // Start and register count are written high byte first, followed by the 2 CRC bytes at
            // offsets 6 and 7.
            message = new Byte[8];
            message[0] = address;
            message[1] = type;
            message[2] = (Byte)(start >> 8);
            message[3] = (Byte)start;
            message[4] = (Byte)(registers >> 8);
            message[5] = (Byte)registers;
            AddCRCToMessage(message, (UInt16)_crc.ComputeCRC(message, 0, message.Length - 2, Crc.CrcType.CRC_Modbus));
        }

        /// <summary>
        /// Determines if there was a checksum error
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        internal bool CheckResponse(Byte[] response)
        {
            //Perform a basic CRC check:
            if (response == null) return false;
            // The last two bytes are taken as the CRC, so the response needs at least 2 bytes.
            UInt16 crc = (UInt16)_crc.ComputeCRC(response, 0, response.Length - 2, Crc.CrcType.CRC_Modbus);
            if ((Byte)(crc & 0xFF) == response[response.Length - 2] &&
                (Byte)(crc >> 8) == response[response.Length - 1])
                return true;
            else
                return false;
        }

        /// <summary>
        /// Retrieves the response from the slave
        /// </summary>
        /// <param name="response">Response received from slave</param>
        /// <param name="numBytes">Number of bytes expected from response</param>
        private void GetResponse(out Byte[] response, int numBytes)
        {
            // The caller must pass the full expected frame length including the CRC, since reading
            // stops only after numBytes bytes or an error.
            response = new Byte[numBytes];
            for (int i = 0; i < numBytes; i++)
            {
                try
                {
                    Byte b = (Byte)sp.ReadByte();
                    response[i] = b;
                }
                catch (TimeoutException)
                {
                    // This exception is meaningful and should be handled
                    // So pass it to the caller
                    response = null;
                    // A timeout leaves response null and reaches the caller, which may retry.
                    // Other port errors below end the read quietly with a null response.
                    throw;
                }
                catch (System.IO.IOException)
                {
                    // Some other exception. Not sure what the algorithm is
                    // now. Better just move on.
                    response = null;
                    break;
                }
                catch (InvalidOperationException)
                {
                    // Another unexpected exception. Move on.
                    response = null;
                    break;
                }
            }
        }

        /// <summary>
        /// Retrieves the response from the slave for an FC 0x11
        /// </summary>
        /// <param name="response">Response received from slave</param>
        /// <param name="status">Run status (ON=0xFF) or (OFF=0x00) reported by device</param>
        /// <param name="count">Byte count reported by device</param>
        private void GetFc11Response(out Byte[] response, out Byte status, out Byte count)
        {
            var memStream = new System.IO.MemoryStream(32);
            var wtr = new System.IO.BinaryWriter(memStream);
            int i = 0;
            response = null;
            status = 0;
            count = 0;
            using (wtr)
            {
                // The reply length is not known up front. The loop stops only on the length
                // derived from the count byte or on a read exception.
                while (true)  // will receive as many bytes in the buffer as possible
                {
                    Byte b = 0;
                    try
                    {
                        b = (Byte)sp.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                        // This exception is meaningful and should be handled
                        // So pass it to the caller
                        throw;
                    }
                    catch (System.IO.IOException)
                    {
                        // Some other exception. Not sure what the algorithm is
                        // now. Better just move on.
                        return;
                    }
                    catch (InvalidOperationException)
                    {
                        // Another unexpected exception. Move on.
                        return;
                    }

                    i = i + 1;

                    // Positions are counted from 1 here, so byte 3 is the byte-count field and
                    // byte 5 is the run status.
                    if (i == 3) count = b;
                    if (i == 5) status = b;
                    // The frame is address, function, byte count, then count data bytes, then two
                    // CRC bytes, so it ends at byte 5 + count. With count = 6 this reads 11 bytes.
                    // Byte 3 holds the count and byte 5 the run status, which is the second data
                    // byte. While count is 0 this test never matches, so reading goes on until a
                    // timeout or port error ends it.
                    if (i == (5 + count) && count != 0)
                    {
                        wtr.Write(b);
                        break;
                    }
                    else
                    {
                        wtr.Write(b);
                    }
                }
            }
            response = memStream.ToArray();
        }

        /// <summary>
        /// Sends FC3 to read a register from a 3rd party device.
        /// </summary>
        /// <param name="address">Address of remote device</param>
        /// <param name="start">Starting reading address</param>
        /// <param name="registers">Number of registers to read</param>
        /// <param name="values">Values read from remote device</param>
        public bool SendFc3(Byte address, UInt16 start, UInt16 registers, out Byte[] values)
        {
            values = null;
            if (sp.IsOpen)
            {
                // Stale bytes are dropped so that leftover input is not read as the start of this
                // reply.
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                Byte[] message;
                Byte[] response = null;
                BuildMessage(address, (Byte)3, start, registers, out message);
                // The delay scales with the register count but never drops below the base. With
                // the defaults, 10 registers give 25 ms, raised to 160 ms, and 100 registers give
                // 250 ms.
                int timeMsPerRegisterLatency = (int)(RTUCoilReadLatencyFactor * registers);
                timeMsPerRegisterLatency = Math.Max((int)RTUReadWriteLatencyBase, timeMsPerRegisterLatency);
                // With CrcRetries = 1 this loop body runs once, so a bad CRC is not re-requested.
                for (int i = 0; i < CrcRetries; i++)
                {
                    try
                    {
                        for (int j = 0; ; j++)
                        {
                            try
                            {
                                // The same delay is applied both before sending and before
                                // reading, so each attempt takes at least twice this time.
                                Thread.Sleep(timeMsPerRegisterLatency);
                                sp.Write(message, 0, message.Length);
                                Thread.Sleep(timeMsPerRegisterLatency);
                                // The reply is address, function, byte count, 2 bytes per register
                                // and 2 CRC bytes. For 10 registers that is 5 + 20 = 25 bytes.
                                GetResponse(out response, 5 + 2 * registers);
                                break;
                            }
                            catch (TimeoutException)
                            {
                                // At most TimeoutRetries attempts are made. A timeout on the last
                                // one is rethrown and turned into a false return by the outer
                                // catch.
                                if (j == (TimeoutRetries - 1)) throw;
                            }
                            Thread.Sleep(40);
                        }
                    }
                    catch (Exception ex)
                    {
                        ModbusStatus = "Error in read event: " + ex.Message;
                        return false;
                    }
                    if (response != null && CheckResponse(response))
                    {
                        values = new Byte[registers * 2];
                        // response.Length - 5 equals 2 * registers here, so the copy exactly fills
                        // values.
                        System.Buffer.BlockCopy(response, 3, values, 0, response.Length - 5);
                        ModbusStatus = "Read successful";
                        return true;
                    }
                } // END For
                ModbusStatus = "CRC error or failed to read a response";
                return false;
            }
            ModbusStatus = "Serial port not open";
            return false;
        }

        /// <summary>
        /// This function builds a FC6 write a single holding register message 
        /// starting from having the slave address and write value, with all other required fields 
        /// in the message. They are: Function Code, address of holding register to write, 
        /// value to write and CRC.
        /// </summary>
        /// <param name="slave">Modbus RTU Slave Address</param>
        /// <param name="address">Address of the holding register to write</param>
        /// <param name="value">Value to write</param>
        /// <returns>FC6 command message with all required fields.</returns>
        private Byte[] BuildFc6Message(byte slave, ushort address, short value)
        {
            byte[] frame = new byte[6];
            frame[0] = slave; // Slave address
            frame[1] = 6;     // Function code (6 for write)

            // Shifts do not depend on the host's byte order, so one frame serves every host.
            frame[2] = (byte)(address >> 8);       // MSB address
            frame[3] = (byte)address;              // LSB address
            frame[4] = (byte)(value >> 8);         // MSB value
            frame[5] = (byte)value;                // LSB value

            // CRC calculations
            byte[] bufferCRC = new byte[frame.Length + 2];
            Array.Copy(frame, bufferCRC, frame.Length);

            // Compute and add CRC to message frame
            AddCRCToMessage(bufferCRC, (UInt16)_crc.ComputeCRC(bufferCRC, 0, bufferCRC.Length - 2, Crc.CrcType.CRC_Modbus));

            return bufferCRC;
        }

        /// <summary>
        /// Send a FC6 command  to the serial port.
        /// </summary>
        /// <param name="slave">Slave address of the device.</param>
        /// <param name="address">Address of the holding register to write.</param>
        /// <param name="value">Value to write.</param>
        /// <param name="waitTimeMsAfterWrite">Time to wait after writing, in milliseconds.</param>
        public bool SendFc6(byte slave, ushort address, short value, int waitTimeMsAfterWrite = 80)
        {
            byte[] message;
            if (sp.IsOpen) // The sp is the serial port.
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                message = BuildFc6Message(slave, address, value);

                try
                {
                    // No reply is read back. Success only means the bytes were written, followed
                    // by the wait before the next request.
                    sp.Write(message, 0, message.Length);
                    System.Threading.Thread.Sleep(waitTimeMsAfterWrite);
                    ModbusStatus = "Read successful";
                    return true;
                }
                catch
                {
                    ModbusStatus = "Write error.";
                    return false;
                }
            }
            else
            {
                ModbusStatus = "Serial port not open";
                return false;
            }
        }

        /// <summary>
        /// Sends FC11 to read the status of a PAC.
        /// </summary>
        /// <param name="address">Address of remote device</param>
        /// <param name="response">Response string from the remote device</param>
        public bool SendFc11(Byte address, out Byte[] response)
        {
            response = null;
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                Byte[] message;
                Byte[] bytes = null;
                BuildMessage(address, (Byte)0x11, out message);
                // FC 0x11 has no register count, so a fixed 30 is used. With the defaults, 2.5 *
                // 30 = 75 ms, which is raised to the 160 ms base.
                int timeMsPerRegisterLatency = (int)(RTUCoilReadLatencyFactor * 30);
                timeMsPerRegisterLatency = Math.Max((int)RTUReadWriteLatencyBase, timeMsPerRegisterLatency);
                Byte status = 0x00;
                Byte count = 0x00;
                for (int i = 0; i < CrcRetries; i++)
                {
                    try
                    {
                        for (int j = 0; j < TimeoutRetries; j++)
                        {
                            try
                            {
                                sp.Write(message, 0, message.Length);
                                System.Threading.Thread.Sleep(timeMsPerRegisterLatency);
                                GetFc11Response(out bytes, out status, out count);
                                break;
                            }
                            catch (TimeoutException)
                            {
                                if (j == (TimeoutRetries - 1)) throw;
                            }
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                    catch (Exception ex)
                    {
                        ModbusStatus = "Error in read event: " + ex.Message;
                        return false;
                    }
                    // Only a device reporting ON (0xFF) with a valid CRC succeeds. An OFF status
                    // also ends in false with the CRC error status.
                    if (status == 0xFF && CheckResponse(bytes))
                    {
                        // This skips address, function, count, identity byte and status, keeping
                        // count - 2 data bytes. With count = 6, 4 bytes are copied from offset 5.
                        // Any count below 2 gives a negative array size.
                        response = new Byte[count - 2];
                        System.Buffer.BlockCopy(bytes, 5, response, 0, count - 2);
                        ModbusStatus = "Read successful";
                        return true;
                    }
                } // END For
                ModbusStatus = "CRC error";
                return false;
            }
            ModbusStatus = "Serial port not open";
            return false;
        }
    }
}
