/*
 * Builds the register layout through which a G5 device is read, over TCP or over a serial port.
 * Either constructor stores the configuration parameters and then calls Init. It passes the
 * expanded or the plain Flex mode, chosen by the ExpandedFlex flag. Init reads the virtual meter
 * and pulse input counts from the stored parameters. It then fills RegisterInformation with
 * entries that each pair a RegisterType with a register list built from a fixed base address. The
 * parameters must be stored before Init runs, and any mode other than the two Flex modes makes
 * Init throw.
 */
namespace Modbus
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Net;
    using Modbus.Utility;

    /// <summary>
    /// The default G5 register view
    /// </summary>
    public sealed class PHG5MBView : ModbusView, IModbusView
    {
        #region FIELDS

        /// <summary>
        /// Modbus Config Params
        /// </summary>
        private readonly ModbusConfigParms _ModbusParms;

        #endregion FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Modbus.PHG5MBView"/> class.
        /// </summary>
        /// <param name="ip">The IP instance of the device</param>
        /// <param name="port">The port instance of the device</param>
        /// <param name="parms"> Configuration parameters</param>
        public PHG5MBView(IPAddress ip, ushort port, ModbusView.ModbusConfigParms parms)
            : base(ip, port)
        {
            // This must be assigned before the Init call below, because Init reads the meter and
            // pulse counts from this field rather than from an argument. Swapping the two
            // statements would make Init read the field before it is set.
            _ModbusParms = parms;

            // ExpandedFlex alone decides which of the two accepted modes is used. FlexExpanded
            // builds everything Flex builds, plus the per-element registers, so this flag decides
            // whether those extra blocks exist.
            if (parms.ExpandedFlex) Init(ModbusConfigMode.FlexExpanded);
            else Init(ModbusConfigMode.Flex);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Modbus.PHG5MBView"/> class.
        /// </summary>
        /// <param name="slaveId">The slaveId instance of the device</param>
        /// <param name="portName"> The portName instance of the device</param>
        /// <param name="baudRate">The baudRate instance of the device</param>
        /// <param name="databits">The databits instance of the device</param>
        /// <param name="parity">The parity instance of the device</param>
        /// <param name="stopBits">The stopBits instance of the device</param>
        /// <param name="parms"> Configuration parameters</param>
        public PHG5MBView(int slaveId, string portName, int baudRate, int databits, Parity parity, StopBits stopBits, ModbusView.ModbusConfigParms parms)
            : base(slaveId, portName, baudRate, databits, parity, stopBits)
        {
            // The same ordering rule applies as in the TCP constructor: the parameters go into the
            // field first, since Init reads them from there and not from its argument.
            _ModbusParms = parms;

            // The mode is picked exactly as in the TCP constructor, so both transports get the
            // same register layout for the same parameters.
            if (parms.ExpandedFlex) Init(ModbusConfigMode.FlexExpanded);
            else Init(ModbusConfigMode.Flex);
        }

        #endregion CONSTRUCTORS

        #region INTERFACE METHODS

        /// <summary>
        /// Interface method for resolving issues with Parent Control Dependencies
        /// </summary>
        /// <returns>This view</returns>
        public ModbusView GetModbusView()
        {
            // Returns the instance itself, typed as the ModbusView base class. Callers holding
            // only the IModbusView interface can then reach the base-class members of this view.
            return this;
        }

        #endregion INTERFACE METHODS

        #region INITIALIZATION

        /// <summary>
        /// Initializes the specified mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <exception cref="ArgumentException">G5 devices do not use legacy configurations. They are Flex devices only.</exception>
        protected override void Init(ModbusConfigMode mode)
        {
            // Flex and FlexExpanded share one body and are told apart only inside it. Every other
            // mode value falls to the default branch and throws, so no layout is built for it.
            switch (mode)
            {
                case ModbusConfigMode.Flex:
                case ModbusConfigMode.FlexExpanded:
                    {
                        // The counts come from the stored parameters, not from the mode. A count
                        // of zero or less skips its whole group below. For example, with
                        // NumVirtualMeters at 4, every virtual-meter call in this method receives
                        // 4 as its count.
                        int numVirtualMeters = _ModbusParms.NumVirtualMeters;
                        int numPulses = _ModbusParms.NumPulseInputs;
                         int numEls = _ModbusParms.NumElements;
                        // This stays false for this device and is passed unchanged as the last
                        // argument to every register-list call below.
                        var isPFViewByLog = false;

                        // A fresh list replaces whatever RegisterInformation held, so calling Init
                        // again rebuilds the layout rather than appending to the old one. It is a
                        // list of pairs, not a dictionary, so one RegisterType may appear several
                        // times. The per-element and per-phase groups rely on this: each adds
                        // three entries under the same type, told apart only by base address and
                        // label.
                        this.RegisterInformation =
                            new List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>>();

                        // These are totals per virtual meter. The energy quantities are long
                        // registers at bases 100 to 900 in steps of 200. Watts, VAR and VA are
                        // Int32 at 1100, 1200 and 1300, and power factor is a float at 1400. Peak
                        // demand, peak VA demand and the peak time stamp follow at 4000, 4200 and
                        // 4400. That makes 12 entries, all built with the same meter count.
                        if (numVirtualMeters > 0)
                        {
                            // The base addresses are constants. Nothing here checks
                            // numVirtualMeters against the gap to the next base, which is 200 for
                            // the energy and peak blocks and 100 for the power blocks.
                            this.RegisterInformation.AddRange(
                            new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>[]
                             {
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourDelivered,
                               ModbusView.CreateAddressSpaceModbusRegisters(100, typeof(long), numVirtualMeters, "MP", "Wh Delivered", "Wh", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourReceived,
                               ModbusView.CreateAddressSpaceModbusRegisters(300, typeof(long), numVirtualMeters, "MP", "WH Received", "Wh", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered,
                               ModbusView.CreateAddressSpaceModbusRegisters(500, typeof(long), numVirtualMeters, "MP", "VARh Delivered", "VARh", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourReceived,
                               ModbusView.CreateAddressSpaceModbusRegisters(700, typeof(long), numVirtualMeters, "MP", "VARh Received", "VARh", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAHour,
                               ModbusView.CreateAddressSpaceModbusRegisters(900, typeof(long), numVirtualMeters, "MP", "VAh", "VAh", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                               ModbusView.CreateAddressSpaceModbusRegisters(1100, typeof(Int32), numVirtualMeters, "MP", "Watts", "Watts", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAR,
                               ModbusView.CreateAddressSpaceModbusRegisters(1200, typeof(Int32), numVirtualMeters, "MP", "Reactive Power", "VAR", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VA,
                               ModbusView.CreateAddressSpaceModbusRegisters(1300, typeof(Int32), numVirtualMeters, "MP", "Apparent Power", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PF,
                               ModbusView.CreateAddressSpaceModbusRegisters(1400, typeof(float), numVirtualMeters, "MP", "Power Factor", "pf", 10, null, -1, isPFViewByLog)),
                               new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakDemand,
                               ModbusView.CreateAddressSpaceModbusRegisters(4000, typeof(float), numVirtualMeters, "MP", "Peak Demand", "Watts", 10, null, -1, isPFViewByLog)),
                               new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakVaDemand,
                               ModbusView.CreateAddressSpaceModbusRegisters(4200, typeof(float), numVirtualMeters, "MP", "Peak VA Demand", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakTimeStamp,
                               ModbusView.CreateAddressSpaceModbusRegisters(4400, typeof(DateTime), numVirtualMeters, "MP", "Peak Time Stamp", "", 10, null, -1, isPFViewByLog)),
                             });
                        }
                        // Pulse inputs do not depend on virtual meters. This single long block at
                        // base 1500 is built whenever NumPulseInputs is positive, even with no
                        // meters configured, and it uses the pulse count and an empty unit string.
                        if (numPulses > 0)
                        {
                            // This is added after the meter totals, so the pulse entry sits
                            // between the totals and the per-element or per-phase groups. Code
                            // that walks RegisterInformation in order sees it in that position.
                            this.RegisterInformation.AddRange(
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>[]
                                 {
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Pulse,
                               ModbusView.CreateAddressSpaceModbusRegisters(1500, typeof(long), numPulses, "Pulse Input", "Pulses", string.Empty, 10, null, -1, isPFViewByLog)),
                                 }); }
                        // A second check of the same meter count guards both the per-element group
                        // and the per-phase group. With no virtual meters, neither is built, even
                        // in FlexExpanded mode.
                        if (numVirtualMeters > 0)
                        {
                            // This check is needed because both Flex modes share this case body,
                            // and only FlexExpanded gets the per-element group.
                            if (mode == ModbusConfigMode.FlexExpanded)
                            {

                                // The per-element group has seven quantities for elements 1, 2 and
                                // 3, which makes 21 entries: angle, watts, VAR, VA, current, power
                                // factor and volts. The bases run from 5000 to 9000 in steps of
                                // 200, with each quantity taking three consecutive bases. For
                                // example, Element 2 Watts is at 5800 = 5600 + 200. Watts, VAR and
                                // VA are Int32, and the rest are float.
                                this.RegisterInformation.AddRange(
                               new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>[]
                                {
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(5000, typeof(float), numVirtualMeters, "MP", "Element 1 Angle", "deg", 10, null, -1, isPFViewByLog)),  
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(5200, typeof(float), numVirtualMeters, "MP", "Element 2 Angle", "deg", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(5400, typeof(float), numVirtualMeters, "MP", "Element 3 Angle", "deg", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(5600, typeof(Int32), numVirtualMeters, "MP", "Element 1 Watts", "W", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(5800, typeof(Int32), numVirtualMeters, "MP", "Element 2 Watts", "W", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(6000, typeof(Int32), numVirtualMeters, "MP", "Element 3 Watts", "W", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(6200, typeof(Int32), numVirtualMeters, "MP", "Element 1 VAR", "VAR", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(6400, typeof(Int32), numVirtualMeters, "MP", "Element 2 VAR", "VAR", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(6600, typeof(Int32), numVirtualMeters, "MP", "Element 3 VAR", "VAR", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(6800, typeof(Int32), numVirtualMeters, "MP", "Element 1 VA", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(7000, typeof(Int32), numVirtualMeters, "MP", "Element 2 VA", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(7200, typeof(Int32), numVirtualMeters, "MP", "Element 3 VA", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(7400, typeof(float), numVirtualMeters, "MP", "Element 1 Current", "Amps", 10, null, -1, isPFViewByLog)),                                
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(7600, typeof(float), numVirtualMeters, "MP", "Element 2 Current", "Amps", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(7800, typeof(float), numVirtualMeters, "MP", "Element 3 Current", "Amps", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(8000, typeof(float), numVirtualMeters, "MP", "Element 1 Pf", "Pf", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(8200, typeof(float), numVirtualMeters, "MP", "Element 2 Pf", "Pf", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(8400, typeof(float), numVirtualMeters, "MP", "Element 3 Pf", "Pf", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(8600, typeof(float), numVirtualMeters, "MP", "Element 1 Volts", "V", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(8800, typeof(float), numVirtualMeters, "MP", "Element 2 Volts", "V", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                               ModbusView.CreateAddressSpaceModbusRegisters(9000, typeof(float), numVirtualMeters, "MP", "Element 3 Volts", "V", 10, null, -1, isPFViewByLog)),
                                });
                            }
                            // This per-phase group is built in both modes, after any per-element
                            // group. It has seven quantities for phases A, B and C, which makes 21
                            // entries at bases 1700 to 1900 and 2100 to 3800, in steps of 100. The
                            // list order is not address order: VA at 3300 to 3500 comes before VAR
                            // at 3000 to 3200, which comes before watts at 2700 to 2900. VA, VAR
                            // and watts are Int32, and the rest are float.
                            this.RegisterInformation.AddRange(
                               new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>[]
                                {                                                                     
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(1700, typeof(float), numVirtualMeters, "MP", "Phase A Angle", "deg", 10, null, -1, isPFViewByLog)),                            
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(1800, typeof(float), numVirtualMeters, "MP", "Phase B Angle", "deg", 10, null, -1, isPFViewByLog)),                                 
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(1900, typeof(float), numVirtualMeters, "MP", "Phase C Angle", "deg", 10, null, -1, isPFViewByLog)),                            
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2100, typeof(float), numVirtualMeters, "MP", "Phase A Current", "Amps", 10, null, -1, isPFViewByLog)),                
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2200, typeof(float), numVirtualMeters, "MP", "Phase B Current", "Amps", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2300, typeof(float), numVirtualMeters, "MP", "Phase C Current", "Amps", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2400, typeof(float), numVirtualMeters, "MP", "Phase A Volts", "V", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2500, typeof(float), numVirtualMeters, "MP", "Phase B Volts", "V", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(2600, typeof(float), numVirtualMeters, "MP", "Phase C Volts", "V", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3300, typeof(Int32), numVirtualMeters, "MP", "Phase A VA", "VA", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3400, typeof(Int32), numVirtualMeters, "MP", "Phase B VA", "VA", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3500, typeof(Int32), numVirtualMeters, "MP", "Phase C VA", "VA", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3000, typeof(Int32), numVirtualMeters, "MP", "Phase A VAR", "VAR", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3100, typeof(Int32), numVirtualMeters, "MP", "Phase B VAR", "VAR", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByPhase,
                              ModbusView.CreateAddressSpaceModbusRegisters(3200, typeof(Int32), numVirtualMeters, "MP", "Phase C VAR", "VAR", 10, null, -1, isPFViewByLog)),                                
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByPhase,
                             ModbusView.CreateAddressSpaceModbusRegisters(2700, typeof(Int32), numVirtualMeters, "MP", "Phase A Watts", "W", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByPhase,
                             ModbusView.CreateAddressSpaceModbusRegisters(2800, typeof(Int32), numVirtualMeters, "MP", "Phase B Watts", "W", 10, null, -1, isPFViewByLog)),
                             new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByPhase,
                             ModbusView.CreateAddressSpaceModbusRegisters(2900, typeof(Int32), numVirtualMeters, "MP", "Phase C Watts", "W", 10, null, -1, isPFViewByLog)),                                
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(3600, typeof(float), numVirtualMeters, "MP", "Phase A Pf", "Pf", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(3700, typeof(float), numVirtualMeters, "MP", "Phase B Pf", "Pf", 10, null, -1, isPFViewByLog)),
                              new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByPhase,
                               ModbusView.CreateAddressSpaceModbusRegisters(3800, typeof(float), numVirtualMeters, "MP", "Phase C Pf", "Pf", 10, null, -1, isPFViewByLog)),
                                });
                        }
                        // Leaves the switch with RegisterInformation fully built. With meters and
                        // pulses both configured, Flex gives 12 + 1 + 21 = 34 entries and
                        // FlexExpanded gives 34 + 21 = 55. With both counts at zero, the list
                        // stays empty.
                        break;
                    }
                    // Any mode other than the two Flex modes ends here. The constructors in this
                    // class pass only those two modes, so calls from them never reach this branch.
                    default:
                        {
                            // The throw happens before RegisterInformation is assigned, so
                            // whatever that list held before the call stays in place.
                            throw new ArgumentException("G5 devices do not use legacy configurations. They are Flex devices only.");
                        }
            }
        }
        #endregion INITIALIZATION
    }
}
