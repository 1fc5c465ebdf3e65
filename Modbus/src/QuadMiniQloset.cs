/*
 * Reads and writes a quad metering device over Modbus, reached either by network address and port
 * or by serial slave id, and maps its registers into the ModbusView base. Construction runs Init,
 * which builds the shared RegisterInfo table once, reconnects, reads the energy mode and wiring to
 * set Config, and then fills base.RegisterInformation with register blocks sized by Config.
 * GetVendorSpecificProperties reads four groups of setting and status registers into a labelled
 * dictionary and caches it. SetVendorSpecificProperties compares edits with that cache and writes
 * only the registers that differ, through WriteRegister. The public read and write methods run
 * their device exchanges between SerialPort.Lock and SerialPort.Release.
 */
using Modbus.Utility;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;

//MP = metering point
/*
1. 电能变量清零
	写4300寄存器 值： 0A0A
What's the system wiring: in Register 4041
	00: 3P4W-3EL, 01: 3P3W-2EL, 02: 3P3W-3EL,  03: 2P3W-2EL
  */
namespace Modbus
{
    /// <summary>
    /// One view per connected device; it talks to the device inside its constructor, so creating it
    /// needs a reachable device.
    /// </summary>
    public class QuadMiniQloset : ModbusView, IModbusView
    {
        /// <summary>
        /// Holds the parameters passed to either constructor; it is assigned before Init runs.
        /// </summary>
        private readonly ModbusView.ModbusConfigParms _ModbusParms;
        /// <summary>
        /// Indexed by the raw wiring code read from register 4041, so the order must stay 0 to 3 as
        /// the device numbers them; QuadConfigMap relies on the same order.
        /// </summary>
        public static readonly string[] MeterConfig = new string[] { "3P4W-3EL", "3P3W-2EL", "3P3W-3EL", "2P3W-2EL" };
        /// <summary>
        /// Indexed by the raw energy mode code; a code of 2 or more throws IndexOutOfRangeException
        /// in the readers.
        /// </summary>
        public static readonly string[] EnergyModes = new string[] { "Total Wave Energy", "Fundamental Wave Energy" };
        public static readonly string[] CtTypes = new string[] { "100 mA", "333 mV" };
        public static readonly string[] PulseOutputTypes = new string[] { "kWh", "kVarh", "kVah" };

		#region Register Information

		/// <summary>
		/// Static, so every instance shares one table; the first Init to run builds it, and later
		/// instances reuse it.
		/// </summary>
		public static List<RegisterInfo> RegisterInformation;

