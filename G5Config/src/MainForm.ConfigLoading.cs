/*
 * Loads a unit configuration from JSON, checks it and fills the form from it, and moves files to
 * the connected device over SCP. LoadConfigurationFromFile keeps the current configuration as the
 * previous one, deserializes the file, starts a change manager and hands off to
 * ProcessNewConfiguration. ProcessNewConfiguration fills defaults, numbers the lists, validates,
 * may roll back to the previous configuration, drops meter points and pulse counters tied to
 * unsuitable modules, and then refreshes the controls; an exception there ends in
 * ResetMeterPointPulseCounterConfiguration. SendCommand writes a command to a temporary file and
 * uploads it with ScpPut to a path picked from the device's version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiraVik;
using MiraVik.Configuration;
using Newtonsoft.Json;
using UnitDiscovery2;
using G5Config.Utility;

namespace G5Config
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows the motherboard and four module slots in the part-number control; slot 1 takes the
        /// module with ID 0, slot 2 ID 1, and so on. A slot with no matching module shows "EMPTY",
        /// and modules with IDs outside 0 to 3 are not shown.
        /// </summary>
        private void FillInPartsNumberView()
        {
            // ProcessNewConfiguration calls this only after its checks that Modules is present.
            IList<Module> modules = _configuration.Modules;

            PartNumbersUserCtrl.MotherboardPartNumber = PartsData.MotherBoard.PartNumber;
            PartNumbersUserCtrl.MotherboardSerialNumber = _configuration.UnitSerial ?? "EMPTY";

            // The four formatters turn a null, empty, "INVALID" or "NONE" value (any case) into an
            // empty string and otherwise add their own prefix. For example, Part "X", HWRev "B",
            // FWRev "2.1" and FWBuild "7" give "X-B    Fw:2.1.7".
            Func<string, string> hwrev = s => string.IsNullOrEmpty(s) || s.ToUpper() == "INVALID" || s.ToUpper() == "NONE" ? string.Empty : "-" + s;
            Func<string, string> firmware = s => string.IsNullOrEmpty(s) || s.ToUpper() == "INVALID" || s.ToUpper() == "NONE" ? string.Empty : "    Fw:" + s + ".";
            Func<string, string> firmMfg = s => string.IsNullOrEmpty(s) || s.ToUpper() == "INVALID" || s.ToUpper() == "NONE" ? string.Empty : "    MFG: " + s;
            Func<string, string> firmbuild = s => string.IsNullOrEmpty(s) || s.ToUpper() == "INVALID" || s.ToUpper() == "NONE" ? string.Empty : s;

            // Only warns; the meters and pulse counters on such modules are removed later in
            // ProcessNewConfiguration.
            if (modules.Any(m => m.ModuleType == PartNumberType.Invalid))
            {
                SysDialog.Warn("One of the modules in this device has been flagged by metrology to be INVALID. This means that the module is not functioning properly.\nAll elements associated with module are unusable.");
            }

            if (modules.Any(m => m.ID == 0))
            {
                // If two modules share an ID, only the first is shown.
                var firstModule = modules.First(m => m.ID == 0);
                PartNumbersUserCtrl.Module1PartNumber = firstModule.Part + hwrev(firstModule.HWRev) + firmware(firstModule.FWRev) + firmbuild(firstModule.FWBuild);
                // The Date value is appended after "    MFG: ", so the serial cell reads like "S1
                // MFG: D".
                PartNumbersUserCtrl.Module1SerialNumber = firstModule.Serial + firmMfg(firstModule.Date);
            }
            else
            {
                PartNumbersUserCtrl.Module1PartNumber = "EMPTY";
                PartNumbersUserCtrl.Module1SerialNumber = "EMPTY";
            }

            if (modules.Any(m => m.ID == 1))
            {
                var secondModule = modules.First(m => m.ID == 1);
                PartNumbersUserCtrl.Module2PartNumber = secondModule.Part + hwrev(secondModule.HWRev) + firmware(secondModule.FWRev) + firmbuild(secondModule.FWBuild);
                PartNumbersUserCtrl.Module2SerialNumber = secondModule.Serial + firmMfg(secondModule.Date);
            }
            else
            {
                PartNumbersUserCtrl.Module2PartNumber = "EMPTY";
                PartNumbersUserCtrl.Module2SerialNumber = "EMPTY";
            }

            if (modules.Any(m => m.ID == 2))
            {
                var thirdModule = modules.First(m => m.ID == 2);
                PartNumbersUserCtrl.Module3PartNumber = thirdModule.Part + hwrev(thirdModule.HWRev) + firmware(thirdModule.FWRev) + firmbuild(thirdModule.FWBuild);
                PartNumbersUserCtrl.Module3SerialNumber = thirdModule.Serial + firmMfg(thirdModule.Date);
            }
            else
            {
                PartNumbersUserCtrl.Module3PartNumber = "EMPTY";
                PartNumbersUserCtrl.Module3SerialNumber = "EMPTY";
            }

            if (modules.Any(m => m.ID == 3))
            {
                var fourthModule = modules.First(m => m.ID == 3);
                PartNumbersUserCtrl.Module4PartNumber = fourthModule.Part + hwrev(fourthModule.HWRev) + firmware(fourthModule.FWRev) + firmbuild(fourthModule.FWBuild);
                PartNumbersUserCtrl.Module4SerialNumber = fourthModule.Serial + firmMfg(fourthModule.Date);
            }
            else
            {
                PartNumbersUserCtrl.Module4PartNumber = "EMPTY";
                PartNumbersUserCtrl.Module4SerialNumber = "EMPTY";
            }
        }

        /// <summary>
        /// Reads and deserializes a JSON file, then processes it. A file that deserializes to null
        /// leaves the current configuration in place.
        /// </summary>
        private void LoadConfigurationFromFile(string fullPath)
        {
            // Saved before the load so that ProcessNewConfiguration can roll back to it or copy
            // hardware-specific settings from it.
            _previousConfiguration = _configuration;
            // Cleared first; ProcessNewConfiguration sets it again only when the new configuration
            // qualifies as a sealing configuration.
            SealingConfigChk.Checked = false;
            try
            {
                _configuration = JsonConvert.DeserializeObject<UnitConfig>(File.ReadAllText(fullPath)) ??
                    _previousConfiguration;

                // The second argument is true when no device is connected. This change manager is
                // for the loaded file; ProcessNewConfiguration makes another one if it rolls back
                // to a different configuration.
                ChangeManagerBoss.NewChangeManager(_configuration, ConnectedUnit == null);

                ProcessNewConfiguration();
            }
            catch(Exception ex)
            {
                // Catches read and parse errors only; ProcessNewConfiguration handles its own
                // exceptions. _previousConfiguration has already been set to the current
                // configuration here.
                SysDialog.Error($"Invalid configuration file. {ex}");
            }
        }

        /// <summary>
        /// Prepares _configuration for editing and shows it. The order matters: defaults come
        /// before validation, the rollbacks come before the change manager check, and modules are
        /// sorted and filtered before the views are filled.
        /// </summary>
        private void ProcessNewConfiguration()
        {
            // Selects which error text the catch block shows if something later throws.
            bool hadStructuralError = false;
            try
            {
                if (_configuration == null)
                {
                    return;
                }
                // Set defaults if not present
                if (_configuration.VirtualMeters == null)
                {
                    _configuration.VirtualMeters = new List<Meter>();
                }

                if (_configuration.PulseCounters == null)
                {
                    _configuration.PulseCounters = new List<PulseCounter>();
                }

                if (_configuration.Reports == null)
                {
                    _configuration.Reports = new List<Report>();
                }

                // Numbers meters 0, 1, 2, … in list order, overwriting any Index values from the
                // file.
                if (_configuration.VirtualMeters?.Any() == true)
                {
                    int indx = 0;
                    foreach (var meter in _configuration.VirtualMeters)
                    {
                        meter.Index = indx++;
                    }
                }

                if (_configuration.PulseCounters?.Any() == true)
                {
                    int indx = 0;
                    foreach (var counter in _configuration.PulseCounters)
                    {
                        counter.Index = indx++;
                    }
                }

                if (_configuration.Reports == null)
                {
                    _configuration.Reports = new List<Report>();
                }

                // When the configuration has no reports, one default report is added so that the
                // reports view always has an entry. Its Starting_Timestamp is the local date in
                // yyyy/MM/dd format.
                if (_configuration?.Reports.Any() != true)
                {
                    var report = new Report()
                    {
                        Id = GetNewGuid(),
                        Data_Path = "Download",
                        Update_Path = "Upload",
                        Remote_Host = "reports.example",
                        Password = "<password>",
                        Username = "reportuser",
                        Port = 20,
                        Is_Primary_Site = 1,
                        Report_All_Measurements = true,
                        Report_Events = true,
                        Downgrade_To_Tr3_Record_Format = false,
                        Method = 2,
                        Starting_Timestamp = DateTime.Now.ToString("yyyy/MM/dd"),
                    };
                    _configuration.Reports.Add(report);
                }

                // Collects problems into ValidationErrors. They are reported, but processing goes
                // on.
                _configuration.ValidateConfig();

                if (_configuration.ValidationErrors.Any())
                {
                    SysDialog.Error("This configurations contains errors.\n\n" + _configuration.ValidationErrorsString);
                    hadStructuralError = true;
                }

                // The rollbacks below swap in the previous configuration, which may be null, and a
                // change manager for it. When it is null, the code that follows throws, and the
                // catch block erases the metering setup.
                if (string.IsNullOrEmpty(_configuration.UnitSerial))
                {
                    SysDialog.Warn("This configuration does not specify a serial number. It cannot be loaded.");
                    _configuration = _previousConfiguration;
                    hadStructuralError = true;
                }

                // After a rollback this checks the previous configuration instead.
                if (_configuration.Modules == null || !_configuration.Modules.Any())
                {
                    SysDialog.Error("This configuration does not contain module information. It is unusable.");
                    _configuration = _previousConfiguration;
                    hadStructuralError = true;
                }

                // Rebuilds the change manager when _configuration was replaced by a rollback, or
                // when this runs without LoadConfigurationFromFile having created one for it.
                if (ChangeManagerBoss.ChangeManager.Config != _configuration)
                {
                    ChangeManagerBoss.NewChangeManager(_configuration, ConnectedUnit == null);
                }

                // When a device is connected but no discovery result is pending, hardware-specific
                // settings come from the previous configuration and not from the loaded one.
                if (DiscoveredUnit == null && ConnectedUnit != null)
                {
                    ChangeManagerBoss.ChangeManager.RevertHardwareSpecificConfigsTo(_previousConfiguration);
                }

                // Sort Modules by ID because the Comm port used during Discovery expects them to be in consecutive order, 
                // but using LLT the Update Modules response to bulk GET_MODULES will not necessarily be sorted.  Files
                // supplied by Metrology will likely not have them in order so we need to preemptively sort them here.
                _configuration.Modules = _configuration.Modules.OrderBy(m => m.ID).ToList();
                if (_configuration.VirtualMeters != null)
                {
                    // Every element of every meter must sit on a module whose part number appears
                    // in PartsData.ElectricityModules. For example, if modules 0 and 1 exist but
                    // only module 0 has such a part, moduleElectricity is [0], and one element on
                    // module 1 wipes all meters.
                    List<AnElement> configElements = _configuration.VirtualMeters.SelectMany(vm => vm.Element).ToList();
                    List<int?> moduleElectricity = _configuration.Modules.Where(m => PartsData.ElectricityModules.Select(p => p.PartNumber).Contains(m.Part)).Select(m => m.ID).ToList();

                    foreach (var elem in configElements)
                    {
                        if (!moduleElectricity.Contains(elem.Module))
                        {
                            AppMessageBar.ErrorMessage = $"Element on Module {elem.Module:00} mismatch with available modules in configuration. Wiping meter points.";
                            _configuration.VirtualMeters = new List<Meter>(); // Wipe it out
                            // One mismatch is enough, because all meters have already been wiped.
                            break;
                        }
                    }
                }
                else
                {
                    SetupModuleSelector();
                }

                if (_configuration.PulseCounters?.Any() == true)
                {
                    // Checks each pulse counter's Pulse_Module against modules whose part number
                    // appears in PartsData.PulseCounterModules. The loop enumerates the original
                    // list, so replacing the property inside it does not disturb the iteration.
                    List<int?> modulePulser = _configuration.Modules.Where(m => PartsData.PulseCounterModules.Select(p => p.PartNumber).Contains(m.Part)).Select(m => m.ID).ToList();

                    foreach (var pc in _configuration.PulseCounters)
                    {
                        if (!modulePulser.Contains(pc.Pulse_Module))
                        {
                            AppMessageBar.ErrorMessage = "PulseCounter mismatch with available modules in configuration. Wiping pulse counters.";
                            _configuration.PulseCounters = new List<PulseCounter>(); // Wipe it out
                        }
                    }
                }

                // Runs after the module list has been sorted and rollbacks have settled, so the
                // slots reflect the final configuration.
                FillInPartsNumberView();

                // Modules typed Empty are treated like Invalid here. Meters and counters that use
                // them are removed, but the modules themselves stay.
                List<Module> invalidModules = _configuration.Modules.Where(m => m.ModuleType == PartNumberType.Invalid || m.ModuleType == PartNumberType.Empty).ToList();
                if (invalidModules.Any())
                {
                    // Remove meters using any invalid modules
                    var metersWithElementsOnInvalidModules = _configuration.VirtualMeters?
                        .Where(m => m.Element.Any(e => invalidModules.Any(mi => mi.ID == e.Module)))
                        .ToList();
                    if (metersWithElementsOnInvalidModules != null)
                    {
                        foreach (var meterWithElementsOnInvalidModule in metersWithElementsOnInvalidModules)
                        {
                            _configuration.VirtualMeters.Remove(meterWithElementsOnInvalidModule);
                        }
                    }

                    // Remove pulse counters using any invalid modules
                    var pulseCountersOnInvalidModules = _configuration.PulseCounters?
                        .Where(pc => invalidModules.Any(mi => mi.ID == pc.Pulse_Module))
                        .ToList();
                    if (pulseCountersOnInvalidModules != null)
                    {
                        foreach (var pulseCounterOnInvalidModules in pulseCountersOnInvalidModules)
                        {
                            _configuration.PulseCounters.Remove(pulseCounterOnInvalidModules);
                        }
                    }
                }

                // The handler only does anything when MfgDbConfigUpdate is set and the event comes
                // from the current configuration, and then only for UnitSerial changes. Each call
                // to this method adds another handler to the configuration object it is given.
                _configuration.PropertyChanged += (sender, args) =>
                {
                    if (MfgDbConfigUpdate != null && sender == _configuration)
                    {
                        if (args.PropertyName != nameof(UnitConfig.UnitSerial))
                            return;

                        _serialNoDebounceTimer.Restart();
                    }
                };

                // The timer is created once and reused on later loads; the handler above depends
                // on it existing whenever MfgDbConfigUpdate is set.
                if (MfgDbConfigUpdate != null && _serialNoDebounceTimer == null)
                {
                    _serialNoDebounceTimer = new DebounceTimer(
                        () =>
                        {
                            if (MfgDbConfigUpdate == null)
                                return;
                        },
                        300);
                }

                // Cleared after use, so the branch that copies hardware-specific settings applies
                // to later loads while a device stays connected.
                DiscoveredUnit = null;
                UpdateUserControlsAndMainAreaFromConfig();
                UpdateReportsFromConfig();
                // Checked only when there is at least one meter and IsValidNoFlex3P2PConfig holds;
                // the configuration's IsSealingConfiguration flag is kept equal to the checkbox.
                SealingConfigChk.Checked = (_configuration.VirtualMeters?.Any() == true) && _configuration.IsValidNoFlex3P2PConfig;
                _configuration.IsSealingConfiguration = SealingConfigChk.Checked;
            }
            catch(Exception ex)
            {
                SysDialog.Error((hadStructuralError
                    ? "This configuration has errors that require erasing the metrology configuration.\n"
                    : "The configuration on this meter caused an unrecoverable error that required erasing the metrology configuration.\n")
                    + ex.Message);

                // Clears the metering setup, so a configuration that failed halfway is not left
                // half-applied.
                ResetMeterPointPulseCounterConfiguration();
            }
        }

        private void sendToUnitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateUnitOnNetwork(null, true, false);
        }

        /// <summary>
        /// Starts a fresh unit. With saveDiscoveredState set, the pending discovery result is
        /// restored afterwards, whatever CreateNewUnit does to it.
        /// </summary>
        private void ResetConfigStateToDefaults(bool saveDiscoveredState = false)
        {
            var sav = DiscoveredUnit;
            CreateNewUnit();
            if (saveDiscoveredState)
                DiscoveredUnit = sav;
        }

        /// <summary>
        /// When connected, the password is changed with the button and the checkbox is hidden and
        /// cleared; when offline, the checkbox is shown instead.
        /// </summary>
        private void UpdateChangeButtons()
        {
            if (ConnectedUnit != null)
            {
                ChangePasswordBtn.Visible = true;
                ChangePasswordChk.Visible = false;
                ChangePasswordChk.Checked = false;
            }
            else
            {
                ChangePasswordBtn.Visible = false;
                ChangePasswordChk.Visible = true;
            }
        }

        /// <summary>
        /// The device menu items are enabled only when asked and a device is connected, and the
        /// send item then names that device's serial number and IP address.
        /// </summary>
        private void UpdateSendMenuItem(bool enable)
        {
            if (enable && ConnectedUnit != null)
            {
                SendToUnitMenuItem.Enabled = true;
                SendToUnitMenuItem.Text = $"&Update Device: {ConnectedUnit.SerialNo} at {ConnectedUnit.Ip} ...";
                DisconnectFromUnitMenuItem.Enabled = true;
                DisplayLogsMenuItem.Enabled = true;
            }
            else
            {
                SendToUnitMenuItem.Enabled = false;
                SendToUnitMenuItem.Text = $"&Update Device ...";
                DisconnectFromUnitMenuItem.Enabled = false;
                DisplayLogsMenuItem.Enabled = false;
            }
        }

        public string LoadedConfigurationFile { get; set; } = null;

        /// <summary>
        /// Delivers a command to the connected device by uploading it as a file. Control updates go
        /// through Invoke, so this can run off the UI thread.
        /// </summary>
        private void SendCommand(string command)
        {
            string path = string.Empty;
            try
            {
                // Returning here still runs the finally block: the menu item is re-enabled, and
                // because path is empty no file is deleted.
                if (ConnectedUnit == null)
                    return;

                Cursor.Current = Cursors.WaitCursor;
                this.Invoke(new MethodInvoker(()=> SendToUnitMenuItem.Enabled = false));

                // Uses a per-user folder under the system temp path; CreateDirectory does nothing
                // if the folder already exists.
                string appDataTempPath = Path.Combine(Path.GetTempPath(), "Dorsaro\\" + Environment.UserName + "\\G5");
                Directory.CreateDirectory(appDataTempPath);

                path = Path.Combine(appDataTempPath, UpdatesFile);
                File.WriteAllText(path, command);

                // Upload errors are shown by ScpPut's default handler rather than thrown, so the
                // temporary file is removed either way.
                ScpPut(path, RemoteUpdatesFilePath);
            }
            finally
            {
                this.Invoke(new MethodInvoker(() => SendToUnitMenuItem.Enabled = true));
                if(File.Exists(path))
                    File.Delete(path);
            }
        }

        public string RemoteUpdatesFilePath
        {
            get
            {
                string semVer = ConnectedUnit?.Sfg2.Replace("Svc", string.Empty).Trim() ?? "1.0.0.0";
                if (VersionCheck.CompareVersionStrings(semVer, "0.1.0.44") < 0)
                {
                    return UpdatesFileLinuxVerOlderThan_0_1_0_44;
                }
                return RemoteUpdatesFilePathVerGreaterThan_0_1_44;
            }
        }
        
        /// <summary>
        /// Uploads a file and returns true only if the upload completed. Errors go to errorAction
        /// on the UI thread, never to the caller. A caller that passes an Scp keeps ownership of
        /// it, and it is not closed here.
        /// </summary>
        private bool ScpPut(string filePath, string remotePath = null, Action<Exception> errorAction = null, Scp scp = null)
        {
            bool success = false;

            if (errorAction == null)
            {
                errorAction = ex =>
                {
                    SysDialog.Error( ex.Message, "File transfer error");
                };
            }

            // Records whether this method created the connection, so that finally closes only its
            // own.
            bool startedConnection = scp == null;

            scp ??= new Scp();
            try
            {
                try
                {
                    if (!scp.Connected)
                    {
                        // Credentials come from the form's user name and password boxes; the SSH
                        // port comes from the discovered unit and is 22 when there is none.
                        if (!scp.Connect(ConnectedUnit.Ip.ToString(), ConfigUserNameBox.Text, ConfigPasswordBox.Text, DiscoveredUnit?.SshPort ?? 22))
                            throw new ApplicationException("Host negotiation failed.");
                    }
                }
                catch (Exception ex)
                {
                    // A connect failure is reported once, and no upload is attempted.
                    this.Invoke(new MethodInvoker(() => errorAction(ex)));
                    return success;
                }

                // The default is read only after connecting, so it uses the version of the
                // currently connected unit.
                remotePath ??= RemoteUpdatesFilePath;

                try
                {
                    scp.UploadFile(filePath, remotePath);
                    success = true;
                }
                catch (Exception ex)
                {
                    this.Invoke(new MethodInvoker(() => errorAction(ex)));
                }
            }
            finally
            {
                if (startedConnection)
                    scp.Close();
            }
            return success;
        }

        /// <summary>
        /// Mirror of ScpPut for downloads. The default handler marshals the dialog to the UI thread
        /// itself, while a supplied errorAction runs on the calling thread.
        /// </summary>
        private bool ScpGet(string localFile, string remoteFile, Action<Exception> errorAction = null, Scp scp = null)
        {
            bool success = false;
            // Captured by the default handler as a variable, so changing it before the call
            // changes the dialog title.
            string errTitle = "File transfer error.";

            if (errorAction == null)
            {
                errorAction = ex =>
                {
                    this.Invoke(new MethodInvoker(() => SysDialog.Error(ex.Message, errTitle)));
                };
            }

            bool startedConnection = scp == null;

            scp ??= new Scp();
            try
            {
                try
                {
                    if (!scp.Connected)
                    {
                        if (!scp.Connect(ConnectedUnit.Ip.ToString(), ConfigUserNameBox.Text, ConfigPasswordBox.Text, DiscoveredUnit?.SshPort ?? 22))
                            throw new ApplicationException("Host negotiation failed.");
                    }
                }
                catch (Exception ex)
                {
                    // Changes the title the default handler shows for a connect failure; a
                    // supplied errorAction ignores it.
                    errTitle = "Could not connect to the device";
                    errorAction(ex);
                    return success;
                }

                try
                {
                    scp.DownloadFile(remoteFile, localFile);
                    success = true;
                }
                catch (Exception ex)
                {
                    errorAction(ex);
                }
            }
            finally
            {
                if (startedConnection) 
                    scp.Close();
            }
            return success;
        }

        /// <summary>
        /// Responds only to changes on the change manager's configuration. When the Modbus slave ID
        /// changes, the Modbus view is stopped before the new ID is applied, with 1 used when the
        /// ID is null.
        /// </summary>
        private void ConfigurationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UnitConfig rConfig = ChangeManagerBoss.ChangeManager.Config;

            if (sender == rConfig)
            {
                if (e.PropertyName == nameof(rConfig.Modbus_Slave_Id))
                {
                    ModbusViewUserCtrl.StopAndDisconnect();
                    ModbusViewUserCtrl.SlaveId = rConfig.Modbus_Slave_Id ?? 1;
                }
            }
        }
    }

}
