/*
 * Describes a meter with twenty metering points as a single Modbus view, reachable over TCP on
 * port 502 or over a serial line. Both constructors pass the connection to ModbusView and then
 * call Init. Init rejects every mode except TwentyMeters and fills RegisterInformation with twelve
 * register groups placed by the address constants below. GetModbusView returns this same instance.
 */
using Modbus.Utility;
using System;
using System.Collections.Generic;
using System.Net;
using System.IO.Ports;

namespace Modbus
{
    public class PH6320MBView : ModbusView, IModbusView
    {
        public PH6320MBView(IPAddress ip, ModbusConfigMode mode)
            : base(ip, 502)
        {
            Init(mode);
        }

        public PH6320MBView(int slaveId, string portName, int baudRate, int databits, Parity parity, StopBits stopBits, ModbusConfigMode mode)
            : base(slaveId, portName, baudRate, databits, parity, stopBits)
        {
            Init(mode);
        }
        /// <summary>
        /// The block bases are chained, each 20-entry block moving the next base on by 20 * 2 = 40
        /// addresses. So WH_BASE is 0, WATT_BASE 40 and VA_BASE 80. The per-phase watt bases are
        /// 120, 160 and 200, and the per-phase amp bases are 240, 280 and 320.
        /// </summary>
        public const int WH_BASE = 0;
        public const int WATT_BASE = WH_BASE + 20 * 2;
        public const int VA_BASE = WATT_BASE + 20 * 2;
        public const int PER_PHASE_WATTS_A_BASE = VA_BASE + 20 * 2;
        public const int PER_PHASE_WATTS_B_BASE = PER_PHASE_WATTS_A_BASE + 20 * 2;
        public const int PER_PHASE_WATTS_C_BASE = PER_PHASE_WATTS_B_BASE + 20 * 2;
        public const int PER_PHASE_AMPS_A_BASE = PER_PHASE_WATTS_C_BASE + 20 * 2;
        public const int PER_PHASE_AMPS_B_BASE = PER_PHASE_AMPS_A_BASE + 20 * 2;
        public const int PER_PHASE_AMPS_C_BASE = PER_PHASE_AMPS_B_BASE + 20 * 2;
        /// <summary>
        /// Each voltage block holds one entry, so V_A_BASE is 360, and V_B_BASE and V_C_BASE step
        /// by 2 to 362 and 364. Changing any earlier base shifts all of these.
        /// </summary>
        public const int V_A_BASE = PER_PHASE_AMPS_C_BASE + 20 * 2;
        public const int V_B_BASE = V_A_BASE + 2;
        public const int V_C_BASE = V_B_BASE + 2;

        protected sealed override void Init(ModbusConfigMode mode)
        {
            // Any mode other than TwentyMeters throws ArgumentException and leaves
            // RegisterInformation unassigned.
            if (mode != ModbusConfigMode.TwentyMeters)
            {
                throw new ArgumentException("A 6320 has twenty meters regardless of configuration.");
            }

            // A list of pairs lets one RegisterType appear more than once. Watt covers the total
            // block and the three per-phase watt blocks, while CurrentByPhase and VoltageByPhase
            // each appear three times. A FirstOrDefault lookup by key therefore finds only the
            // first group of a type, so the order here matters. Watt hours are created as int and
            // every other group as float. Each per-port group has 20 entries and each voltage
            // group has one.
            RegisterInformation = new List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>>()
                // Watt Hour Delivered
                {
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourDelivered,
                        CreateAddressSpaceModbusRegisters(WH_BASE, typeof(int), 20, "MP", "Watt Hours ", "Wh", 10, null, -1, false)),
                    // Watts 
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                        CreateAddressSpaceModbusRegisters(WATT_BASE, typeof(float), 20, "MP", "Watts", "W", 10, null, -1, false)),
                    // VA
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VA,
                        CreateAddressSpaceModbusRegisters(VA_BASE, typeof(float), 20, "MP", "Apparent Power", "VA", 10, null, -1, false)),
                    // Per-Phase Watt per port (as PHA)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_WATTS_A_BASE, typeof(float), 20, "MP", "Watts by phase (A)", "W", 10, null, -1, false)),
                    // Per-Phase Watt per port (as PHB)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_WATTS_B_BASE, typeof(float), 20, "MP", "Watts by phase (B)", "W", 10, null, -1, false)),
                    // Per-Phase Watt per port (as PHC)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_WATTS_C_BASE, typeof(float), 20, "MP", "Watts by phase (C)", "W", 10, null, -1, false)),
                    // Per-Phase Amps per port (as PHA)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_AMPS_A_BASE, typeof(float), 20, "MP", "Amps by phase (A)", "A", 10, null, -1, false)),
                    // Per-Phase Amps per port (as PHB)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_AMPS_B_BASE, typeof(float), 20, "MP", "Amps by phase (B)", "A", 10, null, -1, false)),
                    // Per-Phase Amps per port (as PHC)
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                        CreateAddressSpaceModbusRegisters(PER_PHASE_AMPS_C_BASE, typeof(float), 20, "MP", "Amps by phase (C)", "A", 10, null, -1, false)),
                    // V_A
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                        CreateAddressSpaceModbusRegisters(V_A_BASE, typeof(float), 1, "MP", "Volts", "V", 10, null, -1, false)),
                    // V_B
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                        CreateAddressSpaceModbusRegisters(V_B_BASE, typeof(float), 1, "MP", "Volts", "V", 10, null, -1, false)),
                    // V_C
                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                        CreateAddressSpaceModbusRegisters(V_C_BASE, typeof(float), 1, "MP", "Volts", "V", 10, null, -1, false)),
                };
        }

        /// <summary>
        /// Returns this instance rather than a copy, so anything done through the returned
        /// ModbusView acts on this meter view.
        /// </summary>
        public ModbusView GetModbusView()
        {
            return this;
        }
    }
}
