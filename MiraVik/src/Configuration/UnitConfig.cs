/*
 * Holds the unit's configuration as properties that Newtonsoft.Json maps straight to JSON keys,
 * with nullable types for keys a unit may lack. Two static tables turn this data into feature
 * tests: a firmware feature counts as supported when its key is present, and a Linux feature when
 * the services version is high enough. CreateNew starts from an embedded default JSON, and the two
 * validation methods refill the shared ValidationErrors list. The metrology helpers look up each
 * element's chip through Modules to check the sealing rules, and changes inside the two
 * ReportFlags objects are forwarded to this object's PropertyChanged under the flag's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using MiraVik.Utility;
using Newtonsoft.Json;

namespace MiraVik.Configuration
{
    /// <summary>
    /// The unit's whole configuration, read from and written to the unit's system_state.json with Newtonsoft.Json.
    /// Property names are the JSON keys; every setter raises PropertyChanged so WinForms bindings follow.
    /// Keys that are null are left out of the JSON, so a key the unit did not send is not sent back.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UnitConfig : NotifyBase, INotifyPropertyChanged
    {
        #region nested types and feature tables

        /// <summary>
        /// Each member keys an entry in SupportedFeatures; a member without an entry makes
        /// IsSupportedFeature throw KeyNotFoundException.
        /// </summary>
        public enum ConfigurableOption
        {
            PhaseCompensation,
            NTP_Client,
            MODBUS_TCP_ENABLED,
            MODBUS_RTU_ENABLED,
            BACNET_SUPPORTED,
            BACNET_ENABLED,
            BASEBOARD_SPI_LINK
        }

        /// <summary>
        /// Each member keys an entry in LinuxSupportedFeatures, whose tests take the services
        /// version string rather than the configuration.
        /// </summary>
        public enum LinuxFeature
        {
            Wifi,
            Syslog,
            DownloadBin,
            ConfigLoginChecks
        }

        /// <summary>
        /// The transfer method of a report (Report.Method).
        /// </summary>
        public enum ReportMethod
        {
            /// <summary>
            /// None is the zero value, so it is what any unassigned ReportMethod field or variable
            /// holds.
            /// </summary>
            None,
            FTP,
            FTPE,
            FTPS,
            SFTP,
            GEO
        }

        /// <summary>
        /// A unit writes the keys of the features its firmware has into its configuration, so a feature is
        /// supported when its key is present. The baseboard SPI link (expanded flex Modbus registers) is missing
        /// only on the first firmware (build 1.1.1, firmware 1100).
        /// </summary>
        public static Dictionary<ConfigurableOption, Func<UnitConfig, bool>> SupportedFeatures { get; } =
            new Dictionary<ConfigurableOption, Func<UnitConfig, bool>>
            {
                [ConfigurableOption.PhaseCompensation] = config => config.Phase_Comp != null,
                [ConfigurableOption.NTP_Client] = config => config.Ntp_Server != null,
                [ConfigurableOption.MODBUS_TCP_ENABLED] = config => config.Modbus_Tcp_Enabled != null,
                [ConfigurableOption.MODBUS_RTU_ENABLED] = config => config.Modbus_Rtu_Enabled != null,
                [ConfigurableOption.BACNET_SUPPORTED] = config => config.BACnet_Device != null,
                [ConfigurableOption.BACNET_ENABLED] = config => config.BACnet_Enabled != null,
                [ConfigurableOption.BASEBOARD_SPI_LINK] = config => !(config.Build == "1.1.1" && config.Firmware == "1100")
            };

        /// <summary>
        /// Features of the unit's Linux services, by the lowest services version that has them. An empty version
        /// (no unit connected) counts as the newest, as VersionCheck.CompareVersionStrings ranks it.
        /// </summary>
        public static Dictionary<LinuxFeature, Func<string, bool>> LinuxSupportedFeatures { get; } =
            new Dictionary<LinuxFeature, Func<string, bool>>
            {
                [LinuxFeature.Wifi] = version => VersionCheck.CompareVersionStrings(version, "1.1.7.2") >= 0,
                [LinuxFeature.Syslog] = version => VersionCheck.CompareVersionStrings(version, "0.1.0.44") >= 0,
                [LinuxFeature.DownloadBin] = version => VersionCheck.CompareVersionStrings(version, "1.1.6.6") >= 0,
                [LinuxFeature.ConfigLoginChecks] = version => VersionCheck.CompareVersionStrings(version, "1.1.7.2") >= 0
            };

        /// <summary>
        /// Runs the option's test on this configuration. For the key-based tests only null counts
        /// as absent, so Modbus_Tcp_Enabled = false still reports MODBUS_TCP_ENABLED as supported.
        /// </summary>
        public bool IsSupportedFeature(ConfigurableOption option) => SupportedFeatures[option](this);

        #endregion

        #region creation

        private const string DefaultConfigurationResource = "MiraVik.Configuration.DefaultConfiguration.json";

        /// <summary>
        /// Guid.ToString() gives the 36-character hyphenated form, and each call makes a new one.
        /// </summary>
        public static string GetNewGuid() => Guid.NewGuid().ToString();

        /// <summary>
        /// A new configuration from the default configuration shipped in this library; null when that JSON is bad.
        /// </summary>
        public static UnitConfig CreateNew()
        {
            // If the resource name matches no embedded resource, GetManifestResourceStream returns
            // null and the StreamReader constructor throws ArgumentNullException, outside the try
            // below.
            using (var reader = new StreamReader(typeof(UnitConfig).Assembly.GetManifestResourceStream(DefaultConfigurationResource)))
            {
                try
                {
                    // Only JsonException is caught; any other failure reaches the caller.
                    return JsonConvert.DeserializeObject<UnitConfig>(reader.ReadToEnd());
                }
                catch (JsonException)
                {
                    return null;
                }
            }
        }

        #endregion

        #region validation

        /// <summary>
        /// Kept out of the JSON. ValidateConfig and ValidateCircuits both clear and refill this
        /// same list.
        /// </summary>
        [JsonIgnore]
        public List<ValidationError> ValidationErrors { get; } = new List<ValidationError>();

        /// <summary>
        /// Built on each read from the current list, so it reflects the most recent validation run.
        /// </summary>
        [JsonIgnore]
        public string ValidationErrorsString => ValidationResults.GetErrorString("The configuration has errors", ValidationErrors);

        /// <summary>
        /// Checks the whole configuration: a serial number and the circuits (ValidateCircuits).
        /// </summary>
        public bool ValidateConfig()
        {
            // Cleared first so earlier results never linger. Because ValidateCircuits clears the
            // same list, running it after this method drops any serial-number error found here.
            ValidationErrors.Clear();
            // Both null and an empty string count as a missing serial number.
            if (string.IsNullOrEmpty(UnitSerial))
                AddError("The configuration does not specify a serial number.");
            AddCircuitErrors();
            // True only when neither the serial check nor the circuit checks added an error.
            return !ValidationErrors.Any();
        }

        /// <summary>
        /// Each circuit of a module carries at most one element, and at most one pulse counter.
        /// </summary>
        public bool ValidateCircuits()
        {
            // Uses the same list as ValidateConfig but runs only the circuit checks, so a missing
            // serial number is not reported here.
            ValidationErrors.Clear();
            AddCircuitErrors();
            return !ValidationErrors.Any();
        }

        private void AddCircuitErrors()
        {
            // Flattens every meter's elements into owner, module and circuit; a null VirtualMeters
            // counts as no meters. Grouping on the anonymous type compares Module and Circuit by
            // value.
            var elements = (VirtualMeters ?? new List<Meter>())
                .SelectMany(meter => meter.Element.Select(el => new { Owner = meter.Name, el.Module, el.Circuit }));
            // Example: meters "A" and "B", each with an element on Module 0, Circuit 3, form one
            // group of two and give "Module 01 circuit 04 is used by more than one element (A,
            // B)." The +1 shows zero-based numbers as one-based, and :00 pads them to two digits.
            // Two elements of one meter on the same circuit are also caught, with that meter's
            // name listed twice.
            foreach (var shared in elements.GroupBy(el => new { el.Module, el.Circuit }).Where(g => g.Count() > 1))
                AddError($"Module {shared.Key.Module + 1:00} circuit {shared.Key.Circuit + 1:00} is used by more than one " +
                         $"element ({string.Join(", ", shared.Select(el => el.Owner))}).");

            // Pulse counters are only checked against each other, so an element and a pulse
            // counter on the same module and circuit raise no error.
            var pulseCounters = (PulseCounters ?? new List<PulseCounter>())
                .Select(pc => new { Owner = pc.Pulse_Name, Module = pc.Pulse_Module, Circuit = pc.Pulse_Circuit });
            foreach (var shared in pulseCounters.GroupBy(pc => new { pc.Module, pc.Circuit }).Where(g => g.Count() > 1))
                AddError($"Module {shared.Key.Module + 1:00} circuit {shared.Key.Circuit + 1:00} is used by more than one " +
                         $"pulse counter ({string.Join(", ", shared.Select(pc => pc.Owner))}).");
        }

        /// <summary>
        /// Each message becomes its own ValidationError with only Message set.
        /// </summary>
        private void AddError(string message) => ValidationErrors.Add(new ValidationError { Message = message });

        #endregion

        #region metrology helpers

        /// <summary>
        /// The chip of the element's module that measures its circuit; -1 when no module has the element's ID.
        /// </summary>
        public int GetElementChip(AnElement el) =>
            Modules?.FirstOrDefault(m => m.ID == el.Module)?.GetChipForCircuit(el.Circuit ?? 0) ?? -1;

        /// <summary>
        /// Sealing rules: every 3P and 2P meter point sits on one chip of one module (as
        /// MetrologyChangeManager places them with ConfigRestriction.NoFlex3P2P). 1P meter points may go anywhere.
        /// </summary>
        [JsonIgnore]
        public bool IsValidNoFlex3P2PConfig => !InvalidNoFlex3P2PMeterPoints.Any();

        /// <summary>
        /// The names of the meter points that break the sealing rules, one a line.
        /// </summary>
        public string GetInvalid3P2PMeterPoints() => string.Join(Environment.NewLine, InvalidNoFlex3P2PMeterPoints.Select(m => m.Name));

        /// <summary>
        /// A meter with two or more elements is listed when its elements give more than one
        /// distinct (module, chip) pair. For example, elements on module 0 chip 1 and module 0 chip
        /// 2 give two pairs. An element whose module ID matches no module gets chip -1 and is
        /// compared with that value like any other. Single-element meters are never listed.
        /// </summary>
        private IEnumerable<Meter> InvalidNoFlex3P2PMeterPoints =>
            (VirtualMeters ?? new List<Meter>()).Where(m => m.Element.Count > 1 &&
                m.Element.Select(el => new { el.Module, Chip = GetElementChip(el) }).Distinct().Count() > 1);

        /// <summary>
        /// Delegates to the meter, passing this configuration's Modules.
        /// </summary>
        public bool GetRoCoilEnabledForMeter(Meter meter) => meter.GetRoCoilEnabledForMeterPoint(Modules);

        /// <summary>
        /// Delegates to the meter with this configuration's Modules, the same as the getter above.
        /// </summary>
        public void SetRoCoilEnabledForVirtualMeter(Meter meter, bool enabled) => meter.SetRoCoilEnabledForMeterPoint(Modules, enabled);

        /// <summary>
        /// A sealing configuration locks the unit's metrology (no manual demand reset).
        /// </summary>
        [JsonIgnore]
        public bool IsSealed => IsSealingConfiguration;

        /// <summary>
        /// Both sealing values are derived from IsSealingConfiguration, and JsonIgnore keeps them
        /// out of the JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsNotSealed => !IsSealed;

        #endregion

        #region identity and layout

        /// <summary>
        /// Must be non-empty for ValidateConfig to pass.
        /// </summary>
        public string UnitSerial { get => _unitSerial; set => SetPropertyField(ref _unitSerial, value); }
        public string MAC_Addresses { get => _macAddresses; set => SetPropertyField(ref _macAddresses, value); }
        /// <summary>
        /// Build "1.1.1" together with Firmware "1100" is the only pair that turns
        /// BASEBOARD_SPI_LINK off; a null in either one still counts as supported.
        /// </summary>
        public string Build { get => _build; set => SetPropertyField(ref _build, value); }
        public string Firmware { get => _firmware; set => SetPropertyField(ref _firmware, value); }
        public string Comms_Module { get => _commsModule; set => SetPropertyField(ref _commsModule, value); }
        public string AT_String { get => _atString; set => SetPropertyField(ref _atString, value); }
        public string ModelPrefix { get => _modelPrefix; set => SetPropertyField(ref _modelPrefix, value); }
        public string ModelNum { get => _modelNum; set => SetPropertyField(ref _modelNum, value); }
        public string ModelSuffix { get => _modelSuffix; set => SetPropertyField(ref _modelSuffix, value); }
        public string MarketNum { get => _marketNum; set => SetPropertyField(ref _marketNum, value); }
        public string MarketRev { get => _marketRev; set => SetPropertyField(ref _marketRev, value); }
        public int? Config_Rev { get => _configRev; set => SetPropertyField(ref _configRev, value); }
        /// <summary>
        /// A plain bool is never null, so unlike the nullable keys it is always written, as false
        /// when unset, and it reads as false when the JSON lacks the key.
        /// </summary>
        public bool ChangePassword { get => _changePassword; set => SetPropertyField(ref _changePassword, value); }
        public string Util_Pwd { get => _utilPwd; set => SetPropertyField(ref _utilPwd, value); }
        /// <summary>
        /// IsSealed and IsNotSealed are read from this value.
        /// </summary>
        public bool IsSealingConfiguration { get => _isSealingConfiguration; set => SetPropertyField(ref _isSealingConfiguration, value); }

        /// <summary>
        /// Searched by ID in GetElementChip; when this is null, every element gets chip -1.
        /// </summary>
        public List<Module> Modules { get => _modules; set => SetPropertyField(ref _modules, value); }
        /// <summary>
        /// Both the circuit check and the sealing check treat null here as an empty list.
        /// </summary>
        public List<Meter> VirtualMeters { get => _virtualMeters; set => SetPropertyField(ref _virtualMeters, value); }
        /// <summary>
        /// The circuit check treats null here as no pulse counters.
        /// </summary>
        public List<PulseCounter> PulseCounters { get => _pulseCounters; set => SetPropertyField(ref _pulseCounters, value); }
        public List<Report> Reports { get => _reports; set => SetPropertyField(ref _reports, value); }

        #endregion

        #region metrology

        public int? Interval { get => _interval; set => SetPropertyField(ref _interval, value); }
        public int? Interval_LUM { get => _intervalLum; set => SetPropertyField(ref _intervalLum, value); }
        public int? Demand_Interval { get => _demandInterval; set => SetPropertyField(ref _demandInterval, value); }
        public int? Demand_Subintervals { get => _demandSubintervals; set => SetPropertyField(ref _demandSubintervals, value); }
        public int? Demand_Reset_Offset { get => _demandResetOffset; set => SetPropertyField(ref _demandResetOffset, value); }
        public int? Demand_Reset_Day { get => _demandResetDay; set => SetPropertyField(ref _demandResetDay, value); }
        public int? Demand_Reset_Enable { get => _demandResetEnable; set => SetPropertyField(ref _demandResetEnable, value); }
        public string Demand_Reset_Code { get => _demandResetCode; set => SetPropertyField(ref _demandResetCode, value); }
        /// <summary>
        /// Presence alone marks PhaseCompensation as supported, so a value of 0 still counts.
        /// </summary>
        public int? Phase_Comp { get => _phaseComp; set => SetPropertyField(ref _phaseComp, value); }
        public string Reporting_Time_Zone { get => _reportingTimeZone; set => SetPropertyField(ref _reportingTimeZone, value); }
        public decimal? PT_Ratio { get => _ptRatio; set => SetPropertyField(ref _ptRatio, value); }
        public decimal? PT_Ratio2 { get => _ptRatio2; set => SetPropertyField(ref _ptRatio2, value); }
        public decimal? Vref1 { get => _vref1; set => SetPropertyField(ref _vref1, value); }
        public decimal? Vref2 { get => _vref2; set => SetPropertyField(ref _vref2, value); }
        public bool UseIecFormat { get => _useIecFormat; set => SetPropertyField(ref _useIecFormat, value); }
        public bool UseIeeeFormat { get => _useIeeeFormat; set => SetPropertyField(ref _useIeeeFormat, value); }
        public bool UseArithmeticPfCalc { get => _useArithmeticPfCalc; set => SetPropertyField(ref _useArithmeticPfCalc, value); }
        public bool UseVectorPfCalc { get => _useVectorPfCalc; set => SetPropertyField(ref _useVectorPfCalc, value); }

        /// <summary>
        /// A flag change is raised on this configuration under the flag's name (e.g. "PresentDemand").
        /// </summary>
        public ReportFlags IntervalReportFlags { get => _intervalReportFlags; set => SetReportFlags(ref _intervalReportFlags, value); }
        /// <summary>
        /// Hooked the same way as IntervalReportFlags. Both forward the flag name unchanged, so a
        /// change to Voltage in either set is raised here as "Voltage".
        /// </summary>
        public ReportFlags RegisterReportFlags { get => _registerReportFlags; set => SetReportFlags(ref _registerReportFlags, value); }

        /// <summary>
        /// CallerMemberName supplies "IntervalReportFlags" or "RegisterReportFlags". The old object
        /// is unhooked before the swap, so a replaced set no longer raises here.
        /// </summary>
        private void SetReportFlags(ref ReportFlags field, ReportFlags value, [CallerMemberName] string propertyName = "")
        {
            if (field != null)
                field.PropertyChanged -= ReportFlags_PropertyChanged;
            SetPropertyField(ref field, value, propertyName);
            if (field != null)
                field.PropertyChanged += ReportFlags_PropertyChanged;
        }

        /// <summary>
        /// Example chain: checking the PresentDemand flag raises "Checked" on the ReportFlag, then
        /// "PresentDemand" on the ReportFlags, then "PresentDemand" on this configuration.
        /// </summary>
        private void ReportFlags_PropertyChanged(object sender, PropertyChangedEventArgs e) => RaisePropertyChanged(e.PropertyName);

        #endregion

        #region network and protocols

        public bool? DHCP_Enable { get => _dhcpEnable; set => SetPropertyField(ref _dhcpEnable, value); }
        /// <summary>
        /// Not one of the SupportedFeatures keys; LinuxFeature.Wifi goes by the services version
        /// instead.
        /// </summary>
        public bool? Wifi_Enabled { get => _wifiEnabled; set => SetPropertyField(ref _wifiEnabled, value); }
        public string Static_IP_Address { get => _staticIpAddress; set => SetPropertyField(ref _staticIpAddress, value); }
        public string Static_Gateway { get => _staticGateway; set => SetPropertyField(ref _staticGateway, value); }
        public string Static_InetMask { get => _staticInetMask; set => SetPropertyField(ref _staticInetMask, value); }
        public string Default_DNS1 { get => _defaultDns1; set => SetPropertyField(ref _defaultDns1, value); }
        public string Default_DNS2 { get => _defaultDns2; set => SetPropertyField(ref _defaultDns2, value); }
        /// <summary>
        /// Its presence marks NTP_Client as supported, even when it holds an empty string.
        /// </summary>
        public string Ntp_Server { get => _ntpServer; set => SetPropertyField(ref _ntpServer, value); }

        /// <summary>
        /// Both Modbus flags act as feature keys: null means the unit lacks the feature, while
        /// false means the feature is present but off.
        /// </summary>
        public bool? Modbus_Tcp_Enabled { get => _modbusTcpEnabled; set => SetPropertyField(ref _modbusTcpEnabled, value); }
        public bool? Modbus_Rtu_Enabled { get => _modbusRtuEnabled; set => SetPropertyField(ref _modbusRtuEnabled, value); }
        public int? Modbus_Tcp_Port { get => _modbusTcpPort; set => SetPropertyField(ref _modbusTcpPort, value); }
        public int? Modbus_Slave_Id { get => _modbusSlaveId; set => SetPropertyField(ref _modbusSlaveId, value); }
        public string Modbus_Rtu_Config { get => _modbusRtuConfig; set => SetPropertyField(ref _modbusRtuConfig, value); }

        /// <summary>
        /// Null or not decides BACNET_ENABLED, while BACNET_SUPPORTED tests BACnet_Device instead.
        /// </summary>
        public bool? BACnet_Enabled { get => _bacnetEnabled; set => SetPropertyField(ref _bacnetEnabled, value); }
        public bool? BACnet_DST_Status { get => _bacnetDstStatus; set => SetPropertyField(ref _bacnetDstStatus, value); }
        public string BACnet_Obj_Name { get => _bacnetObjName; set => SetPropertyField(ref _bacnetObjName, value); }
        public string BACnet_Location { get => _bacnetLocation; set => SetPropertyField(ref _bacnetLocation, value); }
        public string BACnet_Vendor_Name { get => _bacnetVendorName; set => SetPropertyField(ref _bacnetVendorName, value); }
        public int? BACnet_Vendor_ID { get => _bacnetVendorId; set => SetPropertyField(ref _bacnetVendorId, value); }
        public string BACnet_Desc { get => _bacnetDesc; set => SetPropertyField(ref _bacnetDesc, value); }
        public string BACnet_BBMD_ADDR { get => _bacnetBbmdAddr; set => SetPropertyField(ref _bacnetBbmdAddr, value); }
        public int? BACnet_Port { get => _bacnetPort; set => SetPropertyField(ref _bacnetPort, value); }
        /// <summary>
        /// Any non-null device number marks BACNET_SUPPORTED.
        /// </summary>
        public int? BACnet_Device { get => _bacnetDevice; set => SetPropertyField(ref _bacnetDevice, value); }
        public int? BACnet_UTC_Offset { get => _bacnetUtcOffset; set => SetPropertyField(ref _bacnetUtcOffset, value); }
        public int? BACnet_Retries { get => _bacnetRetries; set => SetPropertyField(ref _bacnetRetries, value); }
        public int? BACnet_Timeout { get => _bacnetTimeout; set => SetPropertyField(ref _bacnetTimeout, value); }

        #endregion

        #region fields

        /// <summary>
        /// Backing fields for the properties above. Newtonsoft.Json serializes the public
        /// properties, not these private fields.
        /// </summary>
        private string _unitSerial, _macAddresses, _build, _firmware, _commsModule, _atString, _modelPrefix, _modelNum,
            _modelSuffix, _marketNum, _marketRev, _utilPwd, _demandResetCode, _reportingTimeZone, _staticIpAddress,
            _staticGateway, _staticInetMask, _defaultDns1, _defaultDns2, _ntpServer, _modbusRtuConfig, _bacnetObjName,
            _bacnetLocation, _bacnetVendorName, _bacnetDesc, _bacnetBbmdAddr;
        private int? _configRev, _interval, _intervalLum, _demandInterval, _demandSubintervals, _demandResetOffset,
            _demandResetDay, _demandResetEnable, _phaseComp, _modbusTcpPort, _modbusSlaveId, _bacnetVendorId, _bacnetPort,
            _bacnetDevice, _bacnetUtcOffset, _bacnetRetries, _bacnetTimeout;
        /// <summary>
        /// Null in any of these leaves its key out of the written JSON and, for the feature keys,
        /// makes the feature unsupported.
        /// </summary>
        private bool? _dhcpEnable, _wifiEnabled, _modbusTcpEnabled, _modbusRtuEnabled, _bacnetEnabled, _bacnetDstStatus;
        /// <summary>
        /// These are never null, so their keys are always written.
        /// </summary>
        private bool _changePassword, _isSealingConfiguration, _useIecFormat, _useIeeeFormat, _useArithmeticPfCalc, _useVectorPfCalc;
        private decimal? _ptRatio, _ptRatio2, _vref1, _vref2;
        private List<Module> _modules;
        private List<Meter> _virtualMeters;
        private List<PulseCounter> _pulseCounters;
        private List<Report> _reports;
        /// <summary>
        /// Subscriptions follow these only through SetReportFlags, so assigning the fields directly
        /// would skip the forwarding hookup.
        /// </summary>
        private ReportFlags _intervalReportFlags, _registerReportFlags;

        #endregion
    }
}
