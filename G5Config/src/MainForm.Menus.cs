/*
 * Handles the main window's startup, its menu and button actions, and sending configurations,
 * passwords and support-file requests to a connected unit. MainForm_Load loads an optional
 * manufacturing plugin, wires notifications and creates a blank configuration, and MainForm_Shown
 * then checks the license, the saved utility password and the program version. ConnectedUnit,
 * _configuration and ChangeManagerBoss.ChangeManager are shared by most handlers.
 * UpdateUnitOnNetwork is the single path for pushing changes to the unit, and ChangePassword
 * reuses it before checking the result on a background thread. Long network work runs in Task.Run,
 * and UI updates from there go through Invoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Utility;
using MiraVik.Configuration;
using UnitDiscovery2;
using static G5Config.Utility.ExtensionMethods;
using Cursor = System.Windows.Forms.Cursor;

namespace G5Config
{
    public partial class MainForm : Form

    {
        /// <summary>
        /// Sends either a partial JSON command (partialUpdate) or the whole configuration to
        /// ConnectedUnit. With verify set, an invalid configuration is reported and nothing is
        /// sent. With noMessages set, exception messages are not shown, though validation errors
        /// still are. The method contains no await, so it runs to completion before its caller
        /// continues.
        /// </summary>
        private async void UpdateUnitOnNetwork(string partialUpdate = null, bool verify = true, bool noMessages = false)
        {
            var cur = Cursor.Current;
            var config = ChangeManagerBoss.ChangeManager.Config;

            try
            {
                // Without a unit there is nothing to send, and this returns before the cursor or
                // menu item are touched.
                if (ConnectedUnit == null) return;

                if (verify && !config.ValidateConfig())
                {
                    SysDialog.Error("This configurations contains errors.\n" + config.ValidationErrorsString);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                SendToUnitMenuItem.Enabled = false;

                // Builds a per-user folder under the temp path. For example, user "sam" gives
                // <temp>\Dorsaro\sam\G5, which is created if it is missing.
                string folder = Path.GetTempPath();
                folder = Path.Combine(folder, "Dorsaro\\" + Environment.UserName + "\\G5");

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                var filePath = Path.Combine(folder, UpdatesFile);

                try
                {
                    // The Modbus view is disconnected before sending and is reconnected in the
                    // finally block below, whether the send succeeds or throws.
                    ModbusViewUserCtrl.StopAndDisconnect();

                    UpdateReportsInConfig();

                    if (partialUpdate != null)
                        SendCommand(partialUpdate);
                    else
                        SendConfigurationToUnit();
                }
                finally
                {
                    // File.Delete does not throw when the file does not exist, so this cleanup is
                    // harmless if the send never wrote UpdatesFile.
                    File.Delete(filePath);

                    Cursor.Current = cur;
                    var cm = ChangeManagerBoss.ChangeManager;

                    // The view's slave id comes from the configuration, with 1 given as the
                    // default and a setter callback that writes a default back into the
                    // configuration.
                    ModbusViewUserCtrl.SlaveId = NullOrAssignDefault(cm.Config.Modbus_Slave_Id,
                        1, d => cm.Config.Modbus_Slave_Id = d);

                    ModbusViewUserCtrl.SetConnectedUnit(ConnectedUnit, _configuration);
                }
            }
            catch (Exception ex)
            {
                if (!noMessages)
                {
                    SysDialog.Error(ex.Message, "Connection error");
                }
            }
        }

        /// <summary>
        /// Window title captured at load; disconnecting restores it.
        /// </summary>
        public string AppStartTitle { get; set; }

        /// <summary>
        /// Instance created from the manufacturing plugin, or null when the plugin is absent or has
        /// no matching type.
        /// </summary>
        public IG5ConfigUpdate MfgDbConfigUpdate { get; protected set; }

        public Type[]? MfgDbTypes { get; protected set; }

        public Assembly? MfgDbApiAsm { get; protected set; }

        /// <summary>
        /// Keeps the form disabled while setup runs, and the finally block re-enables it even if a
        /// step throws.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)  
        {
            Enabled = false;

            try
            {
                // The program's own folder; unlike Application.StartupPath it is also the test assembly's folder
                // when a test host starts MainForm.
                var mfgPlugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "G5MfgDbApi.dll");
                // Serial and MAC editing start off and are switched on only once a plugin type has
                // been instantiated, so a missing or broken plugin leaves them disabled.
                UnitInfoUserCtrl.NewSerialFunctionEnabled = false;
                UnitNetworkUserCtrl.MacAddressBoxEditingEnabled = false;

                if (File.Exists(mfgPlugin))
                {
                    try
                    {
                        MfgDbApiAsm = Assembly.LoadFile(mfgPlugin);
                        MfgDbTypes = MfgDbApiAsm.GetTypes();
                        // Picks the first exported type that implements an interface named
                        // "IG5ConfigUpdate", matched by name rather than by type identity.
                        var type = MfgDbTypes.FirstOrDefault(t => t.GetInterface("IG5ConfigUpdate") != null);
                        if (type != null && !string.IsNullOrEmpty(type.FullName))
                        {
                            MfgDbConfigUpdate = MfgDbApiAsm.CreateInstance(type.FullName) as IG5ConfigUpdate;
                            UnitInfoUserCtrl.NewSerialFunctionEnabled = true;
                            UnitNetworkUserCtrl.MacAddressBoxEditingEnabled = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any load, type-scan or construction failure lands here; the form still
                        // finishes loading without the plugin features.
                        SysDialog.Warn("The manufacturing plugin exists in the fhe install folder but could not be loaded.");
                    }
                }

                InitConfigPropertyNotifications();
                SetupMeterPointTabNotifications();

                // Both values are captured before any unit is loaded, so they hold the designer's
                // startup text.
                AppStartTitle = Text;
                SendMenuStartText = SendToUnitMenuItem.Text;

                // Called directly to build the initial blank configuration through CreateNewUnit.
                NewConfigMenuItem_Click(null, null);

                ConfigPasswordBox.Select();

                //
                //  Block mouse wheel from changing values in numbox controls
                //
                ThreePhaseNumBox.MouseWheel += OnNumBoxOnMouseWheel;
                TwoPhaseNumBox.MouseWheel += OnNumBoxOnMouseWheel;
                SinglePhaseNumBox.MouseWheel += OnNumBoxOnMouseWheel;
                NumPulseCountersBox.MouseWheel += OnNumBoxOnMouseWheel;

                ModbusViewUserCtrl.SetConnectedUnit(null, null);

                // NumericUpDown checks HandledMouseEventArgs.Handled before stepping its value, so
                // marking the event handled stops the wheel from changing it.
                void OnNumBoxOnMouseWheel(object? o, MouseEventArgs args)
                {
                    if (args is HandledMouseEventArgs hargs)
                        hargs.Handled = true;
                }

            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Unsubscribes itself before opening the page, so the message bar opens it only on the
        /// first click.
        /// </summary>
        protected void UpdateClickHandler(object? sender, EventArgs e)
        {
            AppMessageBar.UserClickedBar -= UpdateClickHandler;
            System.Diagnostics.Process.Start("https://www.dorsaro.com/support");
        }

        public string SendMenuStartText { get; set; }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            var dlg = new AboutDlgBox();
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// A password must be entered before connecting. Once the dialog closes with a non-null
        /// Info, the discovered unit is stored and its configuration is loaded.
        /// </summary>
        private void ConnectToUnitMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ConfigPasswordBox.Text))
            {
                AppMessageBar.ErrorMessage = "Please specify a password in the credentials box of the General tab.";
                ErrorBlinker.BlinkRed(ConfigPasswordBox);
                return;
            }

            var connect = new ConnectForm();
            connect.StartPosition = FormStartPosition.CenterParent;
            connect.ShowDialog(this);

            if (connect.Info != null)
            {
                DiscoveredUnit = connect.Info;
                LoadUnitFromNetwork();
            }
        }

        private void NewConfigMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewUnit();
        }

        public string GetNewGuid()
        {
            return UnitConfig.GetNewGuid();
        }

        /// <summary>
        /// Keeps the current configuration so it can be put back if UnitConfig.CreateNew returns
        /// null. On success it sets the services version (empty when no unit is connected), starts
        /// a new change manager and refreshes the UI.
        /// </summary>
        private void CreateNewUnit()
        {
            _previousConfiguration = _configuration;
            _configuration = UnitConfig.CreateNew();

            if(_configuration == null)
            {
                SysDialog.Error("A new configuration could not be created because there is an error in the specified JSON.");
                _configuration = _previousConfiguration;
                return;
            }

            UnitNetworkUserCtrl.ServicesVersion = GetLinuxServicesVersion();

            // The second argument is true only when no unit is connected, which is the case
            // straight after a disconnect.
            ChangeManagerBoss.NewChangeManager(_configuration, ConnectedUnit == null);

            ProcessNewConfiguration();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ModbusViewUserCtrl.StopAndDisconnect();
        }

        private void DisconnectFromUnitMenuItem_Click(object sender, EventArgs e)
        {
            // The order matters: ConnectedUnit is cleared before CreateNewUnit, so the new
            // configuration sees no unit, gets an empty services version and passes true to
            // NewChangeManager.
            ModbusViewUserCtrl.StopDisconnectAndClearAll();

            Text = AppStartTitle;
            DiscoveredUnit = null;
            ConnectedUnit = null;
            UpdateSendMenuItem(false);
            CreateNewUnit();
        }

        /// <summary>
        /// Maps a module part number to its CT type by checking the lists in a fixed order, so the
        /// first list containing the part wins. An unknown or null part number gives NONE.
        /// </summary>
        private PartsData.CtType GetCtTypeForModule(string module)
        {
            if (PartsData.EightyMilliampModules.Any(m => m.PartNumber == module)) return PartsData.CtType.CT80MA;
            if (PartsData.HundredMilliampModules.Any(m => m.PartNumber == module)) return PartsData.CtType.CT100MA;
            if (PartsData.MilliVolt333Modules.Any(m => m.PartNumber == module)) return PartsData.CtType.CT333V;
            if (PartsData.PulseCounterModules.Any(m => m.PartNumber == module)) return PartsData.CtType.CTPULSE;
            return PartsData.CtType.NONE;
        }

        private void SetGlobalMarketingNameInfo()
        {
            // Joins the three model parts and upper-cases them. For example, "g5", "100" and "x"
            // give "G5-100-X", and a null part leaves an empty segment, such as "G5--X".
            BannerModelName.Text = $"{_configuration.ModelPrefix}-{_configuration.ModelNum}-{_configuration.ModelSuffix}".ToUpper();
        }

        /// <summary>
        /// Shows or hides the panel and keeps the button in step: when visible, it is checked and
        /// shows ▼ before the caption; when hidden, it is unchecked and shows ▲.
        /// </summary>
        private void AdjustDropDownPanelState(CheckBox btn, Control ctrl, string btnText, bool visible)
        {
            if (visible)
            {
                ctrl.Visible = true;
                btn.Text = "▼ " + btnText;
                btn.Checked = true;
            }
            else
            {
                ctrl.Visible = false;
                btn.Text = "▲ " + btnText;
                btn.Checked = false;
            }
        }

        /// <summary>
        /// The three drop-down buttons act as a group where opening one closes the other two. The
        /// closes go through _eventFilter.SetAndIgnore, and each handler returns early when
        /// IsIgnored reports its own button; this is what stops the handlers from setting each
        /// other off in a chain.
        /// </summary>
        private void BadgeNumbersBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(BadgeNumbersBtn))
                return;
            
            AdjustDropDownPanelState(BadgeNumbersBtn, DropDownBadgeNumberUserCtrl, "&Badge Numbers ...", BadgeNumbersBtn.Checked);
            // Only the badge-number panel is refreshed when its state changes; the other two
            // handlers do no refresh.
            DropDownBadgeNumberUserCtrl.RefreshUiAsNeeded();
            _eventFilter.SetAndIgnore(MeterDialsBtn,
                () => AdjustDropDownPanelState(MeterDialsBtn, DropDownMeterDialsUserCtrl, "&Meter Dials ...", false));
            _eventFilter.SetAndIgnore(PhaseAllocationBtn,
                () => AdjustDropDownPanelState(PhaseAllocationBtn, DropDownPhaseAllocationUserCtrl, "&Phase Allocation ...", false));
        }

        private void MeterDialsBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(MeterDialsBtn))
                return;

            AdjustDropDownPanelState(MeterDialsBtn, DropDownMeterDialsUserCtrl, "&Meter Dials ...", MeterDialsBtn.Checked);
            _eventFilter.SetAndIgnore(BadgeNumbersBtn,
                () => AdjustDropDownPanelState(BadgeNumbersBtn, DropDownBadgeNumberUserCtrl, "&Badge Numbers ...", false));
            _eventFilter.SetAndIgnore(PhaseAllocationBtn,
                () => AdjustDropDownPanelState(PhaseAllocationBtn, DropDownPhaseAllocationUserCtrl, "&Phase Allocation ...", false));
        }

        private void PhaseAllocationBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(PhaseAllocationBtn))
                return;

            AdjustDropDownPanelState(PhaseAllocationBtn, DropDownPhaseAllocationUserCtrl, "&Phase Allocation ...", PhaseAllocationBtn.Checked);
            _eventFilter.SetAndIgnore(BadgeNumbersBtn,
                () => AdjustDropDownPanelState(BadgeNumbersBtn, DropDownBadgeNumberUserCtrl, "&Badge Numbers ...", false));
            _eventFilter.SetAndIgnore(MeterDialsBtn,
                () => AdjustDropDownPanelState(MeterDialsBtn, DropDownMeterDialsUserCtrl, "&Meter Dials ...", false));
        }

        /// <summary>
        /// If the license is still not accepted after the dialog, the form is closed. The saved
        /// password load and the version check come after this check.
        /// </summary>
        private async void MainForm_Shown(object sender, EventArgs e)
        {
            if (!Legal.HasAcceptedLicense())
            {
                var form = new LicenseForm();
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
                if (!Legal.HasAcceptedLicense())
                {
                    Close();
                }
            }

            LoadDefaultUtiltyPassword();
            // A positive result subscribes UpdateClickHandler, which removes itself on the first
            // click.
            var newVersionAvailable = await VersionCheck.NewVersionAvailable();
            if (newVersionAvailable)
            {
                AppMessageBar.UserClickedBar += UpdateClickHandler;
                AppMessageBar.OkMessage =
                    "A NEW version of the Dorsaro Gateway Configuration Tool is available. Click here to update.";
            }

        }

        /// <summary>
        /// Protects the password with SameLogon scope and stores it Base64-encoded in user
        /// settings. If any step throws, the box is cleared, which raises TextChanged once more and
        /// attempts to save an empty value.
        /// </summary>
        private void SaveDefaultUtilityPassword()
        {
            try
            {
                var pwd = Convert.ToBase64String(DataProtection.EncryptInMemoryData(
                    System.Text.Encoding.UTF8.GetBytes(DefaultUtilityPasswordBox.Text),
                    System.Security.Cryptography.MemoryProtectionScope.SameLogon));

                Properties.Settings.Default.DefaultUtilityPassword = pwd;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
                DefaultUtilityPasswordBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Reverses SaveDefaultUtilityPassword. Empty or corrupt settings, or data that cannot be
        /// decrypted under the current logon, throw and leave the box empty. Setting Text raises
        /// TextChanged, so a successful load is saved again straight away.
        /// </summary>
        private void LoadDefaultUtiltyPassword()
        {
            try
            {
                var encd = Properties.Settings.Default.DefaultUtilityPassword;
                var data = Convert.FromBase64String(encd);
                data = DataProtection.DecryptInMemoryData(data,
                    System.Security.Cryptography.MemoryProtectionScope.SameLogon);
                encd = System.Text.Encoding.UTF8.GetString(data);

                DefaultUtilityPasswordBox.Text = encd;
            }
            catch (Exception)
            {
                DefaultUtilityPasswordBox.Text = string.Empty;
            }
        }

        private void LicenseMenuItem_Click(object sender, EventArgs e)
        {
            var form = new LicenseForm();
            form.SetDisplayOnly(false);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
        }

        /// <summary>
        /// Returns an empty string when no unit is connected and null when the unit's version
        /// string does not match _svcRx. Otherwise it joins regex groups 1, 2, 3 and 5 with dots,
        /// leaving out group 4.
        /// </summary>
        private string GetLinuxServicesVersion()
        {
            if (ConnectedUnit == null)
                return string.Empty;

            var m = _svcRx.Match(ConnectedUnit.LinuxServicesVersion);
            if (!m.Success)
                return null;

            return $"{m.Groups[1]}.{m.Groups[2]}.{m.Groups[3]}.{m.Groups[5]}";
        }

        /// <summary>
        /// Builds a password-protected support archive (.dpt) from a file copied off the unit.
        /// DisplayLogsMenuItem is disabled for the whole operation, and the outer finally
        /// re-enables it on every path, including the early returns.
        /// </summary>
        private async void SaveLogsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DisconnectFromUnitMenuItem.Enabled)
                    return;

                if (ConnectedUnit == null)
                    return;

                Invoke((MethodInvoker)(() =>
                {
                    DisplayLogsMenuItem.Enabled = false;
                }));

                // "messages" is the default remote log name; units reporting the Syslog feature
                // use "syslog" instead. The name is used only on the path without DownloadBin.
                string logFile = "messages";

                var tmpFile = Path.GetTempFileName();
                var fwVersion = GetLinuxServicesVersion();
                if (fwVersion != null)
                {
                    if (UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.Syslog](fwVersion))
                    {
                        logFile = "syslog";
                    }

                    var config = ChangeManagerBoss.ChangeManager.Config;

                    var sf = new SaveFileDialog
                    {
                        InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                        CheckPathExists = true,
                        AddExtension = true,
                        OverwritePrompt = true
                    };
                    sf.AddExtension = true;

                    sf.Filter = "Meter Support (*.dpt)|*.dpt";

                    // For example, serial "A1" and MAC "ab:cd" give
                    // "Meter_Support_A1_AB:CD_<n>.dpt", where n is the value returned by
                    // PhTimeZone.GetUnixUtcTimeStampFromOperatingSystem.
                    var saveTo = string.Format(
                        "Meter_Support_{0}_{1}_{2}.dpt", ConnectedUnit.SerialNo,
                        ConnectedUnit.Mac.ToUpper(),
                        PhTimeZone.GetUnixUtcTimeStampFromOperatingSystem());
                    sf.FileName = saveTo;

                    Func<string> fn = () => string.Join("", new[] { 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' });

                    // Units with DownloadBin are first told to generate a dump, and the dump file
                    // is then fetched. Other units have their log file copied directly from
                    // /var/log.
                    if (UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.DownloadBin](fwVersion))
                    {
                        if (sf.ShowDialog(this) == DialogResult.OK)
                        {
                            // Removing an existing file means the zip below starts from an empty
                            // archive rather than adding to whatever was already at that path.
                            if (File.Exists(sf.FileName))
                            {
                                File.Delete(sf.FileName);
                            }

                            Invoke((MethodInvoker)delegate
                            {
                                AppMessageBar.OkMessage = "Please wait for operation to finish.";
                            });

                            await Task.Run(() =>
                            {
                                // The Generate_Dump command runs off the UI thread and must finish
                                // before the retrieval loop starts polling for the dump.
                                SendCommand("{\n" +
                                            "\"Generate_Dump\":0\n" +
                                            "}");
                            });

                            saveTo = sf.FileName;

                            var scp = new Scp();

                            try
                            {
                                await Task.Run(() =>
                                               {
                                                   var retryCount = 9;
                                                   while (retryCount != 0)
                                                   {
                                                       try
                                                       {
                                                           // Each attempt waits 7 seconds first, giving the
                                                           // unit time to write the dump requested above. Each
                                                           // failed attempt uses up one of the 9 tries,
                                                           // and a successful ScpGet ends the loop. Nine
                                                           // failed attempts add up to 63 seconds of waiting.
                                                           Thread.Sleep(7000);

                                                           // The remote file name includes the configuration's
                                                           // UnitSerial, so it must match the serial the unit
                                                           // uses when it writes its dump.
                                                           if (ScpGet(
                                                               tmpFile,
                                                               $"/mnt/data/status/meter_{config.UnitSerial}.dump", ex => { },
                                                               scp))
                                                               retryCount = 0;
                                                           else
                                                               retryCount--;
                                                       }
                                                       catch
                                                       {
                                                           retryCount--;
                                                       }
                                                   }
                                               });
                            }
                            finally
                            {
                                // The Scp session is closed whether the retries succeed or all
                                // nine fail.
                                scp.Close();
                            }
                        }

                    }
                    else if (sf.ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(sf.FileName))
                        {
                            File.Delete(sf.FileName);
                        }

                        saveTo = sf.FileName;

                        await Task.Run(() =>
                        {
                            ScpGet(tmpFile,
                                "/var/log/" + logFile);
                        });
                    }

                    // The current directory is moved to the target folder while the archive is
                    // written and restored in the finally block, which also deletes the temporary
                    // file.
                    var sd = Directory.GetCurrentDirectory();

                    try
                    {
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(saveTo) ?? "C:\\");

                        using (var zip = new Ionic.Zip.ZipFile(saveTo))
                        {
                            // The archive is protected with the string returned by fn and
                            // compressed with BZip2; the temporary file is its only entry.
                            zip.Password = fn();
                            zip.CompressionMethod = Ionic.Zip.CompressionMethod.BZip2;
                            zip.AddFile(tmpFile);
                            zip.Save();
                            Invoke((MethodInvoker)delegate
                            {
                                AppMessageBar.OkMessage = "Support file was successfully created.";
                            });
                        }


                    }
                    finally
                    {
                        Directory.SetCurrentDirectory(sd);

                        if (File.Exists(tmpFile))
                        {
                            File.Delete(tmpFile);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in the steps above, including file, network or zip errors, is
                // reported only as this generic message.
                Invoke((MethodInvoker)delegate
                {
                    AppMessageBar.ErrorMessage = "Error obtaining support file.";
                });
            }
            finally
            {
                Invoke((MethodInvoker)delegate
                {
                    DisplayLogsMenuItem.Enabled = true;
                });
            }
        }

        /// <summary>
        /// Re-entry guard that stops a second password change from starting while one is still
        /// being verified.
        /// </summary>
        private bool ChangingPassword { get; set; }
        /// <summary>
        /// Returns true only when the unit confirms the new password. A cancelled dialog, or a
        /// dialog where the two new entries differ, returns false without sending anything.
        /// </summary>
        private async Task<bool> ChangePassword()
        {
            var result = false;

            if (ChangingPassword)
            {
                AppMessageBar.ErrorMessage = "Please wait while previous password operation finishes.";
                return result;
            }

            // Captured before the dialog opens, so the verification targets the unit that was
            // connected when the change began.
            var connectedUnit = ConnectedUnit;

            var changePwdFrm = new ChangePasswordFrm();
            changePwdFrm.CurrentPassword = ConfigPasswordBox.Text;
            changePwdFrm.StartPosition = FormStartPosition.CenterParent;
            if (DialogResult.OK == changePwdFrm.ShowDialog(this))
            {
                ChangingPassword = true;
                try
                {
                    if (changePwdFrm.NewPasswordSame)
                    {
                        var newPwd = changePwdFrm.NewPassword1;

                        // JsonConvert.ToString adds the quotes and escapes the password, so a
                        // value such as ab"c becomes "ab\"c". It is sent without validation and
                        // with messages suppressed.
                        UpdateUnitOnNetwork($"{{\n" +
                            $"\"Util_Pwd\":{Newtonsoft.Json.JsonConvert.ToString(newPwd)}\n" +
                            $"}}", false, true);

                        AppMessageBar.OkMessage = "Verifying that the password operation was successful. This will take about 10 seconds.";

                        await Task.Run(() =>
                        {
                            if (connectedUnit != null)
                            {
                                // Runs on a worker thread, so the UI changes below go through
                                // Invoke. If the call returns refreshed unit info, it replaces
                                // ConnectedUnit.
                                if (connectedUnit.SetNewPassword(3, newPwd, out var info, "admin", changePwdFrm.CurrentPassword, 30 * 1000))
                                {
                                    if(info != null)
                                        ConnectedUnit = info;
                                    Invoke((MethodInvoker)delegate
                                    {
                                        AppMessageBar.OkMessage = "Password was successfully changed.";
                                        ConfigPasswordBox.Text = newPwd;
                                    });
                                    // Set inside the worker lambda; it is read only after the
                                    // await completes, so the returned value reflects the outcome.
                                    result = true;
                                }
                                else
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        AppMessageBar.ErrorMessage = "Could not verify that the password was changed correctly.";
                                    });
                                }
                            }
                        });
                    }
                }
                finally
                {
                    // Cleared on every path, so a failed verification does not block the next change.
                    ChangingPassword = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Requires a connected unit and otherwise only reports an error; the Boolean result of
        /// ChangePassword is not used here.
        /// </summary>
        private async void ChangePasswordBtn_Click(object sender, EventArgs e)
        {
            if (ConnectedUnit == null)
            {
                AppMessageBar.ErrorMessage = "Please connect to a unit first.";
                return;
            }

            await ChangePassword();
        }

        /// <summary>
        /// Every edit, including the one made by LoadDefaultUtiltyPassword, saves the value to
        /// settings.
        /// </summary>
        private void DefaultUtilityPasswordBox_TextChanged(object sender, EventArgs e)
        {
            SaveDefaultUtilityPassword();
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose(), and then lets
        /// the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
