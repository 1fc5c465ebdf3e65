/*
 * Shows a unit's identification fields and its programmable or locked state, with most public
 * string properties reading and writing their text boxes directly. A MetrologyChangeManager is
 * attached through ChangeManager, which subscribes to its MetrologyChange event and pushes its
 * Config through the Config setter. That setter decides whether the serial number is editable and
 * whether the New button shows, recolors the box, and rebinds its text to the config's UnitSerial.
 * NewSerialFunctionEnabled must be set before ChangeManager is assigned, because it is read only
 * when Config changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiraVik.Configuration;
using G5Config.Utility;
using System.Data.Common;

namespace G5Config.Controls
{
    public partial class UnitInfoCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        MetrologyChangeManager _changeManager;
        private UnitConfig _config;
        private Validator _validator;
        /// <summary>
        /// Starts true to match the designer's initial state, where PROGRAMMABLE is visible and
        /// LOCKED is hidden.
        /// </summary>
        private bool _programmingState = true;
        public UnitInfoCtrl()
        {
            InitializeComponent();
            _validator = new Validator();
        }

        public string SerialNumber
        {
            get { return SerialNumberBox.Text; }
            set { SerialNumberBox.Text = value; }
        }

        public string ModelNumber 
        { 
            get { return ModelNumberBox.Text; }
            set { ModelNumberBox.Text = value; }
        }

        public string MetrologyRev 
        { 
            get { return MetrologyVersionBox.Text; }
            set { MetrologyVersionBox.Text = value; }
        }

        public string MetrologyBuild
        {
            get { return MetrologyBuildBox.Text; }
            set { MetrologyBuildBox.Text = value; }
        }

        public string MainRevision 
        { 
            get { return MainRevisionBox.Text; }
            set { MainRevisionBox.Text = value; }
        }

        public string ModelIdentifier 
        { 
            get { return IdentifierBox.Text; }
            set { IdentifierBox.Text = value; }
        }

        /// <summary>
        /// Both labels sit at the same spot, so this setter keeps exactly one of them visible.
        /// </summary>
        public bool ProgrammingState
        {
            get { return _programmingState; }
            set 
            { 
                _programmingState = value;
                if (value)
                {
                    ProgrammableLabel.Visible = true;
                    LockedLabel.Visible = false;
                }
                else
                {
                    ProgrammableLabel.Visible = false;
                    LockedLabel.Visible = true;                    
                }
            }
        }

        protected void BindControls()
        {
            if (Config == null) { return; }
            // Text can carry only one binding, so the old one is cleared before rebinding.
            // Mono keeps a cleared binding writing the box's text into its old source; stop it first.
            foreach (Binding old in SerialNumberBox.DataBindings) { old.DataSourceUpdateMode = DataSourceUpdateMode.Never; }
            SerialNumberBox.DataBindings.Clear();
            // With OnPropertyChanged, each keystroke in the box is written to UnitSerial at once,
            // not only when focus leaves.
            Binding b = new Binding("Text", _config, "UnitSerial", true, DataSourceUpdateMode.OnPropertyChanged);
            SerialNumberBox.DataBindings.Add(b);
        }

        protected void ToggleDisabledLook()
        {
            SerialNumberBox.BackColor = SerialNumberBox.ReadOnly
                        ? Color.FromKnownColor(KnownColor.Silver)
                        : Color.FromKnownColor(KnownColor.White);
        }

        /// <summary>
        /// Read only inside the Config setter, so a later change takes effect only when a different
        /// config arrives.
        /// </summary>
        public bool NewSerialFunctionEnabled { get; set; }

        protected UnitConfig Config
        {
            get 
            {
                return _config;
            }
            set
            {
                // Assigning the same instance again returns early, so editability, button
                // visibility and the binding are not recomputed.
                if (_config == value)
                {
                    return;
                }
                _config = value;
                // Without a change manager this is false, so the serial box is read-only and the
                // New button is hidden.
                SerialNumberBox.ReadOnly = !(ChangeManager?.AllowRestrictedProperties ?? false);
                NewSerialNumBtn.Visible = (ChangeManager?.AllowRestrictedProperties ?? false) && NewSerialFunctionEnabled;
                ToggleDisabledLook();
                BindControls();
            }
        }

        protected void OnMetrologyChange(object sender, EventArgs args)
        {
            // Has no visible effect if the manager still holds the same config instance, because
            // of the equality check in the Config setter.
            Config = ChangeManager?.Config;
        }

        #region INeedChangeManagerChangeNotification Members

        public MetrologyChangeManager ChangeManager
        {
            get
            {
                return _changeManager;
            }
            set
            {
                // The old manager is unsubscribed first so that it no longer calls into this
                // control after being replaced.
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                }
                _changeManager = value;
                Config = _changeManager?.Config;
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                }
            }
        }

        #endregion

        private void SerialNumberBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including text pushed in by the data binding.
            _validator.ValidateLongFromControlText(SerialNumberBox, null);
        }

        private void SerialNumberBox_BackColorChanged(object sender, EventArgs e)
        {
            if (sender != SerialNumberBox)
            {
                return;
            }
            Color expectedColor = SerialNumberBox.ReadOnly
                        ? Color.FromKnownColor(KnownColor.Silver)
                        : Color.FromKnownColor(KnownColor.White);
            // Resetting BackColor raises this event again, but then the colors match, so the
            // handler stops after one extra call.
            if (SerialNumberBox.BackColor != expectedColor)
            {
                SerialNumberBox.BackColor = SerialNumberBox.ReadOnly
                        ? Color.FromKnownColor(KnownColor.Silver)
                        : Color.FromKnownColor(KnownColor.White);
            }
        }

        private void NewSerialNumBtn_Click(object sender, EventArgs e)
        {
            // The serial is "9999" followed by whole Unix seconds in decimal; for example,
            // 1000000000 seconds gives "99991000000000".
            SerialNumberBox.Text = "9999" + Convert.ToInt64(DateTime.UtcNow.Subtract(new DateTime(1970,1,1)).TotalSeconds)
                                       .ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The same seconds value is formatted as nine uppercase hex digits after "TBD"; for
            // example, 1000000000 gives "TBD03B9ACA00".
            Config.MAC_Addresses = $"TBD{Convert.ToInt64(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds):X9}";
        }
    }
}
