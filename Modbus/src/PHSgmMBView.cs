/*
 * Builds the register map for a device reached over TCP/IP or a serial port, exposing it through
 * the ModbusView base class and the IModbusView interface. Either constructor hands its connection
 * settings to the base class, stores the configuration parameters and then calls Init. Init reads
 * those parameters to fill RegisterInformation with one register list per measurement block. The
 * virtual-meter and pulse-input counts decide which blocks appear, and the ExpandedFlex flag adds
 * per-element blocks. GetRegisterName maps a RegisterType to a display label, and GetModbusView
 * hands back the same object typed as its base class.
 */
using Modbus.Utility;
using System;
using System.Collections.Generic;
using System.Net;

namespace Modbus
{
    /// <summary>
    /// Because C# allows a single base class, IModbusView after ModbusView is an interface. The
    /// class inherits RegisterInformation and the state set up by the base constructors; its own
    /// work is the register layout built in Init and the label lookup.
    /// </summary>
    public class PHSgmMBView: ModbusView, IModbusView
    {
        /// <summary>
        /// Configuration read by Init. It is readonly, so it is fixed once a constructor sets it,
        /// and it must be set before Init runs because Init reads its counts directly.
        /// </summary>
        private readonly ModbusView.ModbusConfigParms _ModbusParms;
        /// <summary>
        /// TCP/IP variant: the base class receives the address and port, then this body completes
        /// the register setup.
        /// </summary>
        public PHSgmMBView(IPAddress ip, ushort port, ModbusView.ModbusConfigParms parms) : base(ip, port)
        {
            // Stored before the Init call on the next line, since Init reads NumVirtualMeters and
            // NumPulseInputs from this field; swapping the two lines would make Init read the
            // field before it holds the caller's parameters.
            this._ModbusParms = parms;
            // ExpandedFlex true selects FlexExpanded, which adds 21 per-element blocks on top of
            // the Flex layout; false selects Flex. No other mode is passed, so Init's default
            // branch is never reached from these constructors.
            Init(parms.ExpandedFlex ? ModbusConfigMode.FlexExpanded : ModbusConfigMode.Flex);
        }

        /// <summary>
        /// Serial variant: slave id, port name, baud rate, data bits, parity and stop bits go to
        /// the base class unchanged; the parity and stop-bit enums come from System.IO.Ports.
        /// </summary>
        public PHSgmMBView(int slaveId, string portName, int baudRate, int databits,
             System.IO.Ports.Parity parity, System.IO.Ports.StopBits stopBits, ModbusView.ModbusConfigParms parms) : base(slaveId, portName, baudRate, databits, parity, stopBits)
        {
            // Same order as the TCP/IP constructor: the parameters must be in place before Init
            // reads them.
            this._ModbusParms = parms;
            // The mode choice matches the TCP/IP constructor, so both transports get an identical
            // register layout for the same parameters.
            Init(parms.ExpandedFlex ? ModbusConfigMode.FlexExpanded : ModbusConfigMode.Flex);            
        }

