/*
 * Maps each supported RegisterType value to display metadata and builds register definitions from
 * it. The static Info list holds that metadata, and the constructor looks up the requested kind
 * there. It copies the entry's name, prefix, unit and radix into the new definition, alongside the
 * caller's address, category and value type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Modbus
{
    public class RegisterDefinition
    {
        /// <summary>
        /// Searched with FirstOrDefault, so only the first entry per RegisterType counts, and a
        /// RegisterType without an entry cannot be constructed. readonly fixes only the reference:
        /// the list can still be changed at run time, which affects every later construction. Names
        /// are not unique; VAR and VARByPhase both read "Reactive Power". The entries leave
        /// DataType, Padding, ValueHandler and ReadBehaviour unset, and the constructor does not
        /// read them.
        /// </summary>
        public static readonly List<RegisterInfo> Info = new List<RegisterInfo>()
        {
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.WattHourDelivered,
                Prefix = "MP",
                Name = "Wh Delivered",
                Unit = "Wh",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.WattHourReceived,
                Prefix = "MP",
                Name = "WH Received",
                Unit = "Wh",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VARHourDelivered,
                Prefix = "MP",
                Name = "VARh Delivered",
                Unit = "VARh",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VARHourReceived,
                Prefix = "MP",
                Name = "VARh Received",
                Unit = "VARh",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VAHour,
                Prefix = "MP",
                Name = "Apparent Energy",
                Unit = "VAh",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.Watt,
                Prefix = "MP",
                Name = "Active Power",
                Unit = "Watts",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VAR,
                Prefix = "MP",
                Name = "Reactive Power",
                Unit = "VAR",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VA,
                Prefix = "MP",
                Name = "Apparent Power",
                Unit = "VA",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.PF,
                Prefix = "MP",
                Name = "Power Factor",
                Unit = "pf",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.CurrentByPhase,
                Prefix = "MP",
                Name = "Current",
                Unit = "A",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VoltageByPhase,
                Prefix = "MP",
                Name = "Voltage",
                Unit = "V",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.WattsByPhase,
                Prefix = "MP",
                Name = "Watts",
                Unit = "W",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VARByPhase,
                Prefix = "MP",
                Name = "Reactive Power",
                Unit = "VAR",
                Radix = 10,
            },
            new RegisterInfo()
            {
                RegisterType = Modbus.RegisterType.VAByPhase,
                Prefix = "MP",
                Name = "Apparent Power",
                Unit = "VA",
                Radix = 10,
            }
        };

        /// <summary>
        /// Throws ArgumentException when registerType has no entry in Info or when category is
        /// null; an empty category is accepted. The entry's Unit becomes Suffix.
        /// </summary>
        public RegisterDefinition(int address, RegisterType registerType, string category, System.Type type)
        {
            var info = Info.FirstOrDefault(i => i.RegisterType == registerType);

            if (info == null)
            {
                throw new System.ArgumentException("Unsupported register type.");
            }

            Address = address;
            Name = info.Name;
            // Checked after Address and Name are set, but the throw abandons the object, so no
            // half-filled definition reaches a caller.
            Category = category ?? throw new System.ArgumentException("A register must have a category");
            Suffix = info.Unit;
            Prefix = info.Prefix;
            Radix = info.Radix;
            // The RegisterType property receives the caller's System.Type, not the enum value used
            // for the lookup; the enum itself is not kept.
            RegisterType = type;
        }

        public string Name { get; set; }
        public string Category { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public System.Type RegisterType { get; set; }
        public int Address { get; set; }
        public int Radix { get; set; }
    }
}