		/// <summary>
		/// Each entry gives display metadata (type, prefix, name, unit, radix, value handler, read
		/// behaviour) for one RegisterType; Init finds entries with First(), so a type missing here
		/// makes Init throw, and a duplicate type only ever yields its first entry.
		/// </summary>
		private void InitRegisterDefinitions()
		{
			// Energy counters use int with IntTo000 and instantaneous quantities use float with
			// FloatTo000; Init copies these settings into each address block it creates.
			RegisterInformation = new List<RegisterInfo>() {
				new RegisterInfo() { RegisterType = RegisterType.WattHourDelivered, DataType = typeof(int), Prefix = "MP", Name = "kWh Delivered", Unit = "kWh",	Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.WattHourReceived, DataType = typeof(int), Prefix = "MP", Name = "kWH Received", Unit = "kWh",	Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VARHourDelivered, DataType = typeof(int), Prefix = "MP", Name = "kVARh Delivered", Unit = "kVARh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VARHourReceived, DataType = typeof(int), Prefix = "MP", Name = "kVARh Received", Unit = "kVARh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAHour, DataType = typeof(int), Prefix = "MP", Name = "VAh", Unit = "kVAh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.Watt, DataType = typeof(float), Prefix = "MP", Name = "Watts", Unit = "kWatts", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAR, DataType = typeof(float), Prefix = "MP", Name = "Reactive Power", Unit = "kVAR", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VA, DataType = typeof(float), Prefix = "MP", Name = "Apparent Power", Unit = "kVA", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PF, DataType = typeof(float), Prefix = "MP", Name = "Power Factor", Unit = "pf", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.CurrentByPhase, DataType = typeof(float), Prefix = "MP", Name = "Current", Unit = "A", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VoltageByPhase, DataType = typeof(float), Prefix = "EL", Name = "Phase Voltage", Unit = "V", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.WattsByPhase, DataType = typeof(float), Prefix = "MP", Name = "Watts", Unit = "kW", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VARByPhase, DataType = typeof(float), Prefix = "MP", Name = "Reactive Power", Unit = "kVAR", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAByPhase, DataType = typeof(float), Prefix = "MP", Name = "Apparent Power", Unit = "kVA", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.Current, DataType = typeof(float), Prefix = "MP", Name = "Current", Unit = "A", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.Voltage, DataType = typeof(float), Prefix = "MP", Name = "Voltage", Unit = "V", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.CurrentByElement, DataType = typeof(float), Prefix = "EL", Name = "Current", Unit = "A", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VoltageByElement, DataType = typeof(float), Prefix = "EL", Name = "Voltage", Unit = "V", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.WattsByElement, DataType = typeof(float), Prefix = "EL", Name = "Watts", Unit = "kW", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VARByElement, DataType = typeof(float), Prefix = "EL", Name = "Reactive Power", Unit = "VAR", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAByElement, DataType = typeof(float), Prefix = "EL", Name = "Apparent Power", Unit = "VA", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.Pulse, DataType = typeof(float), Prefix = "EL", Name = "Pulse", Unit = "Pulses", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PeakDemand, DataType = typeof(float), Prefix = "EL", Name = "Peak Demand",	Unit = "kW", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PresentDemand, DataType = typeof(float), Prefix = "EL", Name = "Demand",	Unit = "kW", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PeakVaDemand, DataType = typeof(float), Prefix = "EL", Name = "Peak VA Demand",	Unit = "kVA", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PresentVaDemand, DataType = typeof(float), Prefix = "EL", Name = "VA Demand",	Unit = "kVA", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PeakTimeStamp, DataType = typeof(uint), Prefix = "EL", Name = "Time", Unit = "Time", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PhaseAngleByPhase, DataType = typeof(float), Prefix = "EL", Name = "Phase Angle",	Unit = "degrees", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PhaseAngleByElement, DataType = typeof(float), Prefix = "EL", Name = "Power Angle",	Unit = "degrees", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PFByPhase, DataType = typeof(float), Prefix = "EL", Name = "Power Factor",	Unit = "pf", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.PFByElement, DataType = typeof(float), Prefix = "EL", Name = "Power Factor",	Unit = "pf", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAHourDelivered, DataType = typeof(int), Prefix = "MP", Name = "Delivered Vah", Unit = "kVAh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.VAHourReceived, DataType = typeof(int), Prefix = "MP", Name = "Received Vah", Unit = "kVAh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.Frequency, DataType = typeof(float), Prefix = "MP", Name = "Frequency", Unit = "Hz", Radix = 10, ValueHandler = RegisterInfo.FloatTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.WattHourByElementDelivered, DataType = typeof(int), Prefix = "EL", Name = "Delivered kWh", Unit = "kWh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug},
				new RegisterInfo() { RegisterType = RegisterType.WattHourByElementReceived, DataType = typeof(int), Prefix = "EL", Name = "Received kWh", Unit = "kWh", Radix = 10, ValueHandler = RegisterInfo.IntTo000, ReadBehaviour = RegisterReadBehaviour.BlueJayStupidDataByteOrderBug}
			};
		}
		#endregion

		/// <summary>
		/// Network variant; Init runs right after the base connection setup, so an unreachable
		/// device or an unsupported wiring surfaces as a constructor exception.
		/// </summary>
		public QuadMiniQloset(IPAddress ip, ushort port, ModbusView.ModbusConfigParms parms) : base(ip, port)
		{
            _ModbusParms = parms;
            Init(ModbusConfigMode.Quad);
        }

