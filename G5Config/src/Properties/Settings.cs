using System.Configuration;

namespace G5Config.Properties
{
    /// <summary>
    ///   The program's settings. User-scoped values are saved per user by <c>Save()</c>; under Mono the
    ///   <c>DefaultSettingValue</c> is the starting value (App.config values are not read there).
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        ///   Saves the user settings. Mono writes a setting still at its default as an empty value (read back as
        ///   "" next run), so each is assigned its own value first.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>RTU link as "baud,databits,stopbits,parity", e.g. "19200,8,1,N".</summary>
        [UserScopedSetting]
        [DefaultSettingValue("19200,8,1,N")]
        public string RtuComString
        {
            get => (string)this[nameof(RtuComString)];
            set => this[nameof(RtuComString)] = value;
        }

        /// <summary>Serial port of the RTU link, e.g. "COM1"; empty when not set.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RtuComPort
        {
            get => (string)this[nameof(RtuComPort)];
            set => this[nameof(RtuComPort)] = value;
        }

        /// <summary>Accepted SSH host keys as "host,fingerprint;host,fingerprint".</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SSHHostFingerPrints
        {
            get => (string)this[nameof(SSHHostFingerPrints)];
            set => this[nameof(SSHHostFingerPrints)] = value;
        }

        /// <summary>Base64 of the protected default utility password.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DefaultUtilityPassword
        {
            get => (string)this[nameof(DefaultUtilityPassword)];
            set => this[nameof(DefaultUtilityPassword)] = value;
        }

        /// <summary>Adds the 2p6 single-phase restriction when meter points are built.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Impose2p6SinglePhaseRestriction
        {
            get => (bool)this[nameof(Impose2p6SinglePhaseRestriction)];
            set => this[nameof(Impose2p6SinglePhaseRestriction)] = value;
        }

        /// <summary>URL of the document holding the latest program version; empty (no check) unless set.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string VersionUrl
        {
            get => (string)this[nameof(VersionUrl)];
            set => this[nameof(VersionUrl)] = value;
        }

        /// <summary>Address the unit discovery probe is broadcast to.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("255.255.255.255")]
        public string DiscoveryBroadcastAddress
        {
            get => (string)this[nameof(DiscoveryBroadcastAddress)];
            set => this[nameof(DiscoveryBroadcastAddress)] = value;
        }
    }
}
