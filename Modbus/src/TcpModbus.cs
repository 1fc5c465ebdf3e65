using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Modbus
{
    #region Exception class

    /// <summary>
    /// Represents SocketModbus exception
    /// </summary>
    public class TcpModbusException : Exception
    {
        public TcpModbusException(string msg, int code)
            : base(msg)
        {
            ModbusErrorCode = code;
        }

        public int ModbusErrorCode { get; protected set; }
    }
    #endregion

    public class TcpModbus : IDisposable
    {
        protected TcpClient Client;

        #region Function codes
        private const byte FctReadCoil = 1;
        private const byte FctReadDiscreteInputs = 2;
        private const byte FctReadHoldingRegister = 3;
        private const byte FctReadInputRegister = 4;
        private const byte FctWriteSingleCoil = 5;
        private const byte FctWriteSingleRegister = 6;
        private const byte FctWriteMultipleCoils = 15;
        private const byte FctWriteMultipleRegister = 16;
        private const byte FctReadWriteMultipleRegister = 23;
        private const byte FctReadSlaveIdString = 17;
        #endregion

        #region Exception codes
        /// <summary>
        /// Codes 1 to 10 are the exception codes defined by Modbus; 253 to 255 lie outside that
        /// range and are local to this library.
        /// </summary>
        public const byte ExcIllegalFunction = 1;
        public const byte ExcIllegalDataAdr = 2;
        public const byte ExcIllegalDataVal = 3;
        public const byte ExcSlaveDeviceFailure = 4;
        public const byte ExcAck = 5;
        public const byte ExcSlaveIsBusy = 6;
        public const byte ExcGatePathUnavailable = 10;

        public const byte ExcExceptionNotConnected = 253;
        public const byte ExcExceptionConnectionLost =  254;
        public const byte ExcExceptionTimeout = 255;
        #endregion

        /// <summary>
        /// A device flags an error reply by setting the high bit of the function byte, so an error
        /// reply to function 3 carries 0x83.
        /// </summary>
        private const byte ExcExceptionOffset = 128;
        private const byte ExcSendFailt = 100;

        #region Properies
        /// <summary>
        /// False before the first Connect and after Dispose.
        /// </summary>
        public bool Connected { get { return Client != null && Client.Connected; } }
        /// <summary>
        /// Milliseconds, copied into the socket only by Connect, so later changes leave an open
        /// connection unaffected. Zero, the default, means no timeout.
        /// </summary>
        public int TcpTimeout { get; set; }
        public int TcpRecvTimeout { get; set; }
        #endregion

        /// <summary>
        /// 502 is the registered Modbus TCP port.
        /// </summary>
        public TcpModbus(IPAddress ip, int port = 502)
        {
            Ip = ip;
            Port = port;
        }

        /// <summary>
        /// Clearing the field lets Connect build a fresh client.
        /// </summary>
        public void Dispose()
        {
            Client?.Dispose();
            Client = null;
        }

        ~TcpModbus()
        {
            Client?.Close();
        }

        public IPAddress Ip { get; protected set; }
        public int Port { get; protected set; }

        #region Open/close connection
        /// <summary>
        /// Connects to the Modbus slave with the given IP and port
        /// </summary>
        public void Connect()
        {
            // A reconnect always replaces the socket rather than reusing it.
            if (Client != null)
            {
                Dispose();
            }

            Client = new TcpClient() { SendTimeout = TcpTimeout, ReceiveTimeout = TcpRecvTimeout };
            Client.Connect(Ip, Port);
        }

        /// <param name="id">Modbus id of slave</param>
        private byte[] CreateF17ReadHeader(ushort id)
        {
            // Function 17 carries no address or count, so both are zero.
            return CreateReadHeader(id, 0, 0, FctReadSlaveIdString);
        }


        /// <summary>
        /// Reads header for ReadCoils, ReadDiscreteInputs, ReadHoldingRegister, ReadInputRegister
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Register</param>
        /// <param name="length">Length</param>
        /// <param name="function">function: 1 -> ReadCoils, 2 -> ReadDiscreteInputs, 3 -> ReadHoldingRegister, 4 -> ReadInputRegister</param>
        private byte[] CreateReadHeader(ushort id, ushort startAddress, ushort length, byte function)
        {
            // Builds the 12-byte request: a 7-byte MBAP header (transaction id, protocol id,
            // length, unit id), then function, start address and count. Example: id 1, address
            // 100, count 10, function 3 gives 01 00 00 00 00 06 01 03 00 64 00 0A on a
            // little-endian host.
            byte[] data = new byte[12];

            // The transaction id is the slave id in host byte order; the reply's copy is never
            // compared.
            byte[] temp = BitConverter.GetBytes((short)id);
            data[0] = temp[0];
            data[1] = temp[1];

            data[2] = 0;
            data[3] = 0;

            // Length counts the bytes after this field: unit id, function, two address bytes and
            // two count bytes.
            data[4] = 0;
            data[5] = 6;

            // Only the low byte of id goes on the wire, so ids above 255 wrap.
            data[6] = (byte)id;

            data[7] = function;

            // Casting to short keeps the bit pattern, so addresses above 32767 still go out as the
            // right big-endian bytes.
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)startAddress));
            data[8] = temp[0];
            data[9] = temp[1];

            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)length));
            data[10] = temp[0];
            data[11] = temp[1];

            return data;
        }



        /// <summary>
        /// Write multiple registers or Write multiple coils header
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Register to write</param>
        /// <param name="numData">Numbers of coils or registers</param>
        /// <param name="numBytes">Numbers of bytes to transmit</param>
        /// <param name="function">function: 15 -> Write multiple bits, 16 -> Write multiple registers</param>
        private byte[] CreateWriteHeader(ushort id, ushort startAddress, ushort numData, ushort numBytes, byte function)
        {
            // numBytes covers everything after the address. Functions 15 and 16 get payload plus 2
            // (count, byte count, data); 5 and 6 get 1, giving a 12-byte frame with the value at
            // offsets 10 and 11. Example: 4 payload bytes to function 16 give numBytes 6, a
            // 17-byte frame and a length field of 11.
            byte[] data = new byte[numBytes + 11];


            byte[] temp = BitConverter.GetBytes((short)id);
            data[0] = temp[0];
            data[1] = temp[1];

            data[2] = 0;
            data[3] = 0;
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(5 + numBytes)));
            data[4] = temp[0];
            data[5] = temp[1];
            
            data[6] = (byte)id;

            data[7] = function;


            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)startAddress));
            data[8] = temp[0];
            data[9] = temp[1];

            if (function >= FctWriteMultipleCoils)
            {
                temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)numData));
                data[10] = temp[0];
                data[11] = temp[1];

                data[12] = (byte)(numBytes - 2);
            }

            return data;
        }

        private byte[] CreateReadWriteHeader(ushort id, ushort startReadAddress, ushort numRead, ushort startWriteAddress, ushort numWrite)
        {
            // 17 fixed bytes (MBAP, function, read address and count, write address and count,
            // byte count) plus two per written register; the length field counts all but the first
            // six. Example: 3 registers give 23 bytes with length 17.
            byte[] data = new byte[numWrite * 2 + 11 + 6];

            byte[] temp = BitConverter.GetBytes((short)id);
            data[0] = temp[0];
            data[1] = temp[1];
            // Bytes 2 and 3, the protocol id, stay zero from array initialisation.
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(11 + numWrite * 2)));
            data[4] = temp[0];
            data[5] = temp[1];
            data[6] = (byte)id;
            data[7] = FctReadWriteMultipleRegister;
            
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)startReadAddress));
            data[8] = temp[0];
            data[9] = temp[1];
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)numRead));
            data[10] = temp[0];
            data[11] = temp[1];
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)startWriteAddress));
            data[12] = temp[0];
            data[13] = temp[1];
            temp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)numWrite));
            data[14] = temp[0];
            data[15] = temp[1];
            data[16] = (byte) (numWrite*2);
            return data;
        }

        /// <summary>
        /// Reads numInputs registers (or coils and inputs, at bitsPerInput 1) in pieces of at most
        /// 72 (0x48), calling readFn(count, start) and placing each reply at two bytes per register
        /// (one bit per coil). Example: 150 registers become requests of 72, 72 and 6.
        /// </summary>
        protected byte[] DoMultipleReads(Func<int, int, byte[]> readFn, int startAddress, ushort numInputs, int bitsPerInput = 16)
        {
            var maxChunkSize = 72;
            var processed = 0;

            var buffer = new byte[(numInputs * bitsPerInput + 7) / 8];

            while (maxChunkSize > 0)
            {
                var localbuffer = readFn(maxChunkSize, startAddress);

                Array.Copy(localbuffer, 0, buffer, processed * bitsPerInput / 8, localbuffer.Length);

                // Progress follows the bytes actually returned, so a short reply is resumed from
                // the next unread address. A reply longer than the remaining buffer makes
                // Array.Copy throw. Pieces of 72 coils fill whole bytes.
                var localProcessed = localbuffer.Length * 8 / bitsPerInput;

                processed += localProcessed;
                // Reaches zero once every register is read, which ends the loop.
                maxChunkSize = Math.Min(0x48, numInputs - processed);
                startAddress += localProcessed;

            } 

            return buffer;
        }

        #endregion

        #region Read functions



        public byte[] ReadF17SlaveString(ushort id)
        {
            byte[] buffer = CreateF17ReadHeader(id);
            // The reply's length field tells SendReceive how much to read; alignData 1 skips the
            // first payload byte.
            return SendReceive(buffer, id, -1, alignData: 1);
        }

        /// <summary>
        /// Reads the response of 0x01 function from the slave
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">"Coil" address to get response from</param>
        /// <param name="numInputs">Number of inputs</param>
        public byte[] ReadCoils(ushort id, ushort startAddress, ushort numInputs)
        {
            // Up to 100 items go in one request; larger reads are split by DoMultipleReads.
            if(numInputs <= 100)
            {
                byte[] buffer = CreateReadHeader(id, startAddress, numInputs, FctReadCoil);
                return SendReceive(buffer, id, numInputs);
            }
            else
            {
                return DoMultipleReads((num, start) =>
                {
                    byte[] buffer = CreateReadHeader(id, (ushort) start, (ushort)num, FctReadCoil);
                    return SendReceive(buffer, id, num);
                }, startAddress, numInputs, 1);
            }
        }


        /// <summary>
        /// Reads the response of 0x02 function from the slave
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">"Coil" address to get response from</param>
        /// <param name="numInputs">Number of inputs</param>
        public byte[] ReadDiscreteInputs(ushort id, ushort startAddress, ushort numInputs)
        {
            if (numInputs <= 100)
            {
                byte[] buffer = CreateReadHeader(id, startAddress, numInputs, FctReadDiscreteInputs);
                return SendReceive(buffer, id, numInputs);
            }
            else
            {
                return DoMultipleReads((num, start) =>
                {
                    byte[] buffer = CreateReadHeader(id, (ushort)start, (ushort)num, FctReadDiscreteInputs);
                    return SendReceive(buffer, id, num);
                }, startAddress, numInputs, 1);
            }
        }

        /// <summary>
        /// Reads the response of 0x03 function from the slave
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">"Register" address to get response from</param>
        /// <param name="numInputs">Number of inputs</param>
        public byte[] ReadHoldingRegister(ushort id, ushort startAddress, ushort numInputs)
        {
            if (numInputs <= 100)
            {
                byte[] buffer = CreateReadHeader(id, startAddress, numInputs, FctReadHoldingRegister);
                return SendReceive(buffer, id, numInputs);
            }
            else
            {
                return DoMultipleReads((num, start) =>
                {
                    byte[] buffer = CreateReadHeader(id, (ushort)start, (ushort)num, FctReadHoldingRegister);
                    return SendReceive(buffer, id, num);
                }, startAddress, numInputs);
            }
        }

        /// <summary>
        /// Reads the response of 0x04 function from the slave
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">"Register" address to get response from</param>
        /// <param name="numInputs">Number of inputs</param>
        public byte[] ReadInputRegister(ushort id, ushort startAddress, ushort numInputs)
        {
            if (numInputs <= 100)
            {
                byte[] buffer = CreateReadHeader(id, startAddress, numInputs, FctReadInputRegister);
                return SendReceive(buffer, id, numInputs);
            }
            else
            {
                return DoMultipleReads((num, start) =>
                {
                    byte[] buffer = CreateReadHeader(id, (ushort) start, (ushort) num, FctReadInputRegister);
                    return SendReceive(buffer, id, num);
                }, startAddress, numInputs);
            }
        }
        #endregion

        #region Write functions
        /// <summary>
        /// Writes only one "bit" in specified address
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Address of "coil"</param>
        /// <param name="OnOff">Value to set</param>
        public byte[] WriteSingleCoils(ushort id, ushort startAddress, bool OnOff)
        {
            // 0xFF00 in bytes 10 and 11 means on, 0x0000 off.
            byte[] buffer = CreateWriteHeader(id, startAddress,1, 1, FctWriteSingleCoil);

            if (OnOff)
            {
                buffer[10] = 0xFF;
            }
            else
            {
                buffer[10] = 0;
            }
            return SendReceive(buffer, id, 0);
        }

        /// <summary>
        /// Writes multiple "bits" in specified address
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Address of "coil"</param>
        /// <param name="numBits">Number of bits to write in MB.</param>
        /// <param name="values">Values to set</param>
        public byte[] WriteMultipleCoils(ushort id, ushort startAddress, ushort numBits, byte[] values)
        {
            // Convert.ToByte throws OverflowException above 255 bytes.
            var numBytes = Convert.ToByte(values.Length);

            byte[] buffer = CreateWriteHeader(id, startAddress, numBits, (byte)(numBytes + 2), FctWriteMultipleCoils);

            Array.Copy(values, 0, buffer, 13, numBytes);


            return SendReceive(buffer, id, 0);
        }

        /// <summary>
        /// Writes value in specific register
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Address of "coil"</param>
        /// <param name="values">Values to write</param>
        public byte[] WriteSingleRegister(ushort id, ushort startAddress, byte[] values)
        {
            // values must hold at least two bytes, already in big-endian wire order.
            byte[] buffer = CreateWriteHeader(id, startAddress, 1, 0x01, FctWriteSingleRegister);

            buffer[10] = values[0];
            buffer[11] = values[1];


            return SendReceive(buffer, id, 0);
        }


        /// <summary>
        /// Writes multiple registers in specific address
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startAddress">Address of "coil"</param>
        /// <param name="values">Values to write</param>
        public byte[] WriteMultipleRegister(ushort id, ushort startAddress, byte[] values)
        {
            // An odd byte length is rounded up to whole registers and the pad byte stays zero. For
            // example, 5 bytes become 3 registers with a byte count of 6.
            var numBytes = Convert.ToUInt16(values.Length);
            if (numBytes % 2 > 0)
                numBytes++;


            byte[] buffer = CreateWriteHeader(id, startAddress, Convert.ToUInt16(numBytes / 2), Convert.ToUInt16(numBytes + 2), FctWriteMultipleRegister);


            Array.Copy(values, 0, buffer, 13, values.Length);


            return SendReceive(buffer, id, 0);
        }

        /// <summary>
        /// Reads and writes multiple registers in specific addresses
        /// </summary>
        /// <param name="id">Modbus id of slave</param>
        /// <param name="startReadAddress">Address start to read</param>
        /// <param name="numInputs">Number of registers to read</param>
        /// <param name="startWriteAddress">Address to write to values into</param>
        /// <param name="values">Values to write to addresses</param>
        public byte[] ReadWriteMultipleRegister(ushort id, ushort startReadAddress, ushort numInputs, ushort startWriteAddress, byte[] values)
        {
            // Same rounding as WriteMultipleRegister; data begins after the 17-byte header.
            var numBytes = Convert.ToUInt16(values.Length);
            if (numBytes % 2 > 0)
                numBytes++;
            var buffer = CreateReadWriteHeader(id, startReadAddress, numInputs, startWriteAddress, Convert.ToUInt16(numBytes / 2));
            Array.Copy(values, 0, buffer, 17, values.Length);
            return SendReceive(buffer, id, 0);
        }

        #endregion

        #region Send / Recv functions

        /// <summary>
        /// Sends data and creates exceptions if need
        /// </summary>
        /// <param name="writeData">Data to send</param>
        /// <param name="id">Slave id (needed to check for possible configuration problems)</param>
        /// <param name="numInputsExpected">Number of expected inputs (0 for write requests); the reply's own length field tells how many bytes to read</param>
        /// <param name="alignData">Offset of the data in the response payload</param>
        protected byte[] SendReceive(byte[] writeData, ushort id, int numInputsExpected, int alignData=0)
        {
            byte[] recvData = new byte[2048];

            var stream = Client.GetStream();

            //Send data:
            var sendRetry = 0;
            while (true)
            {
                try
                {
                    stream.Write(writeData, 0, writeData.Length);
                }
                catch (SocketException sex)
                {
                    // Only send timeouts are retried, up to six more times, resending the whole
                    // frame; any other error propagates.
                    if (sex.SocketErrorCode == SocketError.TimedOut && sendRetry < 6)
                    {
                        sendRetry++;
                        continue;
                    }
                    throw;
                }

                break;
            }


            int offset = 0;
            int recvLength = 0;

            sendRetry = 0;

            while (true)
            {
                try
                {
                    // Reads until the 7-byte header is in, then until the rest of the reply that
                    // its length field (bytes 4 and 5) counts has arrived: 9 bytes plus the data
                    // for reads, 12 for writes, 9 for an exception reply.
                    while (offset < 7 || offset < 6 + (recvData[4] << 8 | recvData[5]))
                    {
                        recvLength = stream.Read(recvData, offset, recvData.Length - offset);
                        // Nothing read means the peer closed the connection.
                        if (recvLength == 0)
                        {
                            throw new IOException("The connection closed before the whole reply arrived.");
                        }
                        offset += recvLength;
                    }
                }
                catch (SocketException sex)
                {
                    // A timed-out read is resumed at the current offset without resending, up to
                    // six times, as the reply still lacks bytes; then the error propagates.
                    if (sex.SocketErrorCode == SocketError.TimedOut && sendRetry < 6)
                    {
                        sendRetry++;
                        continue;
                    }
                    throw;
                }
                catch (Exception ex)
                {

                    // NetworkStream wraps socket errors in IOException, so the timeout is found
                    // here as the inner exception. Any other error, or a timeout once the retries
                    // run out, propagates.
                    var sex = ((ex?.InnerException) as SocketException);

                    if (sex != null && sex.SocketErrorCode == SocketError.TimedOut && sendRetry < 6)
                    {
                        sendRetry++;
                        continue;
                    }

                    throw;
                }

                break;
            }

            //Check for modbus slave exception
            var fctCode = recvData[7];

            // Strictly greater, so a function byte of exactly 0x80 is not treated as an error.
            if (fctCode > ExcExceptionOffset)
            {
                //Is Modbus Exception

                fctCode -= ExcExceptionOffset;
                // The message names the request's function number (reply byte minus 128); the code
                // passed on is the device's exception code, byte 8.
                throw new TcpModbusException
                    (string.Format("Modbus error {0:X} on id: {1:X} - data {2}", fctCode, id, recvData[8]), recvData[8]);
            }
            else
            {
                byte[] data;
                // Replies to functions 5, 6, 15 and 16 carry no byte count, so a fixed two bytes
                // are taken from offset 9.
                if (fctCode >= FctWriteSingleCoil && fctCode != FctReadWriteMultipleRegister && fctCode != FctReadSlaveIdString)
                {
                    data = new byte[2];
                    Array.Copy(recvData, 9, data, 0, 2);
                }
                else
                {
                    // Byte 8 is the payload byte count, at most 255, so the copy stays inside the
                    // 2048-byte buffer even with alignData added.
                    data = new byte[recvData[ 8]];
                    Array.Copy(recvData, 9 + alignData, data, 0, recvData[8]);
                }





                return data;
            }

        }

        #endregion

        /// <summary>
        /// Closes without clearing Client; Connect later disposes it and opens a new one.
        /// </summary>
        public void Disconnect()
        {
            Client?.Close();
        }
    }
}