        /// <summary>
        /// Serial variant; slaveId becomes the unit address used in every SendFc3/SendFc6 call
        /// below.
        /// </summary>
        public QuadMiniQloset(int slaveId, string portName, int baudRate, int databits, Parity parity, StopBits stopBits, ModbusView.ModbusConfigParms parms) : base(slaveId, portName, baudRate, databits, parity, stopBits)
		{
            _ModbusParms = parms;
            Init(ModbusConfigMode.Quad); 
        }

        /// <summary>
        /// Wait time in milliseconds handed to every single-register write in WriteRegister.
        /// </summary>
        public const int QuadWaitTimeMs = 2000;
        /// <summary>
        /// Same order as MeterConfig, so one wiring code indexes both: code 1 gives "3P3W-2EL" and
        /// QuadConfig.C3P3W2CT, code 3 gives "2P3W-2EL" and C2P3W2CT.
        /// </summary>
        public readonly QuadConfig[] QuadConfigMap = { QuadConfig.C3P4W, QuadConfig.C3P3W2CT, QuadConfig.C3P3W3CT, QuadConfig.C2P3W2CT };

        /// <summary>
        /// Looks the name up in the static table; First() throws if the type has no entry, and the
        /// table is null until some instance has run Init.
        /// </summary>
        public override string GetRegisterName(RegisterType register)
        {
            return RegisterInformation.Where(r => r.RegisterType == register).First().Name;
        }

        public ModbusView GetModbusView()
        {
            return this;
        }

        /// <summary>
        /// Set from the wiring register by GetF17SlaveString and read by Init to choose block
        /// sizes; a failed read leaves the previous value in place.
        /// </summary>
        public QuadConfig Config { get; set; }
        /// <summary>
        /// Snapshot of the last successful GetVendorSpecificProperties result;
        /// SetVendorSpecificProperties treats it as the device's current state.
        /// </summary>
        private Dictionary<string, object> _MeterProperties;

        /// <summary>
        /// Reads two registers from 4040: the energy mode at byte offset 0 (register 4040) and the
        /// wiring code at byte offset 2 (register 4041). It returns "mode - Meter Config: wiring"
        /// and updates Config as a side effect. If Rb is null it returns String.Empty without
        /// taking the lock.
        /// </summary>
        public override string GetF17SlaveString()
        {
            if (Rb != null)
            {
                try
                {
                    // Taken inside the try so the finally releases it on the early return and on
                    // the swallowed exception.
                    SerialPort.Lock();
                    ushort regCount = 2;
                    byte[] result = new byte[regCount * 2];
                    ModbusRegister regIn = new ModbusRegister(typeof(short));

                    // The out parameter replaces the array allocated above with the device reply.
                    Rb.SendFc3((byte)SlaveId, 4040, regCount, out result);
                    // An empty reply leaves Config unchanged; the finally block still releases the
                    // port.
                    if (result.Length == 0) return String.Empty;

                    int i = 0;
                    // The reader is called once per register at byte offsets 0 and 2, with regIn
                    // reused for each one.
                    UpdateRegisterFromByteArrayOffset(result, i, regIn);
                    string energyMode = EnergyModes[(short)regIn.Value];
                    i += 2;
                    UpdateRegisterFromByteArrayOffset(result, i, regIn); //Meter Configuration
                    // A wiring code outside 0 to 3 throws here, before Config is set, and the
                    // catch below turns that into an empty string.
                    string meterConfig = MeterConfig[(short)regIn.Value];

                    // Example: the wiring code is 2, so the returned text ends in "3P3W-3EL" and
                    // Config becomes C3P3W3CT, which Init then sizes at 16 values per block.
                    Config = QuadConfigMap[(short)regIn.Value];
                    return energyMode + " - Meter Config: " + meterConfig;
                }
                catch (Exception)
                {
                    //ignore any exceptions so F17 gets a response one way or the other.
                }
                finally
                {
                    SerialPort.Release();
                }
            }
            return String.Empty;
        }


        #region QuadMiniQloset Implemented Virtual Methods