        /// <summary>
        /// Returns a fixed display label for a register type. It reads no state, so the result does
        /// not depend on the configuration or on whether Init has run.
        /// </summary>
        public string GetRegisterName(RegisterType register)
        {
            // Types without a case fall to default and return "Unknown". That includes
            // PhaseAngleByPhase, PFByPhase and all seven per-element types, which Init does
            // register, so those blocks are labelled "Unknown" here; giving one a label means
            // adding a case.
            switch(register)
            {
                // Energy labels; these five types are the first five blocks Init adds, in the same
                // order.
                case RegisterType.WattHourDelivered:
                    return "Watt hour delivered registers";                    
                case RegisterType.WattHourReceived:
                    return "Watt hour received registers";                    
                case RegisterType.VARHourDelivered:
                    return "VAR hour delivered registers";                    
                case RegisterType.VARHourReceived:
                    return "VAR hour received registers";                    
                case RegisterType.VAHour:
                    return "VA hour registers";                    
                // Power labels for the four blocks that follow the energy blocks in Init.
                case RegisterType.Watt:
                    return "Watt registers";                    
                case RegisterType.VAR:
                    return "VAR registers";                    
                case RegisterType.VA:
                    return "VA registers";                    
                case RegisterType.PF:
                    return "PF registers";                    
                case RegisterType.Current:
                    return "Current registers";                    
                case RegisterType.Voltage:
                    return "Voltage registers";                    
                // The by-phase labels cover current, voltage, watts, VAR and VA only; the
                // phase-angle and PF by-phase types have no case.
                case RegisterType.CurrentByPhase:
                    return "Current by phase registers";                    
                case RegisterType.VoltageByPhase:
                    return "Voltage by phase registers";                    
                case RegisterType.WattsByPhase:
                    return "Watts by phase registers";                    
                case RegisterType.VARByPhase:
                    return "VAR by phase registers";                    
                case RegisterType.VAByPhase:
                    return "VA by phase registers";                    
                // Label for the only block that depends on NumPulseInputs rather than
                // NumVirtualMeters.
                case RegisterType.Pulse:
                    return "Pulse registers";           
                // Model has a label here, though Init adds no Model block.
                case RegisterType.Model:
                    return "Model registers";
                // The peak labels omit the word "registers" that the labels above end with, so a
                // caller matching on label text must expect both forms.
                case RegisterType.PeakDemand:
                    return "Peak Demand";
                case RegisterType.PeakVaDemand:
                    return "Peak VA Demand";
                case RegisterType.PeakTimeStamp:
                    return "Peak Timestamp";
                // Also the result for any value not listed, including integers cast to
                // RegisterType outside the declared members.
                default:
                    return "Unknown";
            }
        }

        public Dictionary<string, object> GetVendorSpecificProperties()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the object itself, typed as its base class. As a class reference this is no
        /// copy, so changes made through the result act on this instance.
        /// </summary>
        public ModbusView GetModbusView()
        {
            return this;
        }

