/*
 * Moves a unit's configuration between the form and a networked unit over SCP. Sending saves the
 * current configuration as a timestamped JSON file in a folder under the user's Personal folder
 * and uploads it. When messages are on and the unit's services version is new enough, it then
 * polls the unit for a result file and reports the outcome. Loading downloads the unit's system
 * state file to the same folder and may force a password change and download again. It then loads
 * that file into the form and enables the connected-unit controls. Both paths work through
 * ConnectedUnit, and edits to the unit serial restart a debounce timer.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Controls.MeterPoints;
using G5Config.Utility;
using MiraVik.Configuration;
using Point = System.Drawing.Point;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace G5Config
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Bundles lists of virtual meters, pulse counters and modules into one object.
        /// </summary>
        private class RestorePoint
        {
            public List<Meter> VirtualMeters { get; set; }
            public List<PulseCounter> PulseCounters { get; set; }
            public List<MiraVik.Configuration.Module> Modules { get; set; }
        }

        /// <summary>
        /// Matches a run of capitals followed by lowercase letters or digits, so "SlaveId" gives
        /// the matches "Slave" and "Id", while a lone capital with nothing after it does not match.
        /// </summary>
        private static readonly Regex capsRegex = new Regex("[A-Z]+[a-z0-9]+");

        /// <summary>
        /// Shape of config_result.json, which the unit writes after applying a configuration; the
        /// lowercase property names mirror the JSON keys.
        /// </summary>
        public class GatewayJsonResult
        {
            public bool result { get; set; }
            public List<string> errors { get; set; }
            public string timestamp { get; set; }
            /// <summary>
            /// Seconds since the Unix epoch; SendConfigurationToUnit adds them to the epoch to show
            /// the config date, so 86400 shows the day after the epoch.
            /// </summary>
            public int @int { get; set; }

            public string message { get; set; }
        }

        /// <summary>
        /// Acts only when MfgDbConfigUpdate is set, the sender is the form's own _configuration and
        /// the changed property is UnitSerial; every other notification leaves the debounce timer
        /// alone.
        /// </summary>
        private void ConfigurationSerialChanged(object sender, PropertyChangedEventArgs args) {
            if (MfgDbConfigUpdate == null || sender != _configuration) return;
            if (args.PropertyName != nameof(_configuration.UnitSerial))
                return;

            _serialNoDebounceTimer.Restart();
        }

        private void SerialNoDebounceElapsed() {
            if (MfgDbConfigUpdate == null) return;
            if (ConnectedUnit is null) return;
        }

        /// <summary>
        /// Being async void, no exception reaches the caller, so all work, including the awaited
        /// background task, sits in one try whose finally re-enables the send menu item on the UI
        /// thread.
        /// </summary>
        private async void SendConfigurationToUnit()
        {
            try
            {
                if (ConnectedUnit == null) return;

                var cm = ChangeManagerBoss.ChangeManager;
                // The change manager is notified of metrology changes before the configuration is
                // written out.
                await cm.NotifyMetrologyDetailsChanged(true);
                
                // Save current configuration with name {serial}_{mac}.json
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dorsaro");
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                // The "s" format gives a sortable local date and time, and every colon is then
                // removed, so a time of 14:05:09 becomes 140509; colons in the serial or MAC text
                // are removed too.
                var fileName = string.Format("Config_{0}_{1}_{2:s}.json", ConnectedUnit.SerialNo, ConnectedUnit.Mac, DateTime.Now).Replace(":", string.Empty);
                var filePath = Path.Combine(folder, fileName);

                await SaveConfigurationAsync(filePath);

                // Read on the UI thread before the background task starts, so one value governs
                // the whole send.
                var noMessages = UserSettingsService.Settings.F5NoMessages;
                await Task.Run(() => {
                    // One Scp object serves both the upload and the later polling for the result
                    // file.
                    var scp = new Scp();
                    // With messages off, upload errors are swallowed and nothing is reported.
                    if (noMessages) {
                        ScpPut(filePath, null, ex => { }, scp);
                    }
                    else {
                        // ScpPut reports failure through the callback, which marshals the error
                        // text to the UI thread; only a true return shows the success message.
                        if (ScpPut(filePath, null, ex => {
                                Invoke((MethodInvoker)(() => AppMessageBar.ErrorMessage = "The configuration was not sent due to an error."));
                            }, scp))
                        {
                            Invoke((MethodInvoker)(() => AppMessageBar.OkMessage = "Successfully sent the configuration. Metrology changes can take over 20 seconds to update."));
                        }
                    }
                    var version = ConnectedUnit?.LinuxServicesVersion.Replace("Svc", string.Empty).Trim();
                    // Polling runs only when messages are on, a unit is still connected and the
                    // comparison does not rank the reference version above the unit's services
                    // version, which has "Svc" stripped first.
                    if (!(noMessages || ConnectedUnit == null || VersionCheck.CompareVersionStrings("1.1.6-6", version) > 0))
                    {
                        // config gets applied several seconds after write, so we need to wait a bit before reading result
                        var resultFile = Path.Combine(folder, "config_result.json");
                        var timer = new Stopwatch();
                        GatewayJsonResult jsonResult = null;
                        timer.Start();
                        // The stopwatch starts before this 3 s wait, so the 10.5 s limit leaves
                        // about 7.5 s of polling: with 400 ms between tries and no transfer time,
                        // that is at most about 18 downloads, the first near 3.4 s.
                        Thread.Sleep(3000);

                        bool success;
                        do
                        {
                            Thread.Sleep(400);
                            success = ScpGet(resultFile, "/mnt/data/status/config_result.json", e => { }, scp);
                        } while (!success && timer.ElapsedMilliseconds < 10500);
                        // After a timeout the method ends with no message about the result.
                        if (success)
                        {
                            // The JSON is parsed on the background thread; only the message
                            // updates are marshalled to the UI.
                            jsonResult = JsonConvert.DeserializeObject<GatewayJsonResult>(File.ReadAllText(resultFile));
                            Invoke((MethodInvoker)(() => {
                                var dt = new DateTime(1970, 1, 1);
                                // A null result or a missing timestamp adds zero seconds, so the
                                // epoch day itself is shown.
                                dt = dt.AddSeconds(jsonResult?.@int ?? 0);
                                // A null result counts as a failure, and a missing message or
                                // error list falls back to fixed texts.
                                if (jsonResult?.result ?? false) {
                                    AppMessageBar.OkMessage = "The configuration was successful! Config date: " +
                                                              dt.ToShortDateString();
                                }
                                else {
                                    AppMessageBar.ErrorMessage = jsonResult?.message ?? "Meter returned an empty error";
                                    SysDialog.Warn("The following errors were returned by the meter:\n" +
                                                   string.Join("\n",
                                                       jsonResult?.errors ?? new List<string>() { "Meter did not specify the error." }));
                                }
                            }));
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches failures in notification, saving and the background work, which surface
                // here through the await.
                Invoke((MethodInvoker)(() => AppMessageBar.ErrorMessage = "The configuration was not sent due to an error."));
                SysDialog.Error(ex.Message, "Error sending configuration");
            }
            finally
            {
                Invoke((MethodInvoker)(() => SendToUnitMenuItem.Enabled = true));
            }
        }

        /// <summary>
        /// Writes the current configuration, with the report cards copied in, as indented JSON to filePath.
        /// </summary>
        private Task SaveConfigurationAsync(string filePath)
        {
            // Report cards are copied in and the JSON is built on the calling thread; only the
            // file write goes to the thread pool.
            UpdateReportsInConfig();
            var json = ConfigToJSON();
            return Task.Run(() => File.WriteAllText(filePath, json));
        }

        /// <summary>
        /// Acts only when a unit has been discovered, and turns every failure into a dialog rather
        /// than letting it escape this async void method.
        /// </summary>
        private async void LoadUnitFromNetwork()
        {
            if (DiscoveredUnit != null)
            {
                try
                {
                    // Form state is reset before any download, so a failed connection leaves the
                    // defaults in place.
                    ResetConfigStateToDefaults(true);
                    string filePath;
                    string version;
                    // Loops so that, after a forced password change, the state file is downloaded
                    // again with whatever credentials are then in the boxes.
                    while (true)
                    {
                        // Save current configuration with name {serial}_{mac}.json
                        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dorsaro");
                        if (!Directory.Exists(folder))
                            Directory.CreateDirectory(folder);

                        var fileName = string.Format("Config_{0}_{1}_{2:s}.json", DiscoveredUnit.SerialNo, DiscoveredUnit.Mac, DateTime.Now).Replace(":", string.Empty);
                        filePath = Path.Combine(folder, fileName);

                        try
                        {
                            using (var con = new Scp())
                            {
                                // A failed connection returns silently, with no dialog.
                                if (con.Connect(DiscoveredUnit.Ip.ToString(), ConfigUserNameBox.Text, ConfigPasswordBox.Text, DiscoveredUnit.SshPort))
                                {
                                    con.DownloadFile(SystemStateFile, filePath);
                                }
                                else
                                    return;
                            }
                        }
                        // A unit without a configuration is told apart by the outer handler.
                        catch (Exception ex) when (!(ex is ScpFileNotExistsException))
                        {
                            Invoke((MethodInvoker)(() => SysDialog.Error(ex.Message, "Error loading configuration.")));
                            return;
                        }

                        // ConnectedUnit is set before the version checks and stays set if they end
                        // the load early.
                        ConnectedUnit = DiscoveredUnit;
                        var behaviour = CustomBehaviour.GetCustomBehaviour();
                        // A missing services version ends the load with an error, before any
                        // password check.
                        if (string.IsNullOrEmpty(DiscoveredUnit.LinuxServicesVersion))
                        {
                            SysDialog.Error("Failed to establish services version. Cannot connect.");
                            return;
                        }
                        version = GetLinuxServicesVersion();
                        // The password change is forced when the custom behaviour requires it or
                        // none exists, the version supports login checks and the default password
                        // is in the box; if the change does not succeed, the load ends.
                        if ( version!=null &&
                             (behaviour?.IsPasswordCheckRequired ?? true) &&
                             UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.ConfigLoginChecks](version) && 
                             ConfigPasswordBox.Text == "utility" ) {
                            AppMessageBar.ErrorMessage = "You must change the default password before modifying the configuration of this device.";
                            ConnectedUnit = DiscoveredUnit;
                            if (!await ChangePassword()) {
                                return;
                            }
                            continue;
                        }
                        break;
                    }
                    UnitNetworkUserCtrl.ServicesVersion = version ?? string.Empty;
                    AppMessageBar.OkMessage = string.Format("Connected to {0} at {1}.", DiscoveredUnit.SerialNo, DiscoveredUnit.Ip);
                    // filePath and version hold the values from the last loop pass.
                    LoadConfigurationFromFile(filePath);
                    LoadedConfigurationFile = null; // Make sure next Save call will be "Save as ..." rather than "Save" (would save to downloaded file name).
                    Text = string.Format("{0}: Connected to {1} at {2}.", AppStartTitle, ConnectedUnit.SerialNo, ConnectedUnit.Ip);
                    UpdateSendMenuItem(true);
                    // A slave ID of zero is replaced with 1.
                    if (_configuration.Modbus_Slave_Id==0)
                        _configuration.Modbus_Slave_Id = 1;
                    // Removing the handler before adding it keeps exactly one
                    // ConfigurationPropertyChanged subscription, however often a unit is loaded.
                    _configuration.PropertyChanged -= ConfigurationPropertyChanged;
                    _configuration.PropertyChanged += ConfigurationPropertyChanged;

                    ModbusViewUserCtrl.SlaveId =  _configuration.Modbus_Slave_Id ?? 1;
                    var cm = ChangeManagerBoss.ChangeManager;
                    ModbusViewUserCtrl.SlaveId = NullOrAssignDefault(cm.Config.Modbus_Slave_Id, 1, d => cm.Config.Modbus_Slave_Id = d);
                    ModbusViewUserCtrl.SetConnectedUnit(ConnectedUnit, _configuration);
                    DisconnectFromUnitMenuItem.Enabled = true;
                    DisplayLogsMenuItem.Enabled = true;

                }
                catch (ScpFileNotExistsException)
                {
                    SysDialog.Info("This unit does not have a configuration yet. Create one and send it.");
                }
                catch (WinSCP.SessionRemoteException ex)
                {
                    SysDialog.Error(ex.Message, "Connection error");
                }
                catch (Exception ex)
                {
                    SysDialog.Error(ex.Message);
                }
            }
        }
    }
}
