/*
 * Holds the settings and progress markers for one report destination. Every property except
 * Starting_Config_Id and Transfer_Options maps null to a default on both read and write, so
 * readers never see null. Most defaults are 0, false or empty, with the exceptions noted below.
 * ReportComparer compares every public property it reads by reflection, so a property added here
 * also changes equality and hashing.
 */
using MiraVik.Extensions;

namespace MiraVik.Configuration
{
    public class Report : NotifyBase
    {
        private string _id;

        /// <summary>
        /// This is the name of the report.
        /// Do NOT change.
        /// </summary>
        public string Id
        {
            // Null is stored as empty, so Id always reads as a string.
            get { return _id ?? string.Empty; }
            set { SetPropertyField(ref _id, value ?? string.Empty); }
        }

        private int? _enabled;
        /// <summary>
        /// Enables packet data to be sent on this report.
        /// Send True for this object to be sent to the MeterManager.
        /// </summary>
        public int? Enabled
        {
            // Kept as an integer flag rather than a bool; it reads 0 when unset.
            get { return _enabled ?? 0; }
            set { SetPropertyField(ref _enabled, value ?? 0); }
        }

        private int? _method;
        /// <summary>
        /// CellMethod = 1
        /// Ethernet = 2
        /// </summary>
        public int? Method
        {
            // Null falls back to 2, not 0, so an unset method reads as the second option listed
            // above.
            get { return _method ?? 2; }
            set { SetPropertyField(ref _method, value ?? 2); }
        }

        private int? _start;
        public int? Start
        {
            // Start, End and Period each read 0 when unset and are stored independently of one
            // another.
            get { return _start ?? 0; }
            set { SetPropertyField(ref _start, value ?? 0); }
        }

        private int? _end;
        public int? End
        {
            get { return _end ?? 0; }
            set { SetPropertyField(ref _end, value ?? 0); }
        }

        private int? _period;
        public int? Period
        {
            get { return _period ?? 0; }
            set { SetPropertyField(ref _period, value ?? 0); }
        }

        private string _username;
        public string Username
        {
            get { return _username ?? string.Empty; }
            set { SetPropertyField(ref _username, value ?? string.Empty); }
        }

        private string _password;
        public string Password
        {
            get { return _password ?? string.Empty; }
            set { SetPropertyField(ref _password, value ?? string.Empty); }
        }

        private string _key;
        public string Key
        {
            get { return _key ?? string.Empty; }
            set { SetPropertyField(ref _key, value ?? string.Empty); }
        }

        private string _remoteHost;
        public string Remote_Host
        {
            // A null host, like a null path, reads back as an empty string.
            get { return _remoteHost ?? string.Empty; }
            set { SetPropertyField(ref _remoteHost, value ?? string.Empty); }
        }

        private int? _port;
        public int? Port
        {
            // Null falls back to 21 on both read and write.
            get { return _port ?? 21; }
            set { SetPropertyField(ref _port, value ?? 21); }
        }

        private string _dataPath;
        public string Data_Path
        {
            get { return _dataPath ?? string.Empty; }
            set { SetPropertyField(ref _dataPath, value ?? string.Empty); }
        }

        private string _updatePath;
        public string Update_Path
        {
            get { return _updatePath ?? string.Empty; }
            set { SetPropertyField(ref _updatePath, value ?? string.Empty); }
        }

        private string _pppUserName;
        public string Ppp_UserName
        {
            // The Ppp_ strings follow the same rule: null is stored as empty.
            get { return _pppUserName ?? string.Empty; }
            set { SetPropertyField(ref _pppUserName, value ?? string.Empty); }
        }

        private string _pppPassword;
        public string Ppp_Password
        {
            get { return _pppPassword ?? string.Empty; }
            set { SetPropertyField(ref _pppPassword, value ?? string.Empty); }
        }

        private string _pppTelephoneNumber;
        public string Ppp_Telephone_Number
        {
            get { return _pppTelephoneNumber ?? string.Empty; }
            set { SetPropertyField(ref _pppTelephoneNumber, value ?? string.Empty); }
        }

        private string _pppAltTelphoneNumber;
        public string Ppp_Alt_Telphone_Number
        {
            get { return _pppAltTelphoneNumber ?? string.Empty; }
            set { SetPropertyField(ref _pppAltTelphoneNumber, value ?? string.Empty); }
        }

