/*
 * Binds the network settings checkboxes and text boxes to the UnitConfig held by a
 * MetrologyChangeManager. Setting ChangeManager detaches from the previous manager, rebinds every
 * control to the new manager's Config through BindDataSource, and then attaches its
 * MetrologyChange handler. The NTP server box and the disable-NTP-correction checkbox are kept in
 * step three ways: the server binding's Format sets the checkbox, the checkbox clears or
 * re-enables the box, and typing in the box restarts a debounce that derives the checkbox again.
 * Both handlers return early when _eventFilter.IsIgnored reports their control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiraVik.Configuration;
using G5Config.Utility;

namespace G5Config.Controls
{
    public partial class NetworkConfigCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        /// <summary>
        /// Stays null until ChangeManager is assigned; while it is null, BindDataSource updates
        /// only the Wifi checkbox visibility.
        /// </summary>
        private MetrologyChangeManager _changeManager = null;
        /// <summary>
        /// Created lazily on the first NTP text change and reused after that.
        /// </summary>
        private DebounceTimer _emptyCheck;
        /// <summary>
        /// BindDataSource is the only reader, so set this before ChangeManager for it to affect
        /// Wifi visibility.
        /// </summary>
        public string ServicesVersion { set; get; } = string.Empty;
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();

        public NetworkConfigCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Switches ReadOnly and the background together: White when editable, and Silver, the
        /// designer default, when read-only.
        /// </summary>
        public bool MacAddressBoxEditingEnabled
        {
            get
            {
                return !this.MacAddressBox.ReadOnly;
            }
            set
            {
                this.MacAddressBox.ReadOnly = !value;
                this.MacAddressBox.BackColor = value ? Color.White : Color.Silver;
            }
        }
        /// <summary>
        /// Whenever the ChangeManager property is changed or a new object is
        /// assigned to it, rebind all of this control's user-editable
        /// properties.
        /// </summary>
        private void BindDataSource()
        {
            // Runs before the null check, so Wifi visibility follows ServicesVersion even when no
            // manager is bound.
            WifiEnabledChk.Visible = UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.Wifi](ServicesVersion);

            if (this._changeManager == null)
                return;

            UnitConfig data = this._changeManager.Config;

            Binding dataBinding = null;

            // Each control is cleared before its new binding is added, because WinForms throws
            // when two bindings in one collection target the same property.
            this.DHCPEnableChk.DataBindings.Clear();
            // OnPropertyChanged writes each change to the config as it happens, not only when the
            // control is validated.
            dataBinding = new Binding("Checked", data, "DHCP_Enable", true, DataSourceUpdateMode.OnPropertyChanged);
            this.DHCPEnableChk.DataBindings.Add(dataBinding);

            WifiEnabledChk.DataBindings.Clear();
            dataBinding = new Binding("Checked", data, "Wifi_Enabled", true, DataSourceUpdateMode.OnPropertyChanged);
            this.WifiEnabledChk.DataBindings.Add(dataBinding);

            // Mono keeps a cleared binding writing the box's text into its old source; stop it first.
            foreach (Binding old in this.MacAddressBox.DataBindings) { old.DataSourceUpdateMode = DataSourceUpdateMode.Never; }
            this.MacAddressBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "MAC_Addresses", true, DataSourceUpdateMode.OnPropertyChanged);
            this.MacAddressBox.DataBindings.Add(dataBinding);

            this.IpAddressBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "Static_IP_Address", true, DataSourceUpdateMode.OnPropertyChanged);
            this.IpAddressBox.DataBindings.Add(dataBinding);

            GatewayBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "Static_Gateway", true, DataSourceUpdateMode.OnPropertyChanged);
            GatewayBox.DataBindings.Add(dataBinding);

            SubnetMaskBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "Static_InetMask", true, DataSourceUpdateMode.OnPropertyChanged);
            SubnetMaskBox.DataBindings.Add(dataBinding);

            this.Dns1DefaultBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "Default_DNS1", true, DataSourceUpdateMode.OnPropertyChanged);
            this.Dns1DefaultBox.DataBindings.Add(dataBinding);

            this.Dns2DefaultBox.DataBindings.Clear();
            dataBinding = new Binding("Text", data, "Default_DNS2", true, DataSourceUpdateMode.OnPropertyChanged);
            this.Dns2DefaultBox.DataBindings.Add(dataBinding);

            if (data.IsSupportedFeature(UnitConfig.ConfigurableOption.NTP_Client))
            {
                NtpServerBox.Enabled = true;
                NtpServerBox.Visible = true;

                this.NtpServerBox.DataBindings.Clear();
                cbDisableNtpTimeCorrection.Enabled = true;
                cbDisableNtpTimeCorrection.Visible = true;
                NtpServerLabel.Enabled = true;
                NtpServerLabel.Visible = true;
                dataBinding = new Binding("Text", data, "Ntp_Server", true, DataSourceUpdateMode.OnPropertyChanged);
                // Format fires whenever the source value is pushed into the box. For example,
                // Ntp_Server "" checks the checkbox, and its CheckedChanged handler then disables
                // the box.
                dataBinding.Format += (sender, args) => 
                {
                    cbDisableNtpTimeCorrection.Checked = args.Value.ToString() == string.Empty;
                };
                this.NtpServerBox.DataBindings.Add(dataBinding);
            }
            else
            {
                NtpServerBox.Enabled = false;
                NtpServerBox.Visible = false;
                NtpServerLabel.Enabled = false;
                NtpServerLabel.Visible = false;
                cbDisableNtpTimeCorrection.Enabled = false;
                cbDisableNtpTimeCorrection.Visible = false;
            }
        }

        /// <summary>
        /// Clearing the text while checked sends an empty server back through the binding.
        /// Unchecking re-enables the box and focuses it for typing.
        /// </summary>
        private void SetNtpCorrectionEnabledDisabled()
        {
            if (cbDisableNtpTimeCorrection.Checked)
            {
                NtpServerBox.Text = string.Empty;
                NtpServerBox.Enabled = false;
                NtpServerLabel.Enabled = false;
            }
            else
            {
                NtpServerBox.Enabled = true;
                NtpServerLabel.Enabled = true;
                NtpServerBox.Select();
            }
        }

        private void cbDisableNtpTimeCorrection_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(cbDisableNtpTimeCorrection))
                return;
            SetNtpCorrectionEnabledDisabled();
        }

        private void OnMetrologyChange(object sender, EventArgs e)
        {
        }
        #region INeedChangeManagerChangeNotification

        public MetrologyChangeManager ChangeManager
        {
            get
            {
                return this._changeManager;
            }
            set
            {
                // A new delegate built on the same method compares equal, so this removes the
                // handler added earlier.
                if (this._changeManager != null)
                {
                    this._changeManager.MetrologyChange -= new EventHandler(OnMetrologyChange);
                }
                this._changeManager = value;
                // Rebinding runs before the subscription, so OnMetrologyChange is not attached to
                // the new manager while its controls are being bound.
                this.BindDataSource();
                if (this._changeManager != null)
                {
                    this._changeManager.MetrologyChange += new EventHandler(OnMetrologyChange);
                }
            }
        }

        #endregion

        private void NtpServerBox_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(NtpServerBox))
                return;

            if (_emptyCheck == null)
            {
                // Passed 800 as its delay, the callback reads Ntp_Server from the config, not from
                // the box, because the binding has already written the typed text there. Deleting
                // every character gives "", which checks the checkbox.
                _emptyCheck = new DebounceTimer(() =>
                {
                    _eventFilter.SetAndIgnore(NtpServerBox, () =>
                    {
                        cbDisableNtpTimeCorrection.Checked = string.IsNullOrEmpty(_changeManager.Config.Ntp_Server);
                    });
                }, 800);
            }
            // Restart runs on every keystroke, so the check happens only after typing pauses.
            _emptyCheck.Restart();
        }
    }
}
