using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Modbus.Utility;
using Unit.Dorsaro;

namespace Modbus
{
    /// <summary>
    /// Base of the register views: holds the link to the device (Modbus TCP through TcpModbus, or RTU through
    /// ModbusRTU, which Rb exposes, guarded by the SerialPort lock), polls every register of
    /// RegisterInformation while updating and raises ModbusRegistersUpdated after each round.
    /// </summary>
    public abstract class ModbusView
    {
        /// <summary>
        /// The sizes a view's register map is built from.
        /// </summary>
        public class ModbusConfigParms
        {
            public int NumVirtualMeters { get; set; }
            public int NumPulseInputs { get; set; }
            public int NumElements { get; set; }
            public bool ExpandedFlex { get; set; }
            public SfgFwm Sfg { get; set; }
        }

        /// <summary>
        /// Registers asked for in one request; TcpModbus splits larger reads the same way.
        /// </summary>
        private const int MaxRegistersPerRead = 100;

        private readonly TcpModbus _Tcp;
        private readonly object _TcpSync = new object();
        private readonly string _PortName;
        private readonly int _BaudRate;
        private readonly int _DataBits;
        private readonly Parity _Parity;
        private readonly StopBits _StopBits;
        private CancellationTokenSource _Updates;
        private int _UpdateInterval = 1000;

        protected ModbusView(IPAddress ip, int port)
        {
            // A receive timeout is needed: function 17 and the writes read until the line goes quiet.
            _Tcp = new TcpModbus(ip, port) { TcpTimeout = 1000, TcpRecvTimeout = 1000 };
            SlaveId = 1;
        }

        protected ModbusView(int slaveId, string portName, int baudRate, int databits, Parity parity, StopBits stopBits)
        {
            SlaveId = slaveId;
            _PortName = portName;
            _BaudRate = baudRate;
            _DataBits = databits;
            _Parity = parity;
            _StopBits = stopBits;
            Rb = new ModbusRTU();
        }

        /// <summary>
        /// The view for a model over RTU: the G5 gateway (G57xxA) or the G57200 sub-meter.
        /// </summary>
        public static IModbusView GetModbusViewForModel(SfgFwm model, int slaveId, string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits, ModbusConfigParms parms)
        {
            switch (model)
            {
                case SfgFwm.G57xxA:
                    return new PHG5MBView(slaveId, portName, baudRate, dataBits, parity, stopBits, parms);
                case SfgFwm.G57200:
                    return new QuadMiniQloset(slaveId, portName, baudRate, dataBits, parity, stopBits, parms);
                default:
                    throw new ArgumentOutOfRangeException(nameof(model), model, "No Modbus view for this model.");
            }
        }

        /// <summary>
        /// The view for a model over TCP (only the G5 gateway has one). Port 0 means the Modbus port, 502.
        /// </summary>
        public static IModbusView GetModbusViewForModel(SfgFwm model, IPAddress ip, int slaveId, ModbusConfigParms parms, ushort port)
        {
            if (model != SfgFwm.G57xxA)
            {
                throw new ArgumentOutOfRangeException(nameof(model), model, "No Modbus TCP view for this model.");
            }
            return new PHG5MBView(ip, port == 0 ? (ushort)502 : port, parms) { SlaveId = slaveId };
        }

        protected abstract void Init(ModbusConfigMode mode);

        public virtual List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>> RegisterInformation { get; set; }

