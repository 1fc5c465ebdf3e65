/*
 * Binds the protocol controls for BACnet, Modbus TCP and Modbus RTU to the UnitConfig held by an
 * assigned MetrologyChangeManager, so each edit is written into that configuration as soon as the
 * control's property changes. Setting ChangeManager is the entry point. It moves the
 * MetrologyChange subscription from the old manager to the new one and rebuilds every binding
 * through BindDataSource. Enable checkboxes for options the unit does not support are disabled,
 * unbound and unchecked instead of bound. The RTU connection string box is upper-cased and
 * recoloured on each change to show whether it parses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using G5Config.Configuration;
using G5Config.Utility;
using MiraVik.Configuration;
using System.IO.Ports;
using MiraVik;

namespace G5Config.Controls
{
    public partial class ProtocolsCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();
        private readonly Validator _validator = new Validator();

        public ProtocolsCtrl()
        {
            InitializeComponent();

        }

        public MetrologyChangeManager ChangeManager
        {
            get { return _changeManager;  }
            // The handler is detached from the previous manager before the swap, so the control
            // never stays subscribed to two managers. Assigning null unsubscribes and leaves the
            // existing bindings as they are, because BindDataSource returns early without a
            // config.
            set
            {
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                }
                _changeManager = value;
                BindDataSource();
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                }

            }
        }

        /// <summary>
        /// Each control's DataBindings is cleared before its new Binding is added. A WinForms
        /// control rejects a second binding to the same property, so without the clear a repeat
        /// assignment of ChangeManager would throw on Add. With OnPropertyChanged, every keystroke
        /// or check change is pushed into the config immediately rather than on validation.
        /// </summary>
        private void BindDataSource()
        {
            if (_changeManager?.Config == null)
            {
                return;
            }
            Binding b = null;
            UnitConfig config = _changeManager.Config;

            // Only the group box is disabled when BACnet is unsupported. The BACnet text and DST
            // bindings below are still created, so the config keeps its values and the boxes still
            // show them.
            BacnetGroupBox.Enabled = config.IsSupportedFeature(UnitConfig.ConfigurableOption.BACNET_SUPPORTED);

            // The enable checkbox has its own support flag, separate from BACNET_SUPPORTED, so it
            // can be greyed out while the settings group stays editable, or the other way round.
            if (config.IsSupportedFeature(UnitConfig.ConfigurableOption.BACNET_ENABLED))
            {
                BacnetEnabledChk.Enabled = true;
                BacnetEnabledChk.DataBindings.Clear();
                b = new Binding("Checked", config, "BACnet_Enabled", true, DataSourceUpdateMode.OnPropertyChanged);
                BacnetEnabledChk.DataBindings.Add(b);
            }
            else
            {
                BacnetEnabledChk.Enabled = false;
                // The old binding is stopped and cleared, so the box writes nothing into the previous
                // configuration (Mono keeps a cleared binding writing into its old source).
                foreach (Binding old in BacnetEnabledChk.DataBindings) { old.DataSourceUpdateMode = DataSourceUpdateMode.Never; }
                BacnetEnabledChk.DataBindings.Clear();
                // The box is unchecked only after its bindings are gone, so this false is not
                // written back into any configuration.
                BacnetEnabledChk.Checked = false;
            }

            BACnetDstStatusChk.DataBindings.Clear();
            b = new Binding("Checked", config, "BACnet_DST_Status", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetDstStatusChk.DataBindings.Add(b);

            BACnetObjNameText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Obj_Name", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetObjNameText.DataBindings.Add(b);

            BACnetLocationText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Location", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetLocationText.DataBindings.Add(b);

            BACnetVendorNameText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Vendor_Name", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetVendorNameText.DataBindings.Add(b);

            BACnetVendIdText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Vendor_ID", true, DataSourceUpdateMode.OnPropertyChanged);
            // Format converts the property value to the box text and Parse converts it back. Both
            // events go through NotifyBase.PropertyTypeChange, and the same pair is attached to
            // the Modbus TCP port and slave ID bindings.
            b.Format += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            b.Parse += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            BACnetVendIdText.DataBindings.Add(b);

            BACnetDescText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Desc", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetDescText.DataBindings.Add(b);

            BACnetBBMDAddrText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_BBMD_ADDR", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetBBMDAddrText.DataBindings.Add(b);

            BACnetPortText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Port", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetPortText.DataBindings.Add(b);

            BACnetIDText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Device", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetIDText.DataBindings.Add(b);

            BACnetUTCOffsetText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_UTC_Offset", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetUTCOffsetText.DataBindings.Add(b);

            BACnetRetriesText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Retries", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetRetriesText.DataBindings.Add(b);

            BACnetTimeoutText.DataBindings.Clear();
            b = new Binding("Text", config, "BACnet_Timeout", true, DataSourceUpdateMode.OnPropertyChanged);
            BACnetTimeoutText.DataBindings.Add(b);

            // The RTU connection string is bound whether or not Modbus RTU is supported, unlike
            // its enable checkbox below.
            RTUCommsConfig.DataBindings.Clear();
            b = new Binding("Text", config, "Modbus_Rtu_Config", true, DataSourceUpdateMode.OnPropertyChanged);
            RTUCommsConfig.DataBindings.Add(b);

            // Modbus TCP and RTU enabling follow the same pattern as BACnet: bind when the option
            // is supported, otherwise stop the old binding, clear it and uncheck the box.
            if (config.IsSupportedFeature(UnitConfig.ConfigurableOption.MODBUS_TCP_ENABLED))
            {
                ModbusTcpEnabledChk.Enabled = true;
                ModbusTcpEnabledChk.DataBindings.Clear();
                b = new Binding("Checked", config, "Modbus_Tcp_Enabled", true, DataSourceUpdateMode.OnPropertyChanged);
                ModbusTcpEnabledChk.DataBindings.Add(b);
            }
            else
            {
                ModbusTcpEnabledChk.Enabled = false;
                // As for BacnetEnabledChk, the old binding is stopped and cleared first.
                foreach (Binding old in ModbusTcpEnabledChk.DataBindings) { old.DataSourceUpdateMode = DataSourceUpdateMode.Never; }
                ModbusTcpEnabledChk.DataBindings.Clear();
                ModbusTcpEnabledChk.Checked = false;
            }

            if (config.IsSupportedFeature(UnitConfig.ConfigurableOption.MODBUS_RTU_ENABLED))
            {
                ModbusRtuEnabledChk.Enabled = true;
                ModbusRtuEnabledChk.DataBindings.Clear();
                b = new Binding("Checked", config, "Modbus_Rtu_Enabled", true, DataSourceUpdateMode.OnPropertyChanged);
                ModbusRtuEnabledChk.DataBindings.Add(b);
            }
            else
            {
                ModbusRtuEnabledChk.Enabled = false;
                // As for BacnetEnabledChk, the old binding is stopped and cleared first.
                foreach (Binding old in ModbusRtuEnabledChk.DataBindings) { old.DataSourceUpdateMode = DataSourceUpdateMode.Never; }
                ModbusRtuEnabledChk.DataBindings.Clear();
                ModbusRtuEnabledChk.Checked = false;
            }

            TcpModbusNetworkPortBox.DataBindings.Clear();
            b = new Binding("Text", config, "Modbus_Tcp_Port", true, DataSourceUpdateMode.OnPropertyChanged);
            b.Format += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            b.Parse += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            TcpModbusNetworkPortBox.DataBindings.Add(b);

            RTUBaseAddress.DataBindings.Clear();
            b = new Binding("Text", config, "Modbus_Slave_Id", true, DataSourceUpdateMode.OnPropertyChanged);
            b.Format += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            b.Parse += (sender, args) => NotifyBase.PropertyTypeChange(new NotifyWinFormsConvertArgs(args));
            RTUBaseAddress.DataBindings.Add(b);
        }


        private MetrologyChangeManager _changeManager;


        private void OnMetrologyChange(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Upper-cases the connection string as it is typed. For example, "19200,8,1,e" becomes
        /// "19200,8,1,E". Assigning Text raises this handler again, but that nested pass assigns an
        /// identical string, so the recursion stops.
        /// </summary>
        private void RTUCommsConfig_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text resets the caret, so its position is saved here and restored after
            // the upper-casing, letting the user keep typing in place.
            int sp = RTUCommsConfig.SelectionStart;
            RTUCommsConfig.Text = RTUCommsConfig.Text.ToUpper();
            RTUCommsConfig.SelectionStart = sp;
            // Only the success flag matters here, and the parsed parts are discarded. White on
            // black marks a string that parses, and white on red marks one that does not. Invalid
            // text is still written to the config through the binding.
            if (ModbusRtuConfig.ParseRtuStringIntoParts(RTUCommsConfig.Text, out _))
            {
                RTUCommsConfig.BackColor = Color.White;
                RTUCommsConfig.ForeColor = Color.Black;
            }
            else
            {
                RTUCommsConfig.BackColor = Color.Red;
                RTUCommsConfig.ForeColor = Color.White;
            }
        }
    }
}