        private bool? _reportAllMeasurements;
        public bool? Report_All_Measurements
        {
            // Reads true when unset, so reporting all measurements stays on unless it is turned
            // off.
            get { return _reportAllMeasurements ?? true; }
            set { SetPropertyField(ref _reportAllMeasurements, value ?? true); }
        }

        private bool? _downgradeToTr3RecordFormat;

        public bool? Downgrade_To_Tr3_Record_Format
        {
            // Unlike the other bools here, it reads false when unset.
            get { return _downgradeToTr3RecordFormat ?? false; }
            set { SetPropertyField(ref _downgradeToTr3RecordFormat, value ?? false); }
        }

        private bool? _reportEvents;
        /// <summary>
        /// If "Enable Report Events" is true, then allow packet data to be sent on this report.
        /// </summary>
        public bool? Report_Events
        {
            // Defaults to true when unset or set to null.
            get { return _reportEvents ?? true; }
            set { SetPropertyField(ref _reportEvents, value ?? true); }
        }

        private int? _isPrimarySite;
        /// <summary>
        /// The primary site is used to report to when API override is set
        /// </summary>
        public int? Is_Primary_Site
        {
            // An integer flag like Enabled; it reads 0 when unset.
            get { return _isPrimarySite ?? 0; }
            set { SetPropertyField(ref _isPrimarySite, value ?? 0); }
        }

        private long? _lastReport;
        /// <summary>
        /// Last time you successfully reported data to this site.
        /// </summary>
        public long? Last_Report
        {
            // Reads 0 when unset, which a reader cannot tell apart from a stored 0.
            get { return _lastReport ?? 0; }
            set { SetPropertyField(ref _lastReport, value ?? 0); }
        }

        private int? _numRetries;
        public int? Num_Retries
        {
            // Null writes store 0, so a cleared retry count reads as 0.
            get { return _numRetries ?? 0; }
            set { SetPropertyField(ref _numRetries, value ?? 0); }
        }

        private long? _lastReportRecordId;
        /// <summary>
        /// Record ID on the last successfully reported record. This is to prevent sending the same record
        /// over and over after a system restart.
        /// 
        /// Use for audit trail and/or ease of debugging (the record is actually stored in the meter database)
        /// </summary>
        public long? Last_Report_Record_Id
        {
            // As with Last_Report, 0 stands both for unset and for a stored 0.
            get { return _lastReportRecordId ?? 0; }
            set { SetPropertyField(ref _lastReportRecordId, value ?? 0); }
        }

        private long? _lastReportRecordTimestamp;
        public long? Last_Report_Record_Timestamp
        {
            get { return _lastReportRecordTimestamp ?? 0; }
            set { SetPropertyField(ref _lastReportRecordTimestamp, value ?? 0); }
        }

        private long? _startingRecordId;
        public long? Starting_Record_Id
        {
            get { return _startingRecordId ?? 0; }
            set { SetPropertyField(ref _startingRecordId, value ?? 0); }
        }

        private string _startingTimestamp;
        public string Starting_Timestamp
        {
            // Kept as a string, unlike the long Last_Report_Record_Timestamp; null reads as empty.
            get { return _startingTimestamp ?? string.Empty; }
            set { SetPropertyField(ref _startingTimestamp, value ?? string.Empty); }
        }

        private short _startingConfigId;
        public short Starting_Config_Id
        {
            // A plain short with no null case; it starts at 0.
            get { return _startingConfigId; }
            set { SetPropertyField(ref _startingConfigId, value); }
        }

        private bool? _includeConfiguration;
        /// <summary>
        /// If true, send the device configuration files along with data to the site.
        /// </summary>
        public bool? Include_Configuration
        {
            // Reads true when unset, so configuration is included unless it is turned off.
            get { return _includeConfiguration ?? true; }
            set { SetPropertyField(ref _includeConfiguration, value ?? true); }
        }

        private string _transferOptions;

        public string Transfer_Options
        {
            // The only property with no fallback: null is stored and returned as it is, so readers
            // must handle null.
            get { return _transferOptions; }
            set { SetPropertyField(ref _transferOptions, value); }
        }
    }
}