        /// <summary>
        /// count registers of one value each, one after the other from startAddress, named prefix 01, 02, ...
        /// (or prefix 01.1, 01.2, ... with elementsPerMeter) in category "name (unit)".
        /// </summary>
        public static ThreadedBindingList<ModbusRegister> CreateAddressSpaceModbusRegisters(int startAddress, Type type, int count, string prefix, string name, string unit, int radix = 10, RegisterValueHandler valueHandler = null, int elementsPerMeter = -1, bool isPFViewByLog = false)
        {
            int width = ModbusRegister.RegisterCount(type);
            var registers = new ThreadedBindingList<ModbusRegister>();
            for (int i = 0; i < count; i++)
            {
                registers.Add(new ModbusRegister(type)
                {
                    AddressSpace = Enumerable.Range(startAddress + i * width, width).ToArray(),
                    Name = elementsPerMeter > 0 ? $"{prefix} {i / elementsPerMeter + 1:00}.{i % elementsPerMeter + 1}" : $"{prefix} {i + 1:00}",
                    Category = string.IsNullOrEmpty(unit) ? name : $"{name} ({unit})",
                    Radix = radix,
                    ValueHandler = valueHandler
                });
            }
            return registers;
        }

        /// <summary>
        /// Like CreateAddressSpaceModbusRegisters, with each value followed by its time stamp (Unix seconds).
        /// </summary>
        public static ThreadedBindingList<ModbusRegister> CreateTimestampedModbusRegisters(int startAddress, Type type, int count, string prefix, string name, string unit, string timestampName, int radix)
        {
            int width = ModbusRegister.RegisterCount(type) + ModbusRegister.RegisterCount(typeof(DateTime));
            var registers = new ThreadedBindingList<ModbusRegister>();
            for (int i = 0; i < count; i++)
            {
                var value = CreateAddressSpaceModbusRegisters(startAddress + i * width, type, 1, prefix, name, unit, radix)[0];
                value.Name = $"{prefix} {i + 1:00}";
                registers.Add(value);
                var time = CreateAddressSpaceModbusRegisters(value.AddressSpace.Last() + 1, typeof(DateTime), 1, prefix, name, unit)[0];
                time.Name = $"{prefix} {i + 1:00} {timestampName}";
                registers.Add(time);
            }
            return registers;
        }

        /// <summary>
        /// count values of dataType from startAddress, read with readBehaviour and shown through valueHandler.
        /// </summary>
        protected ThreadedBindingList<ModbusRegister> CreateAddressSpaceOfPaddedCustomValues(int startAddress, int count, Type dataType, string prefix, string name, string unit, int radix, RegisterReadBehaviour readBehaviour, RegisterValueHandler valueHandler)
        {
            var registers = CreateAddressSpaceModbusRegisters(startAddress, dataType, count, prefix, name, unit, radix, valueHandler);
            foreach (var register in registers) register.ReadBehaviour = readBehaviour;
            return registers;
        }

        public virtual string GetRegisterName(RegisterType register)
        {
            return register.ToString();
        }

        public bool Connected => Rb != null ? Rb.IsOpen : _Tcp.Connected;

        /// <summary>
        /// Opens the link: a new TCP connection, or the serial port if it is not open. Does not take the
        /// SerialPort lock (callers may hold it).
        /// </summary>
        public void Reconnect()
        {
            if (Rb == null)
            {
                lock (_TcpSync) _Tcp.Connect();
            }
            else if (!Rb.IsOpen && !Rb.Open(_PortName, _BaudRate, _DataBits, _Parity, _StopBits))
            {
                throw new ModbusConnectionException(Rb.ModbusStatus);
            }
        }

        public event ModbusRegistersUpdatedHandler ModbusRegistersUpdated;

        public bool Updating => _Updates != null;

        /// <summary>
        /// Polls all registers on a background thread, one round every update interval, until StopUpdates. A
        /// failed round is left as it is and the next round tries again.
        /// </summary>
        public void StartUpdates()
        {
            if (_Updates != null) return;
            var updates = _Updates = new CancellationTokenSource();
            new Thread(() =>
            {
                while (!updates.IsCancellationRequested)
                {
                    try
                    {
                        UpdateRegisters();
                        ModbusRegistersUpdated?.Invoke(this);
                    }
                    catch (Exception)
                    {
                        // The device or link failed this round; the values keep their last reading.
                    }
                    updates.Token.WaitHandle.WaitOne(_UpdateInterval);
                }
            }) { IsBackground = true, Name = "Modbus updates" }.Start();
        }