        /// <summary>
        /// Returns a dictionary of labelled settings and statuses read from four register groups,
        /// or null if any read or decode throws, in which case the snapshot keeps its previous
        /// value. When Rb is null no device is read, and an empty dictionary is both cached and
        /// returned.
        /// </summary>
        public override Dictionary<string, object> GetVendorSpecificProperties()
        {
            try
            {
                // The lock covers all four reads, so no other locked exchange can run between
                // them.
                SerialPort.Lock();
                ushort regCount = 5;
                Dictionary<string, object> result = new Dictionary<string, object>();
                ModbusRegister regIn = new ModbusRegister(typeof(short));

                if (Rb != null)
                {
                    try
                    {
                        // Unlike GetF17SlaveString, this method reconnects before reading.
                        Reconnect();
                        byte[] res;

                        //Read first info
                        Rb.SendFc3((byte)SlaveId, 4040, regCount, out res);
                        int i = 0;
                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        string energyMode = EnergyModes[(short)regIn.Value];
                        result.Add("Energy Mode", energyMode);
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        string systemWiring = MeterConfig[(short)regIn.Value];
                        result.Add("System Wiring", systemWiring);
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        // Voltage range and PT ratio are stored as raw shorts; only the coded
                        // fields are turned into labels.
                        short voltageRange = (short)regIn.Value;
                        result.Add("Voltage Range", voltageRange);
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        // CtTypes has two labels, so a code of 2 or more throws, and the method
                        // returns null.
                        string ctType = CtTypes[(short)regIn.Value];
                        result.Add("CT Type", ctType);
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short ptRatio = (short)regIn.Value;
                        result.Add("PT Ratio", ptRatio);

                        //Read second info
                        regCount = 3;
                        // The second group is registers 4027 to 4029: pulse constant, pulse output
                        // type and the virtual pulse metering point. SetVendorSpecificProperties
                        // writes back to the same three addresses.
                        Rb.SendFc3((byte)SlaveId, 4027, regCount, out res);
                        i = 0;
                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        result.Add("Pulse constant", (short)regIn.Value);
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        string pusleOuput = PulseOutputTypes[(short)regIn.Value];
                        result.Add("Pulse output signal type", pusleOuput);
                        i += 2;


                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        result.Add("MCU virtual pulse metering point", (short)regIn.Value);
                        

                        //Read third info
                        regCount = 14;
                        i = 0;
                        // The third group starts at 4120 with 14 registers. The code decodes
                        // registers 4120 to 4123, skips 4124, then decodes 4125 to 4130; the last
                        // three registers of the reply are not read.
                        Rb.SendFc3((byte)SlaveId, 4120, regCount, out res);

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        // Battery and memory treat 0 as "Normal" and any other value as
                        // "Abnormal"; the lock flag treats 0 as "Locked".
                        result.Add("Battery Status", (short)regIn.Value == 0 ? "Normal" : "Abnormal");
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        result.Add("Lock Status", (short)regIn.Value == 0 ? "Locked" : "Unlocked");
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        result.Add("Memory Status", (short)regIn.Value == 0 ? "Normal" : "Abnormal");
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        result.Add("Record Interval", ((short)regIn.Value).ToString());
                        // Steps 4 bytes, which skips register 4124 so that the next read lands on
                        // the year at 4125.
                        i += 4;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short year = (short)regIn.Value;
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short month = (short)regIn.Value;
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short day = (short)regIn.Value;
                        i += 2;


                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        // The version register packs two bytes: the high byte is the major part
                        // and the low byte the minor part. Example: 0x0203 gives major 2 and minor
                        // 3, shown as "2.03" because {1:00} pads to two digits.
                        int versionMajor = (ushort)regIn.Value >> 8;
                        byte versionMinor = (byte)regIn.Value;
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short seriesN = (short)regIn.Value;
                        i += 2;

                        UpdateRegisterFromByteArrayOffset(res, i, regIn);
                        short seriesL = (short)regIn.Value;

                        // The version text is followed by the year, month and day from registers
                        // 4125 to 4127, joined with slashes.
                        result.Add("Software Version", String.Format("{0}.{1:00} {2}/{3}/{4}", versionMajor, versionMinor, year, month, day));

                        // Series uses the same two-digit padding, so 1 and 5 read as "1.05".
                        result.Add("Series", String.Format("{0}.{1:00}", seriesN, seriesL));


                        //Read fourth info
                        regCount = 24;
                        // Counter for the MP01 to MP24 keys; the :00 format keeps them two digits
                        // wide, which is the prefix SetVendorSpecificProperties searches for.
                        int mp = 1;
                        ModbusRegister mpIn = new ModbusRegister(typeof(short));
                        // Asks for 48 registers from 4045, but the loop below decodes only the
                        // first 24 of them, registers 4045 to 4068.
                        Rb.SendFc3((byte)SlaveId, 4045, (ushort)(regCount * 2), out res);


                        // The step of 2 is in bytes, so i = 0, 2, ..., 46 covers 24
                        // single-register values.
                        for (i = 0; i < regCount * 2; i += 2)
                        {
                            UpdateRegisterFromByteArrayOffset(res, i, mpIn);
                            // Dictionary.Add throws on a duplicate key. Each key here is distinct,
                            // but a name clash with an earlier label would end in the null return.
                            result.Add($"MP{mp++:00}", (short)mpIn.Value);
                        }

                    }
                    catch (Exception)
                    {
                        // The whole read is all or nothing: any partial result is dropped, and the
                        // early return skips the snapshot update.
                        return null;
                    }
                }
                // Reached only after every read succeeded, or when Rb is null. The cached value
                // comes from FatCopy.CloneDictionary, not from the dictionary returned to the
                // caller.
                _MeterProperties = FatCopy<string, object>.CloneDictionary(result);
                return result;
            }
            finally
            {
                SerialPort.Release();
            }
        }

