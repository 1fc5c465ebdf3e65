using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Timers;

namespace Modbus
{
    /// <summary>
    /// Base for the PH6x meters. Subclasses pick the meter count and CTs per meter and build their
    /// register map through Create6xFamilyRegisterSet.
    /// </summary>
    public abstract class PH6xFamily:ModbusView
    {
        //allows us to do a comparison on the model register to find out if the child register should be a float
        public readonly int[] MBREGFloatRecordType = { 0x28, 0x29, 0x2A, 0x17, 0x18, 0x19, 0x0F, 0x26 };

        //we let our subclasses handle how they will construct this, they all share this common one
        protected abstract override void Init(ModbusConfigMode mode);

        /// <summary>
        /// Ethernet devices always use port 502.
        /// </summary>
        public PH6xFamily(IPAddress ip) : base(ip, 502) { }

        public PH6xFamily(int slaveId, string portName, int baudRate, int databits, System.IO.Ports.Parity parity, System.IO.Ports.StopBits stopBits) : base(slaveId, portName, baudRate, databits, parity, stopBits)
        {

        }

        #region PH6x family shared code
        /// <summary>
        /// Create the shared register set that is shared by the PH6x family of meters
        /// and pass in the information that only they know
        /// </summary>
        /// <param name="numMeters">The number of meters as per the configuration</param>
        /// <param name="numCtsPerMeter">Number of CTs per meter, just call it phases</param>
        /// <returns>A list of key-value pairs performing the categorization to the registers</returns>
        protected List<KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>> Create6xFamilyRegisterSet(int numMeters, int numCtsPerMeter)
        {
            //construct the model and other registers lazy, because we need to first know what model
            //this is and we don't get that until we're done
            Func<KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>> 
                modelLazy = () =>
                {
                    // Keyed as RegisterType.Model, the key Init looks the list up by to bind the
                    // type handlers.
                    var model = new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(
                        RegisterType.Model,
                        new Utility.ThreadedBindingList<ModbusRegister>
                        {
                            new ModbusRegister(typeof(string)){
                                AddressSpace = new int[] { 2600, 2601, 2602, 2603, 2604, 2605, 2606, 2607 },
                                Name = "Model [2600-07]",
                                Category = "TR Data",
                                Radix = 0x10,
                            },
                            new ModbusRegister(typeof(short)){
                                AddressSpace = new int[] { 2611 },
                                Name = "Demand Reset [2611]",
                                Category = "TR Data",
                                Radix = 10,
                            },
                            new ModbusRegister(typeof(short)){
                                AddressSpace = new int[] { 2650 },
                                Name = "Firmware [2650]",
                                Category = "TR Data",
                                Radix = 10,
                            },
                            new ModbusRegister(typeof(DateTime)){
                                AddressSpace = new int[] { 2700, 2701 },
                                Name = "Timestamp [2700]",
                                Category = "TR Data",
                                Radix = 10,
                            },
                            new ModbusRegister(typeof(Int32)){
                                AddressSpace = new int[] { 2702, 2703 },
                                Name = "Type [2702]",
                                Category = "TR Data",
                                Radix = 10,
                            }

                        }
                    );
                    //At this point we also have to make a struct/record type
                    //for each meter, but we know what model we are, and we know what that struct looks
                    //like. A memory map register of sorts. Since there is no value to read from modbus, 
                    //we are going to fake this register to be just the address space (no actual value) and so that
                    //we can perform visualization methods on it later since it is a struct of values like a map register
                    int structCt = 1;
                    // Each meter point gets one record spanning two addresses; the extra i++ in
                    // the initializer makes the loop step by two. Example: with 8 meters the
                    // records run from 2704-2705 (MP 01) to 2718-2719 (MP 08); with 24 they reach
                    // 2751.
                    for (int i = 2704; i < 2704 + (numMeters * 2); i++)
                    {
                        // Copied before i is incremented, so the name shows the record's first
                        // address.
                        int firstAddress = i;
                        //there is no need to set a callback because we have no value to get, just address locations
                        model.Value.Add(new ModbusRegister(false)
                        {
                            AddressSpace = new int[] { i++, i },
                            Name = string.Format("MP {1:00}  [{0}]", firstAddress, structCt++),
                            Category = "TR Data",
                            Radix = 10
                        });
                    }
                    // Although written as a delegate, this runs once when the list below invokes
                    // it, so it is built eagerly and sits between Pulse and PeakDemand. Per-meter
                    // blocks below start 100 apart (0 to 400, then 600 to 900). Per-phase blocks
                    // are 300 apart from 1000 to 2200. Pulse sits at 2500 with a fixed two
                    // entries, and the demand blocks run from 2900 to 3200.
                    return model;
                }; //end def modelLazy
            //all of the we populate eagerly right off the bat since we have per-meter data that is aliased at compile time
            return new List<KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>>
            {
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourDelivered, ModbusView.CreateAddressSpaceModbusRegisters(0x00, typeof(Int32), numMeters, "MP", "Wh Delivered", "Wh", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourReceived, ModbusView.CreateAddressSpaceModbusRegisters(0x64, typeof(Int32), numMeters, "MP", "WH Received", "Wh", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered, ModbusView.CreateAddressSpaceModbusRegisters(0xC8, typeof(Int32), numMeters, "MP", "VARh Delivered", "VARh", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourReceived, ModbusView.CreateAddressSpaceModbusRegisters(0x12C, typeof(Int32), numMeters, "MP", "VARh Received", "VARh", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VAHour, ModbusView.CreateAddressSpaceModbusRegisters(0x190, typeof(Int32), numMeters, "MP", "VAh", "VAh", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.Watt, ModbusView.CreateAddressSpaceModbusRegisters(0x258, typeof(Int32), numMeters, "MP", "Watts", "Watts", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VAR, ModbusView.CreateAddressSpaceModbusRegisters(0x2BC, typeof(Int32), numMeters, "MP", "Reactive Power", "VAR", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VA, ModbusView.CreateAddressSpaceModbusRegisters(0x320, typeof(Int32), numMeters, "MP", "Apparent Power", "VA", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.PF, ModbusView.CreateAddressSpaceModbusRegisters(0x384, typeof(float), numMeters, "MP", "Power Factor", "pf", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByPhase, ModbusView.CreateAddressSpaceModbusRegisters(0x3E8, typeof(float), numMeters * numCtsPerMeter, "MP", "Current", "A", 10, null, numCtsPerMeter)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByPhase, ModbusView.CreateAddressSpaceModbusRegisters(0x514, typeof(float), numMeters * numCtsPerMeter, "MP", "Voltage", "V", 10, null, numCtsPerMeter)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByPhase, ModbusView.CreateAddressSpaceModbusRegisters(0x640, typeof(float), numMeters * numCtsPerMeter, "MP", "Watts", "W", 10, null, numCtsPerMeter)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VARByPhase, ModbusView.CreateAddressSpaceModbusRegisters(0x76C, typeof(float), numMeters * numCtsPerMeter, "MP", "Reactive Power", "VAR", 10, null, numCtsPerMeter)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.VAByPhase, ModbusView.CreateAddressSpaceModbusRegisters(0x898, typeof(float), numMeters * numCtsPerMeter, "MP", "Apparent Power", "VA", 10, null, numCtsPerMeter)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.Pulse, ModbusView.CreateAddressSpaceModbusRegisters(0x9C4, typeof(Int32), 2, "Pulse", "Pulse Input", "", 10)),
                //the lazy, evaluated model and struct sections
                modelLazy(),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.PeakDemand, ModbusView.CreateTimestampedModbusRegisters(0xB54, typeof(Int32), numMeters, "MP", "Peak Demand", "W", "Peak Demand Time", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.PresentDemand, ModbusView.CreateAddressSpaceModbusRegisters(0xBB8, typeof(Int32), numMeters, "MP", "Present Demand ", "W", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.PeakVaDemand, ModbusView.CreateTimestampedModbusRegisters(0xC1C, typeof(Int32), numMeters, "MP", "Peak VA Demand", "W", "Peak Demand Time", 10)),
                new KeyValuePair<RegisterType, Utility.ThreadedBindingList<ModbusRegister>>(RegisterType.PresentVaDemand, ModbusView.CreateAddressSpaceModbusRegisters(0xC80, typeof(Int32), numMeters, "MP", "Present VA Demand", "W", 10)),
            };
        }
        #endregion
    }

    /// <summary>
    /// Instantiatable class that represents a PH6x12-MB meter, reachable over Ethernet or RS-485 modbus
    /// </summary>
    public class PH6x12MBView : PH6xFamily, IModbusView
    {
        #region Constructors
        //overload it either for ethernet or serial modbus devices
        public PH6x12MBView(IPAddress ip, ModbusConfigMode mode) : base(ip)
        {
            this.Init(mode);

        }

        //setup the serial one, with the relevant information
        public PH6x12MBView(int slaveId, string portName, int baudRate, int databits, System.IO.Ports.Parity parity, System.IO.Ports.StopBits stopBits, ModbusConfigMode mode) 
            :base(slaveId, portName, baudRate, databits, parity, stopBits)
        {
            this.Init(mode);
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Runs from each constructor after the base constructor has finished. It fills
        /// RegisterInformation for the mode and then binds the type handlers.
        /// </summary>
        protected override void Init(ModbusConfigMode mode)
        {
            // Only the three meter counts are accepted; any other mode throws ArgumentException.
            switch (mode)
            {
                case ModbusConfigMode.EightMeters:
                    // Every supported mode gives 24 per-phase entries (8 x 3, 12 x 2, 24 x 1), so
                    // the per-phase lists always hold the same number of entries.
                    this.RegisterInformation = this.Create6xFamilyRegisterSet(8, 3);

                    break;
                case ModbusConfigMode.TwelveMeters:
                    //little different than above with meter type and lines
                    this.RegisterInformation = this.Create6xFamilyRegisterSet(12, 2);

                    break;
                case ModbusConfigMode.TwentyFourMeters:
                    //little different than above with meter type and lines
                    this.RegisterInformation = this.Create6xFamilyRegisterSet(24, 1);

                    break;
                default: //unsupported mode, meaning they tried to create a MB ctor with a mode that doesn't make sense
                    throw new ArgumentException("The config mode is not supported for this meter type");

            }

            //regardless of our mode we need to come back to the model register and bind a callback to it to adjust the misc
            //records that are generated per meter
            var modelRegs = this.RegisterInformation.FirstOrDefault(info => info.Key == RegisterType.Model).Value;
            //first tie it to the model to determine if the type is a float
            if (modelRegs != null)
            {
                // modelRegs is null when no pair has the Model key, because the default
                // KeyValuePair carries a null Value. The Type register at 2702 decides whether
                // per-meter records are float or int.
                var typeRegister = modelRegs.FirstOrDefault(tr => tr.AddressSpace[0] == 2702);

                if (typeRegister != null)
                {
                    //have to shave off those first model registers, because they don't matter
                    var structureRegs = modelRegs.Where(mr => mr.AddressSpace[0] >= 2704);

                    // Only records at 2704 and above get a handler; model, demand reset, firmware,
                    // timestamp and type keep their fixed types.
                    foreach (var r in structureRegs)
                    {
                        // The handler reads the Type register's value on each call, so the record
                        // type follows the latest read, not the value at construction. Values
                        // listed in MBREGFloatRecordType give float; anything else gives int.
                        r.TypeHandler = (() => this.MBREGFloatRecordType.Any(frc => typeRegister.Value == frc) ? typeof(float) : typeof(int));
                    }
                }


            }

        }

        /// <summary>
        /// Holds the list built by Init. Assigning a new list drops the type handlers bound there.
        /// </summary>
        public override List<KeyValuePair<RegisterType, Modbus.Utility.ThreadedBindingList<ModbusRegister>>> RegisterInformation
        {
            get;
            set;
        }

        /* Required per the interface; this object is already the modbus view, so return it */
        new public ModbusView GetModbusView()
        {
            // Hidden with new rather than overridden, so a call through a ModbusView reference
            // does not reach this method.
            return this;
        }

        #endregion
    }



}