        public void SetVendorSpecificProperties(Dictionary<string, object> values)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fills RegisterInformation from mode and the stored parameters. Each block is one
        /// KeyValuePair of a RegisterType and the list returned by
        /// CreateAddressSpaceModbusRegisters. Each call passes a first argument written in hex, a
        /// CLR value type, a count, the name prefix "MP" or "Pulse Input", a label and a unit, and
        /// some calls pass a trailing 10.
        /// </summary>
        protected override void Init(ModbusConfigMode mode)
        {
            // Flex and FlexExpanded share one body; the mode is tested again inside it only to
            // decide whether the per-element group is added.
            switch (mode)
            {
                // Flex falls through to the FlexExpanded label, which C# allows only because the
                // first label carries no statements.
                case ModbusConfigMode.Flex:
                case ModbusConfigMode.FlexExpanded:
                    {
                        // Passed as the count to every block except the pulse block. When it is
                        // zero or negative, all of those blocks are left out, because both guards
                        // that use it test for a value above zero.
                        int numVmans = this._ModbusParms.NumVirtualMeters;
                        // Passed only to the pulse block; zero or negative leaves that block out.
                        int numPulseInputs = this._ModbusParms.NumPulseInputs;
                        int numElements = this._ModbusParms.NumElements;

                        // A new list replaces any previous one on each call, so calling Init again
                        // rebuilds the map instead of appending to it. It is a list of pairs
                        // rather than a dictionary, so a RegisterType may repeat: the per-phase
                        // and per-element types each appear three times, once per phase or
                        // element. The list keeps the order of the AddRange calls. With both
                        // counts at zero the list stays empty.
                        this.RegisterInformation =
                               new List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>>();
                        // First group, twelve blocks. It has five energy blocks typed Int64, four
                        // power blocks (Watt, VAR and VA as Int32, PF as float) and three peak
                        // blocks (two float, one DateTime). In decimal the first arguments are
                        // 100, 300, 500, 700 and 900 for energy, 1100, 1200, 1300 and 1400 for
                        // power, and 4000, 4200 and 4400 for the peaks. PF and the two peak-demand
                        // blocks pass the extra 10.
                        if (numVmans > 0)
                        {
                            //Energy
                            this.RegisterInformation.AddRange(new[]{
                                //Energy
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourDelivered,
                                CreateAddressSpaceModbusRegisters(
                                0x64,
                                typeof(Int64),
                                numVmans,
                                "MP", "Wh Delivered", "Wh")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourReceived,
                                CreateAddressSpaceModbusRegisters(
                                0x12C,
                                typeof(Int64),
                                numVmans,
                                "MP", "WH Received", "Wh")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered,
                                CreateAddressSpaceModbusRegisters(
                                0x1F4,
                                typeof(Int64),
                                numVmans,
                                "MP", "VARh Delivered", "VARh")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourReceived,
                                CreateAddressSpaceModbusRegisters(
                                0x2BC,
                                typeof(Int64),
                                numVmans,
                                "MP", "VARh Received", "VARh")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAHour,
                                CreateAddressSpaceModbusRegisters(
                                0x384,
                                typeof(Int64),
                                numVmans,
                                "MP", "VAh", "VAh")
                                ),
                                //Power
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt,
                                CreateAddressSpaceModbusRegisters(
                                0x44C,
                                typeof(Int32),
                                numVmans,
                                "MP", "Watts", "Watts")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAR,
                                CreateAddressSpaceModbusRegisters(
                                0x4B0,
                                typeof(Int32),
                                numVmans,
                                "MP", "Reactive Power", "VAR")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VA,
                                CreateAddressSpaceModbusRegisters(
                                0x514,
                                typeof(Int32),
                                numVmans,
                                "MP", "Apparent Power", "VA")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PF,
                                CreateAddressSpaceModbusRegisters(
                                0x578,
                                typeof(float),
                                numVmans,
                                "MP", "Power Factor", "pf",10)
                                ),
                                //Demand
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakDemand,
                                CreateAddressSpaceModbusRegisters(
                                0xFA0,
                                typeof(float),
                                numVmans,
                                "MP", "Peak Demand", "Watts",10)
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakVaDemand,
                                CreateAddressSpaceModbusRegisters(
                                0x1068,
                                typeof(float),
                                numVmans,
                                "MP", "Peak VA Demand", "VA",10)
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PeakTimeStamp,
                                CreateAddressSpaceModbusRegisters(
                                0x1130,
                                typeof(DateTime),
                                numVmans,
                                "MP", "Peak Time Stamp", "")
                                ),
                            });
                        }
                        // Added between the first group and the per-phase group, so with both
                        // counts positive the pulse pair is the thirteenth entry. It depends only
                        // on numPulseInputs, so pulse inputs with no virtual meters yield a
                        // one-entry list.
                        if (numPulseInputs > 0)
                        {
                            // One Int64 block whose first argument is 1500 in decimal, with the
                            // prefix "Pulse Input" and an empty unit string.
                            this.RegisterInformation.AddRange(new[] {
                                //Comm Pulse
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Pulse,
                                CreateAddressSpaceModbusRegisters(
                                0x5DC,
                                typeof(Int64),
                                numPulseInputs,
                                "Pulse Input", "Pulses", string.Empty)
                                )
                            });
                        }
                        // Same test as the first group, so the measurement groups are either all
                        // present or all absent. The per-phase group of 21 blocks, phases A, B and
                        // C per type, is added whenever this holds: angle 1700, 1800, 1900 (float,
                        // extra 10), current 2100–2300 and volts 2400–2600 (float), VA 3300–3500,
                        // VAR 3000–3200 and watts 2700–2900 (Int32), PF 3600–3800 (float). The
                        // list order is not sorted by first argument, because VA comes before VAR
                        // and watts.
                        if (numVmans > 0)
                        {
                            // Only FlexExpanded, chosen when ExpandedFlex is set, adds the
                            // per-element group. It goes in before the per-phase group, so the
                            // list positions of the per-phase pairs shift by 21 between the two
                            // modes, from 14–34 to 35–55 when a pulse block is present.
                            if (mode == ModbusConfigMode.FlexExpanded)
                            {
                                // Twenty-one blocks, three per type for elements 1, 2 and 3,
                                // covering phase angle, watts, VAR, VA, current, PF and volts. The
                                // first arguments run from 5000 to 9000 in decimal in steps of
                                // 200, in list order. Angle, current, PF and volts are float and
                                // the others Int32; only the three angle blocks pass the extra 10.
                                this.RegisterInformation.AddRange(new[]{                                
                                    //Adv Power Element
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1388,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 1 Angle", "deg",10)
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1450,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 2 Angle", "deg",10)
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PhaseAngleByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1518,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 3 Angle", "deg",10)
                                    ),
                                    //Adv Power By Element
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x15E0,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 1 Watts", "W")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x16A8,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 2 Watts", "W")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1770,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 3 Watts", "W")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1838,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 1 VAR", "VAR")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1900,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 2 VAR", "VAR")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x19C8,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 3 VAR", "VAR")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1A90,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 1 VA", "VA")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1B58,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 2 VA", "VA")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1C20,
                                    typeof(Int32),
                                    numVmans,
                                    "MP", "Element 3 VA", "VA")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1CE8,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 1 Current", "Amps")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1DB0,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 2 Current", "Amps")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1E78,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 3 Current", "Amps")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x1F40,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 1 Pf", "Pf")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x2008,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 2 Pf", "Pf")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x20D0,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 3 Pf", "Pf")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x2198,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 1 Volts", "V")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x2260,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 2 Volts", "V")
                                    ),
                                    new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement,
                                    CreateAddressSpaceModbusRegisters(
                                    0x2328,
                                    typeof(float),
                                    numVmans,
                                    "MP", "Element 3 Volts", "V")
                                    )
                                });
                            }
                            //Advanced Power
                            this.RegisterInformation.AddRange(new[] {
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PhaseAngleByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x6A4,
                                typeof(float),
                                numVmans,
                                "MP", "Phase A Angle", "deg",10)
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PhaseAngleByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x708,
                                typeof(float),
                                numVmans,
                                "MP", "Phase B Angle", "deg",10)
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PhaseAngleByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x76C,
                                typeof(float),
                                numVmans,
                                "MP", "Phase C Angle", "deg",10)
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.CurrentByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x834,
                                typeof(float),
                                numVmans,
                                "MP", "Phase A Current", "Amps")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.CurrentByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x898,
                                typeof(float),
                                numVmans,
                                "MP", "Phase B Current", "Amps")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.CurrentByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x8FC,
                                typeof(float),
                                numVmans,
                                "MP", "Phase C Current", "Amps")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VoltageByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x960,
                                typeof(float),
                                numVmans,
                                "MP", "Phase A Volts", "V")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VoltageByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0x9C4,
                                typeof(float),
                                numVmans,
                                "MP", "Phase B Volts", "V")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VoltageByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xA28,
                                typeof(float),
                                numVmans,
                                "MP", "Phase C Volts", "V")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VAByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xCE4,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase A VA", "VA")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VAByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xD48,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase B VA", "VA")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VAByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xDAC,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase C VA", "VA")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VARByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xBB8,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase A VAR", "VAR")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VARByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xC1C,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase B VAR", "VAR")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.VARByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xC80,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase C VAR", "VAR")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.WattsByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xA8C,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase A Watts", "W")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.WattsByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xAF0,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase B Watts", "W")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.WattsByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xB54,
                                typeof(Int32),
                                numVmans,
                                "MP", "Phase C Watts", "W")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PFByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xE10,
                                typeof(float),
                                numVmans,
                                "MP", "Phase A Pf", "Pf")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PFByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xE74,
                                typeof(float),
                                numVmans,
                                "MP", "Phase B Pf", "Pf")
                                ),
                                new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(
                                    RegisterType.PFByPhase,
                                CreateAddressSpaceModbusRegisters(
                                0xED8,
                                typeof(float),
                                numVmans,
                                "MP", "Phase C Pf", "Pf")
                                )});
                        }
                        // RegisterInformation now holds 0, 1, 12, 13, 33, 34, 54 or 55 pairs,
                        // depending on the counts and the mode. For example, NumVirtualMeters 4,
                        // NumPulseInputs 2 and ExpandedFlex false give 12 + 1 + 21 = 34. The pair
                        // count does not grow with the meter count, which only goes into each
                        // block as its count argument.
                        break;
                    }
                // Any other mode throws before RegisterInformation is assigned, so a list built by
                // an earlier call stays in place.
                default:
                    // The message states that this device type accepts only the two Flex modes.
                    throw new ArgumentException("G5 devices do not use legacy configurations. They are Flex devices only.");                    
            }
        }
    }
}