        /// <summary>
        /// Writes 2570 (0x0A0A, the same value the header note gives for clearing at 4300) to
        /// register 4301. It returns quietly when Rb is null, and a failed write throws after the
        /// lock is released.
        /// </summary>
        public override void ResetDemand()
        {
            if (Rb == null) return;
            try
            {
                SerialPort.Lock();
                WriteRegister(4301, 2570);
            }
            finally
            {
                SerialPort.Release();
            }
        }

        /// <summary>
        /// Writes 0x0A0A to register 4300, the energy clear described in the header note; the Rb
        /// null check happens before the lock is taken.
        /// </summary>
        public override void ResetDials()
        {
            if (Rb == null) return;
            try
            {
                SerialPort.Lock();
                WriteRegister(4300, 2570);
            }
            finally
            {
                SerialPort.Release();
            }
        }

		/// <summary>
		/// Writes settings back to the device. With a cached snapshot, only changed fields and
		/// metering points are written, and the snapshot then holds the written values. Without one,
		/// the five general settings are written unconditionally. A failed write or a missing key
		/// throws, leaving any earlier writes already applied.
		/// </summary>
		public override void SetVendorSpecificProperties(Dictionary<string, object> values)
		{
			try
			{
				// The lock is taken before the Rb check, and the finally below releases it on that
				// early return as well.
				SerialPort.Lock();
				if (Rb == null) return;

				// The five incoming settings are parsed before any write, so a missing key throws
				// KeyNotFoundException before the device is touched.
				short vpmp = Var.Parse<short>(values["MCU virtual pulse metering point"].ToString(), short.TryParse, -1);
				short ptRatio = Var.Parse<short>(values["PT Ratio"], short.TryParse);
				// Array.IndexOf maps the label back to its code by position, for example
				// "3P3W-2EL" to 1, which is the number register 4041 holds; a label not in the
				// array gives -1.
				short systemWiring = (short)Array.IndexOf(MeterConfig, values["System Wiring"].ToString());
				short pulseConstant = Var.Parse<short>(values["Pulse constant"].ToString(), short.TryParse, 1000);
				short pulseOutput = (short)Array.IndexOf(PulseOutputTypes, values["Pulse output signal type"].ToString());

				// The "current" locals hold the values last read from the device, not the edited
				// ones.
				if (_MeterProperties != null)
				{

					// Parsed the same way as the incoming values, so equal labels or numbers
					// compare equal below and are not rewritten.
					short currentPtRatio = Var.Parse<short>(_MeterProperties["PT Ratio"], short.TryParse);
					short currentVpmp = Var.Parse<short>(_MeterProperties["MCU virtual pulse metering point"].ToString(), short.TryParse, -1);
					short currentSystemWiring = (short)Array.IndexOf(MeterConfig, _MeterProperties["System Wiring"].ToString());
                    short currentPulseConstant = Var.Parse<short>(_MeterProperties["Pulse constant"].ToString(), short.TryParse, 1000);
					int pulseOuputCurrenValue = Array.IndexOf(PulseOutputTypes, _MeterProperties["Pulse output signal type"].ToString());

					// Each setting is written to the register it was read from in
					// GetVendorSpecificProperties: PT ratio 4044, virtual pulse MP 4029, wiring
					// 4041, pulse constant 4027, pulse output 4028.
					if (ptRatio != currentPtRatio)
					{
						WriteRegister(4044, ptRatio);
					}

					if (vpmp != currentVpmp)
					{
						WriteRegister(4029, vpmp);
					}

					if (systemWiring != currentSystemWiring)
					{
						WriteRegister(4041, systemWiring);
					}

					if (pulseConstant != currentPulseConstant)
					{
						WriteRegister(4027, pulseConstant);
					}

					if (pulseOuputCurrenValue != pulseOutput)
					{
						WriteRegister(4028, pulseOutput);
					}

					// The metering point registers are consecutive, so MPnn goes to 4045 + nn - 1:
					// MP01 to 4045, MP24 to 4068.
					int currentAddr = 4045;

					for (int i = 0; i < 24; i++)
					{
						// Keys are matched by prefix. A missing MPnn key in either map makes
						// First() throw, which ends the write loop.
						short expectedValue = Var.Parse<short>(values[values.Keys.First(k => k.StartsWith($"MP{i + 1:00}"))], short.TryParse);
						short currentValue = Var.Parse<short>(_MeterProperties[_MeterProperties.Keys.First(k => k.StartsWith($"MP{i + 1:00}"))], short.TryParse);
						
						if (expectedValue != currentValue)
						{
							// Only a changed metering point is written; if a write throws, the
							// earlier writes stay on the device, and the snapshot update below is
							// skipped.
							WriteRegister((ushort)currentAddr, expectedValue);
						}
						// Advances even when nothing is written, so the address stays tied to the
						// loop index.
						currentAddr++;
					}

					// The device now holds these values, so the next save compares with them.
					foreach (var value in values)
					{
						_MeterProperties[value.Key] = value.Value;
					}
				}
				else
				{
					// Without a snapshot there is nothing to compare with, so this branch
					// reconnects and writes the five settings; metering point values are not
					// written on this path.
					Reconnect();
					WriteRegister(4029, vpmp);
					WriteRegister(4044, ptRatio);
					WriteRegister(4041, systemWiring);
					WriteRegister(4027, pulseConstant);
					WriteRegister(4028, pulseOutput);
				}
			}
			finally
			{
				SerialPort.Release();
			}
		}

