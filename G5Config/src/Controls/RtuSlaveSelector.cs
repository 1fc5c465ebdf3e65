/*
 * Holds the Modbus RTU link settings chosen in a strip control: slave id, device type, COM port
 * and a serial string of the form "baud,databits,stopbits,parity". The serial string is parsed
 * into the BaudRate, DataBits, StopBits and DataParity properties and copied into Settings.Default
 * when it changes. Assigning ChangeManager takes the slave id and serial string from its Config
 * and then follows that Config's later Modbus_Rtu_Config changes. The Options dialog edits the
 * port and serial settings, saves them and raises OnSlaveConfigChange. The Configuration button
 * opens a file picker for SfgFwm.G5; for any other type it first raises ModbusEngineNeeded and
 * then opens a window bound to the register engine.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using G5Config.Configuration;
using G5Config.Properties;
using G5Config.Quad;
using G5Config.Utility;
using MiraVik.Configuration;
using Modbus;
using Unit.Dorsaro;
using Var = G5Config.Utility.Var;

namespace G5Config.Controls
{
	/// <summary>
	/// Manage selecting between a 
	/// Triacta SFG-FWM 
	/// or Quadlogic miniQloset (MODBUS-RTU)
	/// </summary>
	public partial class RtuSlaveSelector : UserControl, INeedChangeManagerChangeNotification
	{
		private MiniQClosetConfigFrm _QuadDlg;
		private SfgFwm               _Sfg;
		/// <summary>
		/// Used by SlaveIdCombo_TextChanged to strip every non-digit character from slave id text
		/// that does not parse as an int.
		/// </summary>
		private static readonly Regex NonDigits = new("\\D", RegexOptions.Compiled);
		private MetrologyChangeManager _ChangeManager;

		public delegate void ModbusEngineNeededHandler(RtuSlaveSelector sender);

		private IModbusView _ModbusRegisterEngine;

		/// <summary>
		/// Raised only from Default_SettingsLoaded, after the serial string has been reloaded from
		/// saved settings.
		/// </summary>
		public SlaveRtuStringChangeHandler OnRtuStringChanged;

		public RtuSlaveSelector()
		{
			InitializeComponent();

			Settings.Default.SettingsLoaded += Default_SettingsLoaded;
		}


		public string ComPort { get; protected set; }
		/// <summary>
		/// The setter looks for an item whose text equals the decimal form of the value, appending
		/// one if none exists, and selects it; for example, 17 with no "17" item appends "17" and
		/// selects it. The getter parses the combo text with int.TryParse through Var.Parse,
		/// passing 1 as the default.
		/// </summary>
		public int SlaveId
		{
			set
			{
				var idx = SlaveIdCombo.Items.Cast<string>().IndexOf(s => value.ToString() == s);
				if (idx == -1)
				{
					idx = SlaveIdCombo.Items.Add(value.ToString());
					SlaveIdCombo.SelectedIndex = idx;
				}
				else
				{
					SlaveIdCombo.SelectedIndex = idx;
				}
			}
			get => Var.Parse(SlaveIdCombo.Text, int.TryParse, 1);
		}

		public Parity   DataParity { get; protected set; }
		public StopBits StopBits   { get; protected set; }
		public int      BaudRate   { get; protected set; }
		public int      DataBits   { get; protected set; }

		public UnitConfig Config { get; protected set; }

		/// <summary>
		/// The getter writes StopBits as its enum number, so 19200 baud, 8 data bits and
		/// StopBits.One give "19200,8,1," followed by the parity code. The setter trims each
		/// comma-separated part and changes nothing if there are fewer than four parts or any part
		/// is exactly "0", so "9600,8,0,N" is ignored. Settings are saved only when the rebuilt
		/// string differs from the stored one.
		/// </summary>
		public string RtuString
		{
			get => $"{BaudRate},{DataBits},{(int) StopBits},{ModbusRtuConfig.FromSerialParity(DataParity)}";
			set
			{
				var parts = value.Split(',').Select(s => s.Trim()).ToArray();
				if (parts.Length < 4 || parts.Any(p => p == "0")) return;
				BaudRate   = Var.Parse(parts[0], int.TryParse, 19200);
				DataBits   = Var.Parse(parts[1], int.TryParse, 8);
				StopBits   = ModbusRtuConfig.FromPythonStopBits(parts[2]);
				DataParity = ModbusRtuConfig.FromPythonParity(parts[3]);
				if (Settings.Default.RtuComString != RtuString)
				{
					Settings.Default.RtuComString = RtuString;
					Settings.Default.Save();
				}
			}
		}

		public string DevicePortInfo
		{
			get => ComPortLabel.Text;
			set => ComPortLabel.Text = value;
		}

		/// <summary>
		/// For example, with no port set this shows "COM Port: NOT SET [19200,8,1,...]".
		/// </summary>
		public void UpdateRtuDevicePortInfo() =>
			DevicePortInfo = "COM Port: " + (string.IsNullOrEmpty(ComPort) ? "NOT SET" : ComPort) + " [" + RtuString + "]";

		public IModbusView ModbusRegisterEngine
		{
			get => _ModbusRegisterEngine;
			// Closes any open register window first, so that no window stays open on the engine
			// being replaced.
			set
			{
				_QuadDlg?.Close();

				_ModbusRegisterEngine = value;
			}
		}

		public event ModbusEngineNeededHandler ModbusEngineNeeded;

		private void LoadConfigBtn_Click(object sender, EventArgs e)
		{
			if (Sfg == SfgFwm.G5)
			{
				OpenFileDialog dlg = new OpenFileDialog();

				dlg.CheckFileExists             = true;
				dlg.CheckPathExists             = true;
				dlg.Multiselect                 = false;
				dlg.Filter                      = "JSON (*.json)|*.json|TEXT (*.txt)|*.txt";

				if (dlg.ShowDialog() == DialogResult.OK)
					AddNewConfig(dlg.FileName);
			}
			else
			{
				// A handler may set ModbusRegisterEngine during this call; the null check below
				// runs only after the handlers return.
				ModbusEngineNeeded?.Invoke(this);

				if (ModbusRegisterEngine == null)
				{
					SysDialog.Info(ParentForm, "Press play first.");
					return;
				}

				// A new window is made on each click, and the field keeps it so the
				// ModbusRegisterEngine setter can close it.
				_QuadDlg                      = new MiniQClosetConfigFrm();
				_QuadDlg.ModbusRegisterEngine = ModbusRegisterEngine;
				_QuadDlg.Show();
			}
		}

		private void AddNewConfig(string fileName)
		{
			switch (Sfg)
			{
				case SfgFwm.G5:
					if (File.Exists(fileName))
					{
						var ext = Path.GetExtension(fileName);

						if (ext == "json")
							break;
						else if (ext == "txt")
							break;
					}

					break;

				case SfgFwm.QuadMiniQloset:
					var dlg = new MiniQClosetConfigFrm();
					dlg.ShowDialog();

					break;

				// Only G5 and QuadMiniQloset are handled; any other value throws.
				default:
					throw new NotImplementedException("This model type is not supported here.");
			}
		}

		public event SlaveConfigChangeHandler OnSlaveConfigChange;

		/// <summary>
		/// Setting SelectedIndex to a new index raises SlaveConfigCombo_SelectedIndexChanged, which
		/// assigns Sfg again from the combo text and raises OnSlaveConfigChange. The second
		/// assignment leaves the index unchanged, so the cycle stops there.
		/// </summary>
		public SfgFwm Sfg
		{
			get => _Sfg;
			set
			{
				_Sfg                       = value;
				SlaveConfigCombo.SelectedIndex = _Sfg == SfgFwm.G5 ? 0 : 1;
				LoadConfigBtn.Visible      = _Sfg == SfgFwm.QuadMiniQloset;
			}
		}

		private void SlaveConfigCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any text other than the first item maps to QuadMiniQloset.
			Sfg = SlaveConfigCombo.Text == "Triacta Gateway" ? SfgFwm.G5 : SfgFwm.QuadMiniQloset;

			OnSlaveConfigChange?.Invoke(this, Sfg, RtuString);
		}

		private void OptionsBtn_Click(object sender, EventArgs e)
		{
			var                    dlg     = new ModbusCommOptionsFrm { ComPort = ComPort, DataBits = DataBits, DataParity = DataParity, StopBits = StopBits, BaudRate = BaudRate };
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Going through the RtuString setter means the dialog values are parsed and saved
				// the same way as strings that come from config or settings.
				RtuString = $"{dlg.BaudRate},{dlg.DataBits},{(int) dlg.StopBits},{ModbusRtuConfig.FromSerialParity(dlg.DataParity)}";
				ComPort  = dlg.ComPort;

				Settings.Default.RtuComPort = ComPort;
				Settings.Default.RtuComString = RtuString;
				Settings.Default.Save();

				// Listeners get the new string here; the combo handler passes the current one.
				OnSlaveConfigChange?.Invoke(this, Sfg, RtuString);

				SetComPortStatusLabel();
			}
		}

		/// <summary>
		/// For a non-null value, the old Config's handler is removed before the new Config is
		/// taken, so changes on the old Config no longer reach this control. Slave id, serial
		/// string and label are then seeded from the new Config, and only after that is the handler
		/// attached.
		/// </summary>
		public MetrologyChangeManager ChangeManager
		{
			get => _ChangeManager;
			set
			{
				if (value != null)
				{
					if (Config != null)
						Config.PropertyChanged -= ConfigOnPropertyChanged;

					_ChangeManager = value;
					Config = _ChangeManager.Config;
					SlaveId = Var.Parse(value.Config.Modbus_Slave_Id, int.TryParse , 1);
					

					RtuString = value.Config.Modbus_Rtu_Config;

					SetComPortStatusLabel();

					Config.PropertyChanged += ConfigOnPropertyChanged;
				}

				_ChangeManager = value;
			}
		}

		private void Default_SettingsLoaded(object sender, SettingsLoadedEventArgs e)
		{
			// Only when the config's MAC_Addresses is empty does the saved serial string replace
			// the current one.
			if (ChangeManager.Config.MAC_Addresses == string.Empty)
			{
				RtuString = Settings.Default.RtuComString;
				OnRtuStringChanged?.Invoke(this, RtuString);
			}
		}

		/// <summary>
		/// Falls back to the saved port only while no port is set, then refreshes the label text.
		/// </summary>
		protected void SetComPortStatusLabel()
		{
			if (string.IsNullOrEmpty(ComPort))
				ComPort = Settings.Default.RtuComPort;

			UpdateRtuDevicePortInfo();
		}

		private void ConfigOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Other property changes are ignored, and this path does not refresh the port label.
			if (e.PropertyName == "Modbus_Rtu_Config")
			{
				RtuString = Config.Modbus_Rtu_Config;

				if (string.IsNullOrEmpty(ComPort))
					ComPort = Settings.Default.RtuComPort;
			}
		}

		private void SlaveIdCombo_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void SlaveIdCombo_Leave(object sender, EventArgs e)
		{
		}

		private void SlaveIdCombo_TextChanged(object sender, EventArgs e)
		{
			// Replacing the text raises TextChanged again; by then the text holds only digits, so
			// the next pass either parses it or leaves it as it is. For example, "1a2" becomes
			// "12".
			if (!int.TryParse(SlaveIdCombo.Text, out int v))
				SlaveIdCombo.Text = NonDigits.Replace(SlaveIdCombo.Text, string.Empty);
		}

		private void SlaveIdCombo_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
	}
}
