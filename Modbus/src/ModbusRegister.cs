using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Modbus.Utility;

namespace Modbus
{
    /// <summary>
    /// One value read from the device, shown as a grid row (Name, ValuePrettyString). AddressSpace lists the
    /// registers it spans; the value type (or TypeHandler, asked at each read) says how their bytes decode. A
    /// register made with hasValue false only marks an address span and is never read.
    /// </summary>
    public class ModbusRegister : INotifyPropertyChanged
    {
        /// <summary>
        /// Registers per value type and how its bytes (little-endian, after reordering) decode. Strings span
        /// their whole AddressSpace; DateTime is Unix seconds (UTC).
        /// </summary>
        internal static readonly Dictionary<Type, (int Registers, Func<byte[], object> Decode)> Decoders =
            new Dictionary<Type, (int, Func<byte[], object>)>
            {
                [typeof(short)] = (1, b => BitConverter.ToInt16(b, 0)),
                [typeof(ushort)] = (1, b => BitConverter.ToUInt16(b, 0)),
                [typeof(Half)] = (1, b => new Half(BitConverter.ToUInt16(b, 0))),
                [typeof(int)] = (2, b => BitConverter.ToInt32(b, 0)),
                [typeof(uint)] = (2, b => BitConverter.ToUInt32(b, 0)),
                [typeof(float)] = (2, b => BitConverter.ToSingle(b, 0)),
                [typeof(DateTime)] = (2, b => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(BitConverter.ToUInt32(b, 0))),
                [typeof(long)] = (4, b => BitConverter.ToInt64(b, 0)),
                [typeof(ulong)] = (4, b => BitConverter.ToUInt64(b, 0)),
                [typeof(double)] = (4, b => BitConverter.ToDouble(b, 0)),
            };

        private object _Value;

        public ModbusRegister(Type type)
        {
            ValueType = type;
            HasValue = true;
        }

        public ModbusRegister(bool hasValue)
        {
            HasValue = hasValue;
        }

        public Type ValueType { get; }

        public bool HasValue { get; }

        public int[] AddressSpace { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// 10, or 0x10 to show whole numbers in hex.
        /// </summary>
        public int Radix { get; set; } = 10;

        public Func<Type> TypeHandler { get; set; }

        public RegisterValueHandler ValueHandler { get; set; }

        public RegisterReadBehaviour ReadBehaviour { get; set; }

        public dynamic Value
        {
            get { return _Value; }
            set
            {
                if (Equals(_Value, (object)value)) return;
                _Value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ValuePrettyString)));
            }
        }

        public string ValuePrettyString
        {
            get
            {
                object value = _Value;
                if (value == null) return string.Empty;
                if (ValueHandler != null) return ValueHandler(value);
                if (Radix == 0x10 && (value is short || value is ushort || value is int || value is uint || value is long || value is ulong))
                    return string.Format("0x{0:X}", value);
                return value is DateTime time ? time.ToString("yyyy-MM-dd HH:mm:ss") : value.ToString();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Registers one value of this type spans.
        /// </summary>
        internal static int RegisterCount(Type type) => Decoders[type].Registers;

        /// <summary>
        /// Sets Value from the reply bytes at offset: registers high word first and each high byte first, or,
        /// with BlueJayStupidDataByteOrderBug, the words low first.
        /// </summary>
        internal void SetValueFromBytes(byte[] data, int offset)
        {
            Type type = TypeHandler?.Invoke() ?? ValueType;
            int registers = type == typeof(string) ? AddressSpace.Length : RegisterCount(type);
            IEnumerable<byte[]> words = Enumerable.Range(0, registers).Select(i => new[] { data[offset + 2 * i], data[offset + 2 * i + 1] });
            if (ReadBehaviour == RegisterReadBehaviour.BlueJayStupidDataByteOrderBug) words = words.Reverse();
            byte[] bytes = words.SelectMany(w => w).ToArray();
            if (type == typeof(string))
            {
                Value = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                return;
            }
            if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
            Value = Decoders[type].Decode(bytes);
        }
    }
}