		/// <summary>
		/// Writes one holding register; a write that fails throws, so no caller takes it for done.
		/// </summary>
		private void WriteRegister(ushort address, short value)
		{
			// SendFc6 writes one holding register and reports success as a bool; QuadWaitTimeMs
			// bounds the wait for each write.
			if (!Rb.SendFc6((byte)SlaveId, address, value, QuadWaitTimeMs))
			{
				// Carries Rb.ModbusStatus so the caller sees the status of the failed exchange.
				throw new ModbusConnectionException(Rb.ModbusStatus);
			}
		}

		#endregion

		#region QuadMiniQloset Private Methods
		/// <summary>
		/// Sealed so the constructors' call to Init always runs this version. It rebuilds the base
		/// register map from the device's current wiring, and throws for any mode other than Quad
		/// or for a Config outside the four supported values.
		/// </summary>
		protected sealed override void Init(ModbusConfigMode mode)
        {
            if (mode != ModbusConfigMode.Quad)
            {
                throw new ArgumentException("This view only supports Quad devices.");
            }

			// Only the first instance builds the static table; later instances reuse it.
			if (RegisterInformation == null)
				InitRegisterDefinitions();

            // Init connects here directly, outside the port lock, before its first read.
            Reconnect();

            // This sets Config. If the read fails, Config keeps its prior value, which the switch
            // below must still accept.
            GetF17SlaveString(); //Performs first reading.

            // Replaces any earlier map, so calling Init again discards the blocks it built before.
            base.RegisterInformation = new List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>>();

            // The number of metering point values per MP block: 16 for the three-element wirings
            // and 24 for the two-CT wirings.
            int regCount = 0;
            // The element blocks always use 48 values, whatever the wiring.
            int regCountV = 48;
            switch (Config)
            {
                case QuadConfig.C3P4W:
                case QuadConfig.C3P3W3CT:
                    regCount = 16;
                    break;
                case QuadConfig.C3P3W2CT:
                case QuadConfig.C2P3W2CT:
                    regCount = 24;
                    break;
                // A Config outside the four mapped values reaches this case, so construction fails
                // with NotImplementedException.
                default:
                    throw new NotImplementedException("Unsupported Quad configuration");
            }

			// Each block starts at a fixed device address and borrows type, prefix, name, unit,
			// radix, read behaviour and value handler from the static table.
			RegisterInfo def = RegisterInformation.Where(r => r.RegisterType == RegisterType.WattHourDelivered).First();
			// The MP energy blocks start 48 registers apart (1584, 1632, ... 1920), which gives
			// room for 24 two-register values per block.
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1584, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.WattHourReceived).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourReceived, CreateAddressSpaceOfPaddedCustomValues(1632, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
            def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VARHourDelivered).First();
            // The base map is a list of pairs, so VARHourDelivered appears four times here, as the
            // Q1 to Q4 blocks at 1680, 1728, 1776 and 1824. Only their start address and display
            // name differ.
            base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1680, regCount, def.DataType, "MP", "Q1 Reactive Energy", def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1728, regCount, def.DataType, "MP", "Q2 Reactive Energy", def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1776, regCount, def.DataType, "MP", "Q3 Reactive Energy", def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1824, regCount, def.DataType, "MP", "Q4 Reactive Energy", def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.Watt).First();
			// The instantaneous MP blocks use the same 48-register spacing: watts at 1344, VAR at
			// 1392, PF at 1488, frequency at 1536.
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Watt, CreateAddressSpaceOfPaddedCustomValues(1344, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VoltageByElement).First();
			// The element blocks start 96 registers apart (0, 96, 192, ... 672), matching 48
			// two-register values each.
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VoltageByElement, CreateAddressSpaceOfPaddedCustomValues(0, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VAR).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAR, CreateAddressSpaceOfPaddedCustomValues(1392, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.PF).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PF, CreateAddressSpaceOfPaddedCustomValues(1488, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VAHourDelivered).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAHourDelivered, CreateAddressSpaceOfPaddedCustomValues(1872, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VAHourReceived).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAHourReceived, CreateAddressSpaceOfPaddedCustomValues(1920, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.Frequency).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.Frequency, CreateAddressSpaceOfPaddedCustomValues(1536, regCount, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.CurrentByElement).First();
			// The element blocks after voltage keep the 96-register step through 672, where
			// received kWh by element is the last block added.
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.CurrentByElement, CreateAddressSpaceOfPaddedCustomValues(96, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.WattsByElement).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattsByElement, CreateAddressSpaceOfPaddedCustomValues(192, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VARByElement).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VARByElement, CreateAddressSpaceOfPaddedCustomValues(288, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.VAByElement).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.VAByElement, CreateAddressSpaceOfPaddedCustomValues(384, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.PFByElement).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.PFByElement, CreateAddressSpaceOfPaddedCustomValues(480, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.WattHourByElementDelivered).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourByElementDelivered, CreateAddressSpaceOfPaddedCustomValues(576, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
			def = RegisterInformation.Where(r => r.RegisterType == RegisterType.WattHourByElementReceived).First();
			base.RegisterInformation.Add(new KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>(RegisterType.WattHourByElementReceived, CreateAddressSpaceOfPaddedCustomValues(672, regCountV, def.DataType, def.Prefix, def.Name, def.Unit, def.Radix, def.ReadBehaviour, def.ValueHandler)));
		}
        #endregion
    }
}