        public void StopUpdates()
        {
            _Updates?.Cancel();
            _Updates = null;
        }

        /// <summary>
        /// "UpdateInterval": milliseconds between polling rounds.
        /// </summary>
        public void SetTimingParameters(Dictionary<string, object> values)
        {
            if (values.TryGetValue("UpdateInterval", out object interval)) _UpdateInterval = Convert.ToInt32(interval);
        }

        /// <summary>
        /// Function 17 (report slave ID): the device's identification as ASCII text (a run indicator byte of
        /// 0xFF reads as '?').
        /// </summary>
        public virtual string GetF17SlaveString()
        {
            byte[] reply;
            if (Rb == null)
            {
                lock (_TcpSync) reply = _Tcp.ReadF17SlaveString((ushort)SlaveId);
            }
            else
            {
                try
                {
                    SerialPort.Lock();
                    if (!Rb.SendFc11((byte)SlaveId, out reply)) throw new ModbusConnectionException(Rb.ModbusStatus);
                }
                finally
                {
                    SerialPort.Release();
                }
            }
            return Encoding.ASCII.GetString(reply).TrimEnd('\0');
        }

        public virtual Dictionary<string, object> GetVendorSpecificProperties()
        {
            throw new NotSupportedException("This device has no vendor specific properties.");
        }

        public virtual void SetVendorSpecificProperties(Dictionary<string, object> values)
        {
            throw new NotSupportedException("This device has no vendor specific properties.");
        }

        public virtual void ResetDemand()
        {
            throw new NotSupportedException("This device cannot reset demand over Modbus.");
        }

        public virtual void ResetDials()
        {
            throw new NotSupportedException("This device cannot reset dials over Modbus.");
        }

        public ModbusView GetModbusView()
        {
            return this;
        }

        /// <summary>
        /// The serial link; null for a TCP view.
        /// </summary>
        protected ModbusRTU Rb { get; set; }

        public int SlaveId { get; protected set; }

        protected void UpdateRegisterFromByteArrayOffset(byte[] data, int offset, ModbusRegister register)
        {
            register.SetValueFromBytes(data, offset);
        }

        /// <summary>
        /// Reads each list's registers in one span (from its lowest to its highest address) and decodes them.
        /// </summary>
        private void UpdateRegisters()
        {
            foreach (var list in RegisterInformation.Select(pair => pair.Value))
            {
                var registers = list.Where(register => register.HasValue).ToList();
                if (registers.Count == 0) continue;
                int start = registers.Min(register => register.AddressSpace.Min());
                byte[] data = ReadRegisters(start, registers.Max(register => register.AddressSpace.Max()) - start + 1);
                foreach (var register in registers)
                {
                    UpdateRegisterFromByteArrayOffset(data, (register.AddressSpace[0] - start) * 2, register);
                }
            }
        }

        /// <summary>
        /// Reads holding registers (function 3), at most MaxRegistersPerRead per request.
        /// </summary>
        private byte[] ReadRegisters(int start, int count)
        {
            var data = new List<byte>();
            for (int address = start; address < start + count; address += MaxRegistersPerRead)
            {
                var chunk = (ushort)Math.Min(MaxRegistersPerRead, start + count - address);
                byte[] values;
                if (Rb == null)
                {
                    lock (_TcpSync) values = _Tcp.ReadHoldingRegister((ushort)SlaveId, (ushort)address, chunk);
                }
                else
                {
                    try
                    {
                        SerialPort.Lock();
                        if (!Rb.SendFc3((byte)SlaveId, (ushort)address, chunk, out values)) throw new ModbusConnectionException(Rb.ModbusStatus);
                    }
                    finally
                    {
                        SerialPort.Release();
                    }
                }
                data.AddRange(values);
            }
            return data.ToArray();
        }
    }
}
