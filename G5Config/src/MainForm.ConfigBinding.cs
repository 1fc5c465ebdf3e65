/*
 * Binds the unit configuration held by ChangeManagerBoss's change manager to the main form's
 * controls, and back again. Load paths fill pulse counter widgets, unit info, comms values and
 * report controls from the config. Change handlers push comms and module selections into the
 * config, and they cap the phase-element and pulse-counter boxes against the availability counts
 * the change manager reports. _eventFilter marks controls whose change events must be skipped
 * while their values are set from code. Save validates the config, copies the report controls into
 * it and writes it as indented JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Controls.MeterPoints;
using G5Config.Utility;
using MiraVik.Configuration;
using Newtonsoft.Json;
using MiraVik;
using log4net;

// ReSharper disable TooManyDeclarations
// ReSharper disable ConditionIsAlwaysTrueOrFalse

namespace G5Config
{
    public partial class MainForm : Form
    {
        // Private Properties
        #region Private Properties

        public ChangeManagerNotificationBase ChangeManagerBoss { get; } = new ChangeManagerNotificationBase();
        /// <summary>
        /// Flashes a control red through BlinkRed whenever its input is rejected, corrected or
        /// missing in the handlers below.
        /// </summary>
        private readonly BlinkControl ErrorBlinker = new BlinkControl();

        /// <summary>
        /// Shared by the change handlers in this file: each of them checks IsIgnored for its
        /// control and returns early, so values set from code inside Ignore or SetAndIgnore are not
        /// handled as user edits.
        /// </summary>
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();

        #endregion

        Regex _svcRx = new Regex(@"(\d+)\.(\d+)\.(\d+)(\.|-)(\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Rebuilds the pulse counter panel from the current config, reusing one pool of
        /// PulseCounterCtrl instances across reloads.
        /// </summary>
        private void ClearAndCreatePulseCounterControls()
        {
            // The pool is created once with MaxNumMeterPointsAndPulseCounters entries and kept for
            // later calls, so a reload rebinds existing controls instead of allocating new ones.
            if (_pulseCounterCtrls == null)
            {
                // instantiate all the pulse counter UI widgets used to collect values from the UI
                _pulseCounterCtrls = new PulseCounterCtrl[MaxNumMeterPointsAndPulseCounters];
                for (var i = 0; i < MaxNumMeterPointsAndPulseCounters; i++)
                    _pulseCounterCtrls[i] = new PulseCounterCtrl();
            }

            // The panel is emptied before the config check, so a missing config leaves it empty
            // rather than showing stale counters.
            RemoveAllPulseCountersFromLayoutPanel();

            var config = ChangeManagerBoss?.ChangeManager?.Config;
            if (config == null)
            {
                return;
            }

            try
            {
                // A null list and an empty list are treated alike: no controls are added and the
                // panel is simply made visible again in the finally block.
                if (config.PulseCounters?.Any() == true)
                {
                    
                    ShowHideMeterPointAndPulseCounterPanels();
                    PulseCounterLayoutPanel.Visible = false;//when add the 48 children, no size change fired so StackPanel.Visibility used to stop pulse counter panel resize while updating

                    // Add Each Meter Point into UI control and associate config object.
                    var currentPc = 0;
                    // Pool slots are filled in config order, so the config may hold at most
                    // MaxNumMeterPointsAndPulseCounters pulse counters, the size of the pool.
                    foreach (var pc in config.PulseCounters)
                    {
                        var ctrl = _pulseCounterCtrls[currentPc++];
                        ctrl.BadgeNumber = pc.Pulse_Badge;
                        // Missing circuit, module and scale values are shown as -1; badge, name
                        // and index are copied unchanged.
                        ctrl.Circuit = pc.Pulse_Circuit ?? -1;
                        ctrl.Module = pc.Pulse_Module ?? -1;
                        ctrl.PulseCounterName = pc.Pulse_Name;
                        ctrl.PulseScale = pc.Pulse_Scale ?? -1;
                        ctrl.Index = pc.Index;

                        // The control keeps a reference to the config's own pulse counter object
                        // and is subscribed to change notifications, which ties its edits to that
                        // entry.
                        ctrl.PcCounter = pc;
                        PulseCounterLayoutPanel.Controls.Add(ctrl);
                        ChangeManagerBoss.SubscribeToNotifications(ctrl);
                    }
                }
            }
            finally { PulseCounterLayoutPanel.Visible = true; }
        }

        /// <summary>
        /// Counts the elements the phase boxes currently claim: three per three-phase meter, two
        /// per two-phase meter and one per single-phase meter. For example, 2, 1 and 3 give 6 + 2 +
        /// 3 = 11.
        /// </summary>
        public int TotalElementsAllocatedInUi => (int)((ThreePhaseNumBox.Value * 3)
                                                       + (TwoPhaseNumBox.Value * 2)
                                                       + (SinglePhaseNumBox.Value));

        /// <summary>
        /// Steps the changed box back by one when no elements are left, or when the UI total now
        /// exceeds what the change manager says is available.
        /// </summary>
        private void HandlePhaseNumericChange(NumericUpDown ctrl)
        {
            // The correction runs inside SetAndIgnore for the same control, so the ValueChanged
            // raised by the decrement reaches a handler that returns early.
            _eventFilter.SetAndIgnore(ctrl, () =>
            {
                // make sure another config change from another ui control has not blown the validation
                if (ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure == 0 && ctrl.Value > 0)
                {
                    ctrl.Value -= 1;
                    ErrorBlinker.BlinkRed(ctrl);
                }
                // For example, with 9 elements available and boxes at 2, 1 and 3 (total 11), the
                // box just raised loses one step. Only that one box is corrected, even if the
                // total still exceeds the limit.
                if (TotalElementsAllocatedInUi > ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure && ctrl.Value > 0)
                {
                    ctrl.Value -= 1;
                    ErrorBlinker.BlinkRed(ctrl);
                }
            });
        }

        /// <summary>
        /// The three phase boxes share this pattern: skip filtered events, correct the value, then
        /// refresh the available-element display.
        /// </summary>
        private void ThreePhaseNumBox_ValueChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(ThreePhaseNumBox))
            {
                return;
            }

            HandlePhaseNumericChange(ThreePhaseNumBox);

            // The display is refreshed after the correction, so it shows the count left once any
            // rollback has been applied.
            DisplayNumberOfElementsAvailable();
        }

        private void TwoPhaseNumBox_ValueChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(TwoPhaseNumBox))
            {
                return;
            }

            HandlePhaseNumericChange(TwoPhaseNumBox);

            DisplayNumberOfElementsAvailable();
        }

        private void SinglePhaseNumBox_ValueChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(SinglePhaseNumBox))
            {
                return;
            }

            HandlePhaseNumericChange(SinglePhaseNumBox);

            DisplayNumberOfElementsAvailable();
        }

        /// <summary>
        /// Zero pulse counters are always accepted. A nonzero value is reset to zero when none are
        /// available, and it is stepped back by one when it exceeds the available count.
        /// </summary>
        private void NumPulseCountersBox_ValueChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(NumPulseCountersBox))
            {
                return;
            }

            _eventFilter.SetAndIgnore(NumPulseCountersBox, () =>
            {
                // make sure another config change from another ui control has not blown the validation

                if (NumPulseCountersBox.Value == 0)
                {
                    return;
                }

                // For example, with 0 available, a value of 3 is set straight back to 0.
                if (ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure == 0 && NumPulseCountersBox.Value != 0)
                {
                    ErrorBlinker.BlinkRed(NumPulseCountersBox);
                    NumPulseCountersBox.Value = 0;
                    return;
                }

                // For example, with 4 available, a value of 5 becomes 4. Only one step is taken
                // per event.
                if (NumPulseCountersBox.Value > ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure)
                {
                    ErrorBlinker.BlinkRed(NumPulseCountersBox);
                    NumPulseCountersBox.Value -= 1;
                }
            });
        }

        /// <summary>
        /// Runs while the sealing box is checked. Any result other than true from
        /// IsValidNoFlex3P2PConfig, including null, counts as non-compliant, and the offending
        /// meter points are listed in the warning.
        /// </summary>
        private void ValidateConfigurationSealingCheck()
        {
            if (ChangeManagerBoss?.ChangeManager?.Config.IsValidNoFlex3P2PConfig != true && SealingConfigChk.Checked)
            {
                if (SysDialog.WarnYesNo("These meter points do not comply with sealing rules:\n\n" + ChangeManagerBoss.ChangeManager.Config.GetInvalid3P2PMeterPoints() + "\n\nClick Yes to reset entire configuration. No if you want to manually fix it.") == DialogResult.Yes)
                {
                    // reset the entire meter point configuration
                    ResetMeterPointPulseCounterConfiguration();
                }

                // The box is cleared whichever way the user answers. This raises CheckedChanged
                // again, and on that pass Checked is false, so validation is skipped.
                SealingConfigChk.Checked = false;
            }
        }

        /// <summary>
        /// Validates when the box is checked, then mirrors the final checkbox state into
        /// IsSealingConfiguration. Any exception is swallowed, which can leave the config flag
        /// unchanged.
        /// </summary>
        private void SealingConfigChk_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(SealingConfigChk))
            {
                return;
            }

            try
            {
                if (SealingConfigChk.Checked)
                {
                    ValidateConfigurationSealingCheck();
                }

                // update config object
                ChangeManagerBoss.ChangeManager.Config.IsSealingConfiguration = SealingConfigChk.Checked;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Each assignment, including null, refreshes the change buttons through
        /// UpdateChangeButtons.
        /// </summary>
        private UnitDiscovery2.DiscoveryInfoExtended ConnectedUnit
        {
            get
            {
                return _connectedUnit;
            }
            set
            {
                _connectedUnit = value;
                UpdateChangeButtons();
            }
        }

        /// <summary>
        /// Builds only the designer-created controls; the config event wiring lives in
        /// InitConfigPropertyNotifications.
        /// </summary>
        public MainForm()
        {
            // Create main form UI Elements
            InitializeComponent();
        }

        /// <summary>
        /// Discovery requires a password. When the config password box is empty, the default
        /// utility password is copied into it; when both are empty, the box blinks, an error is
        /// shown and discovery is not opened.
        /// </summary>
        private void FindUnitMenuItem_Click(object sender, EventArgs e)
        {
            // ensure password state
            if(string.IsNullOrEmpty(ConfigPasswordBox.Text))
            {
                if (string.IsNullOrEmpty(DefaultUtilityPasswordBox.Text))
                {
                    ErrorBlinker.BlinkRed(ConfigPasswordBox);
                    AppMessageBar.ErrorMessage = "Please specify a password in the credentials box of the General tab.";
                    return;
                }
                else
                {
                    ConfigPasswordBox.Text = DefaultUtilityPasswordBox.Text;
                }
            }
            
            // The dialog is seeded with earlier discovery results and the broadcast address from
            // settings; IPAddress.Parse throws FormatException if that setting is not a valid
            // address.
            var discover = new UnitDiscovery2.UnitDiscoveryForm { DiscoveredUnits = _discoveryData, BroadcastAddress = System.Net.IPAddress.Parse(Properties.Settings.Default.DiscoveryBroadcastAddress) };
            discover.StartPosition = FormStartPosition.CenterParent;
            if (discover.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen unit is only loaded when the dialog closes with OK.
                DiscoveredUnit = discover.Selected;

                LoadUnitFromNetwork();
            }
            // Discovery results are kept whatever the dialog result, so the next search starts
            // with them.
            _discoveryData = discover.DiscoveredUnits;
        }
        private void SaveConfigMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }
 
        private void OpenConfigFileMenuItem_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog { CheckFileExists = true };
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The path is remembered here; Save later offers it as the default file name.
                LoadedConfigurationFile = openFileDialog.FileName;
                // Load the contents of the file into the UI
                LoadConfigurationFromFile(openFileDialog.FileName);
            }
        }

        #region Reports

        /// <summary>
        /// Adds a blank report that has a fresh Id and is not the primary site.
        /// </summary>
        public void AddReportToReportsLayout(Object sender)
        {
            var report = new ReportControl();
            ChangeManagerBoss.SubscribeToNotifications(report);

            var reportModel = new Report();
            reportModel.Id = GetNewGuid();

            // CopyReportToReportCtrl hooks up the Report Events.
            CopyReportToReportCtrl(reportModel, report);
            // Set before HookupPropertyEventsForReport attaches its handler, so this change does
            // not clear the primary flag on the other reports.
            report.IsPrimarySite = false;

            HookupPropertyEventsForReport(report);
            ReportsLayoutPanel.Controls.Add(report);

        }

        /// <summary>
        /// Duplicates a report control by copying it into a Report model and back into a new
        /// control. A new Id keeps the copy distinct, and the primary-site flag is cleared so only
        /// the source can remain primary.
        /// </summary>
        public void CopyReportToNewOne(Object sender)
        {
            var report = new ReportControl();
            ChangeManagerBoss.SubscribeToNotifications(report);

            var src = sender as ReportControl;
            if (src == null)
            {
                return;
            }

            var reportModel = new Report();

            CopyReportCtrlToReport(src, reportModel);

            reportModel.Id = GetNewGuid();

            // CopyReportToReportCtrl hooks up the Report Events.
            CopyReportToReportCtrl(reportModel, report);
            report.IsPrimarySite = false;


            HookupPropertyEventsForReport(report);
            ReportsLayoutPanel.Controls.Add(report);
        }

        /// <summary>
        /// The last remaining report is never removed, so the panel always keeps at least one.
        /// Disposing the control also takes it out of the panel.
        /// </summary>
        public void DeleteReportFromLayout(Object sender)
        {
            if (sender is ReportControl && ReportsLayoutPanel.Controls.Count > 1)
            {
                ((ReportControl) sender).Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Layout is suspended for the whole drag-resize and resumed in OnResizeEnd, so child
        /// controls are laid out once rather than on every intermediate size.
        /// </summary>
        protected override void OnResizeBegin(EventArgs e)
        {
            SuspendLayout();
            base.OnResizeBegin(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            ResumeLayout();
            base.OnResizeEnd(e);
        }

        /// <summary>
        /// Returns the value when present. Otherwise it calls assignFn with the default, letting
        /// the caller store it, and returns that default. For example, null with default 20 calls
        /// assignFn(20) and returns 20.
        /// </summary>
        public T NullOrAssignDefault<T>(T? val, T defaultValue, Action<T> assignFn) where T : struct
        {
            if (val.HasValue)
            {
                return val.Value;
            }

            assignFn(defaultValue);
            return defaultValue;
        }

        /// <summary>
        /// Fills the MAC, build and firmware fields from the connected unit only where the config
        /// leaves them empty, then pushes config values into the unit info and comms controls and
        /// subscribes the main user controls to change notifications.
        /// </summary>
        private void UpdateUserControlsAndMainAreaFromConfig()
        {
            //------------------------- Unit Info Area -----------------//
            // if config doesnt have it, and we have a connected unit, then populate from that values
            if (ConnectedUnit != null)
            {
                if (string.IsNullOrEmpty(_configuration.MAC_Addresses))
                {
                    _configuration.MAC_Addresses = ConnectedUnit.Mac;
                }

                if (string.IsNullOrEmpty(_configuration.Build))
                {
                    _configuration.Build = ConnectedUnit.BuildId;
                }

                if (string.IsNullOrEmpty(_configuration.Firmware))
                {
                    _configuration.Firmware = ConnectedUnit.FwId;
                }

            }

            // comms
            using (_eventFilter.Ignore(CommsConfigUserCtrl))
            {
                // Set inside the Ignore scope so the comms control's change handler returns early
                // instead of writing these same values back.
                CommsConfigUserCtrl.AtString = _configuration.AT_String;
                CommsConfigUserCtrl.CommsModule = _configuration.Comms_Module;
            }

            // subscribe to notifications
            ChangeManagerBoss.SubscribeToNotifications(MetrologyUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(DropDownBadgeNumberUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(UnitInfoUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(UnitNetworkUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(ProtocolsUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(ModbusViewUserCtrl);
            ChangeManagerBoss.SubscribeToNotifications(ModuleConfigUserCtrl);

            UnitInfoUserCtrl.MainRevision = _configuration.MarketNum;
            UnitInfoUserCtrl.MetrologyRev = _configuration.Firmware;
            UnitInfoUserCtrl.MetrologyBuild = _configuration.Build;
            UnitInfoUserCtrl.ModelIdentifier = _configuration.ModelPrefix;
            // Joins prefix, number and suffix with hyphens in upper case; for example, "x", "100"
            // and "g0000" become "X-100-G0000".
            UnitInfoUserCtrl.ModelNumber = (_configuration.ModelPrefix + "-" + _configuration.ModelNum + "-" + _configuration.ModelSuffix).ToUpper();
            UnitInfoUserCtrl.ProgrammingState = _configuration.IsNotSealed;

            SetGlobalMarketingNameInfo();
        }

        #region User Control Events

        /// <summary>
        /// Reacts only when raised by the meter dials control, and sends a one-key JSON command
        /// whose value is 0.
        /// </summary>
        private void DialResetRequested(object sender, EventArgs e)
        {
            if (sender == DropDownMeterDialsUserCtrl)
            {
                UpdateUnitOnNetwork("{\n\"Meter_Reset\":0\n}", false, false);
            }
        }
        private void DemandResetRequested(object sender, EventArgs e)
        {
            if (sender == DropDownMeterDialsUserCtrl)
            {
                UpdateUnitOnNetwork("{\n\"Demand_Reset\":0\n}", false, false);
            }
        }

        /// <summary>
        /// A nonzero user-specified epoch takes priority; zero means the operating system's current
        /// Unix UTC timestamp is sent. For example, epoch 5000 sends {"Time":5000}.
        /// </summary>
        private void SetPCTime(object sender, EventArgs e)
        {
            if (sender == DropDownMeterDialsUserCtrl)
            {
                // Default
                UpdateUnitOnNetwork(DropDownMeterDialsUserCtrl.UserSpecifiedEpoch != 0 ? $"{{\n\"Time\":{DropDownMeterDialsUserCtrl.UserSpecifiedEpoch}\n}}" : $"{{\n\"Time\":{PhTimeZone.GetUnixUtcTimeStampFromOperatingSystem()}\n}}", false, false);
            }
        }

        /// <summary>
        /// On OK, writes the chosen current rating to every element of every virtual meter in the
        /// config.
        /// </summary>
        private void SetDefaultsRequested(object sender, EventArgs e)
        {
            var defaultsAndDials = new DefaultsAndDialsFrm();
            defaultsAndDials.StartPosition = FormStartPosition.CenterParent;
            if (defaultsAndDials.ShowDialog(this) == DialogResult.OK)
            {
                foreach (AnElement element in ChangeManagerBoss.ChangeManager.Config.VirtualMeters.SelectMany(vm => vm.Element))
                {
                    element.Current = defaultsAndDials.NewCurrentRating;
                }
            }
        }

        #endregion

        /// <summary>
        /// Wires the comms, module, phase-sequence and meter-dial controls to the config. Each
        /// config lambda skips filtered events, events from other senders and the case with no
        /// loaded configuration.
        /// </summary>
        void InitConfigPropertyNotifications()
        {
            //wire up events to process new config objects
            CommsConfigUserCtrl.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(CommsConfigUserCtrl))
                {
                    return;
                }

                if (sender != CommsConfigUserCtrl)
                {
                    return;
                }

                if (_configuration == null)
                {
                    return;
                }


                // An id outside the two known values throws ArgumentOutOfRangeException.
                switch ((CommsConfigCtrl.ValueId)id)
                {
                    case CommsConfigCtrl.ValueId.AtString:
                        _configuration.AT_String = CommsConfigUserCtrl.AtString;
                        break;
                    case CommsConfigCtrl.ValueId.CommsModule:
                        _configuration.Comms_Module = CommsConfigUserCtrl.CommsModule;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Unsupported property name");

                }

            };

            //wire up events to process new config objects, when module selections change
            ModuleConfigUserCtrl.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(ModuleConfigUserCtrl))
                {
                    return;
                }

                if (sender != ModuleConfigUserCtrl)
                {
                    return;
                }

                if (_configuration == null)
                {
                    return;
                }

                UnitConfig config = ChangeManagerBoss.ChangeManager.Config;


                // Module selector N (1 to 4) writes its part number to Modules[N-1], then
                // SetupModuleSelector is rerun.
                switch ((ModuleConfigCtrl.ValueId) id)
                {
                    case ModuleConfigCtrl.ValueId.Module1TypeChanged:
                        config.Modules[0].Part = ModuleConfigUserCtrl.GetModuleInformationCtrl(1).SelectedModule.PartNumber;
                        SetupModuleSelector();
                        break;
                    case ModuleConfigCtrl.ValueId.Module2TypeChanged:
                        config.Modules[1].Part = ModuleConfigUserCtrl.GetModuleInformationCtrl(2).SelectedModule.PartNumber;
                        SetupModuleSelector();
                        break;
                    case ModuleConfigCtrl.ValueId.Module3TypeChanged:
                        config.Modules[2].Part = ModuleConfigUserCtrl.GetModuleInformationCtrl(3).SelectedModule.PartNumber;
                        SetupModuleSelector();
                        break;
                    case ModuleConfigCtrl.ValueId.Module4TypeChanged:
                        config.Modules[3].Part = ModuleConfigUserCtrl.GetModuleInformationCtrl(4).SelectedModule.PartNumber;
                        SetupModuleSelector();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(id), id, null);
                }

                // When editable, the suffix is rebuilt as "G" followed by the integer CT type of
                // each of the four modules; for example, types 1, 0, 0 and 2 give "G1002".
                if (ModuleConfigUserCtrl.IsReadOnly == false)
                {
                    config.ModelSuffix = $"G{(int)GetCtTypeForModule(_configuration.Modules[0].Part)}{(int)GetCtTypeForModule(_configuration.Modules[1].Part)}{(int)GetCtTypeForModule(_configuration.Modules[2].Part)}{(int)GetCtTypeForModule(_configuration.Modules[3].Part)}";
                    SetGlobalMarketingNameInfo();
                }
            };

            // Phase allocation.
            DropDownPhaseAllocationUserCtrl.SinglePhaseSequenceChanged += (object sender, EventArgs args) =>
            {
                // Any sequence change sets the matching cached sequence property to null.
                SinglePhaseSequence = null;
            };
            DropDownPhaseAllocationUserCtrl.DualPhaseSequenceChanged += (object sender, EventArgs args) =>
            {
                DualPhaseSequence = null;
            };
            DropDownPhaseAllocationUserCtrl.ThreePhaseSequenceChanged += (object sender, EventArgs args) =>
            {
                ThreePhaseSequence = null;
            };

            //Hook up events.

            DropDownMeterDialsUserCtrl.DialResetRequested += DialResetRequested;
            DropDownMeterDialsUserCtrl.DemandResetRequested += DemandResetRequested;
            DropDownMeterDialsUserCtrl.SetPcTimeRequested += SetPCTime;
            DropDownMeterDialsUserCtrl.DefaultsRequested += SetDefaultsRequested;
        }


        #region Report User Control Methods

        /// <summary>
        /// Whenever a report reports an IsPrimarySite change, every other report in the panel is
        /// set to non-primary. The loop casts each child of the panel to ReportControl.
        /// </summary>
        void HookupPropertyEventsForReport(ReportControl ctl)
        {
            ctl.OnConfigPropertyChanged += (sender, id) =>
            {
                if (sender != ctl)
                {
                    return;
                }

                switch ((ReportControl.ValueId)id)
                {
                    case ReportControl.ValueId.IsPrimarySite:
                        //clear all other subscriber objects in the collection to prevent 2 being set
                        foreach (ReportControl r in ReportsLayoutPanel.Controls)
                        {
                            if (r != ctl)
                            {
                                r.IsPrimarySite = false;
                            }
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(id), id, null);
                }
            };
        }

        /// <summary>
        /// Copies a Report into its control, filling gaps with defaults: 0 for Start, End and
        /// Period, port 20, true for measurements, events and configuration, and false for the
        /// format downgrade. A missing start timestamp becomes the current time.
        /// </summary>
        void CopyReportToReportCtrl(Report report, ReportControl rep)
        {
            rep.Report = report;
            rep.Id = report.Id;
            rep.ReportEnabled = report.Enabled != 0;
            rep.Method = Var.Eval<UnitConfig.ReportMethod>(report.Method);
            rep.DataPath = report.Data_Path;
            rep.UpdatePath = report.Update_Path;
            rep.PppUserName = report.Ppp_UserName;
            rep.PppPassword = report.Ppp_Password;
            rep.PppPhoneNumber = report.Ppp_Telephone_Number;
            rep.PppAltPhoneNumber = report.Ppp_Alt_Telphone_Number;
            rep.Start = report.Start ?? 0;
            rep.End = report.End ?? 0;
            rep.Period = report.Period ?? 0;
            rep.UserName = report.Username;
            rep.Password = report.Password;
            rep.RemoteHost = report.Remote_Host;
            rep.IsPrimarySite = report.Is_Primary_Site != 0;
            rep.DowngradeRecordFormatToTr3 = report.Downgrade_To_Tr3_Record_Format ?? false;
            rep.ReportAllMeasurements = report.Report_All_Measurements ?? true;
            rep.ReportEvents = report.Report_Events ?? true;
            rep.Port = report.Port ?? 20;
            rep.StartDate = Var.ParseDateTimeFromFormat(report.Starting_Timestamp ?? DateTime.Now.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture), "yyyy/MM/dd HH:mm", DateTime.Now);
            // The ids are shown as text and parsed back to long and short in
            // CopyReportCtrlToReport.
            rep.StartConfigId = report.Starting_Config_Id.ToString();
            rep.StartRecordId = report.Starting_Record_Id.ToString();
            rep.ReportConfig = report.Include_Configuration ?? true;
            rep.SetTransferOptionsFromString(report.Transfer_Options);
            rep.LinuxServicesVersion = GetLinuxServicesVersion();

            // Hook up the Report Events.
            rep.AddReportClicked += AddReportToReportsLayout;
            rep.DeleteReportClicked += DeleteReportFromLayout;
            rep.CopyToNewReportClicked += CopyReportToNewOne;
        }

        /// <summary>
        /// Inverse of CopyReportToReportCtrl. It also clears Key and resets the retry count and all
        /// last-report fields to 0 on every copy.
        /// </summary>
        void CopyReportCtrlToReport(ReportControl ctl, Report report)
        {
            report.Id = ctl.Id;
            report.Enabled = (ctl.ReportEnabled) ? 1 : 0;
            report.Method = (int)ctl.Method;
            report.Data_Path = ctl.DataPath;
            report.Update_Path = ctl.UpdatePath;
            report.Ppp_UserName = ctl.PppUserName;
            report.Ppp_Password = ctl.PppPassword;
            report.Ppp_Telephone_Number = ctl.PppPhoneNumber;
            report.Ppp_Alt_Telphone_Number = ctl.PppAltPhoneNumber;
            report.Start = ctl.Start;
            report.End = ctl.End;
            report.Period = ctl.Period;

            // A positive Period overrides the window; for example, Period 15 with Start 6 and End
            // 18 is saved as 0, 0 and 15.
            if (report.Period > 0)
            {
                report.Start = 0;
                report.End = 0;
            }

            report.Username = ctl.UserName;
            report.Password = ctl.Password;
            report.Key = "";
            report.Remote_Host = ctl.RemoteHost;
            report.Is_Primary_Site = ctl.IsPrimarySite ? 1 : 0;
            report.Downgrade_To_Tr3_Record_Format = ctl.DowngradeRecordFormatToTr3;
            report.Report_All_Measurements = ctl.ReportAllMeasurements;
            report.Report_Events = ctl.ReportEvents;
            report.Port = ctl.Port;
            report.Num_Retries = 0;
            report.Last_Report = 0;
            report.Last_Report_Record_Id = 0;
            report.Last_Report_Record_Timestamp = 0;
            // Uses the same invariant "yyyy/MM/dd HH:mm" format that CopyReportToReportCtrl
            // parses.
            report.Starting_Timestamp = ctl.StartDate.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
            report.Starting_Record_Id = Var.Parse<long>(ctl.StartRecordId, long.TryParse);
            report.Starting_Config_Id = Var.Parse<short>(ctl.StartConfigId, short.TryParse);
            report.Include_Configuration = ctl.ReportConfig;
            report.Transfer_Options = ctl.GetTransferOptionsFromCtrl();
        }

        /// <summary>
        /// Unsubscribes and disposes every existing report control, builds one new control per
        /// Report in the config, then refreshes the meter point widgets.
        /// </summary>
        void UpdateReportsFromConfig()
        {
            if (_configuration != null)
            {
                // unsubscribe all the children from changemanager
                ChangeManagerBoss.Remove(ReportsLayoutPanel.Controls);

                // Dispose and remove all reports. Disposing a control takes it out of the panel, so
                // the loop runs over a copy of the list; Clear removes whatever is left.
                foreach (var ctl in ReportsLayoutPanel.Controls.Cast<Control>().ToList())
                {
                    ctl.Dispose();
                }
                ReportsLayoutPanel.Controls.Clear();

                foreach (Report report in _configuration.Reports)
                {
                    var rep = new ReportControl();

                    ChangeManagerBoss.SubscribeToNotifications(rep);

                    CopyReportToReportCtrl(report, rep);
                    HookupPropertyEventsForReport(rep);
                    ReportsLayoutPanel.Controls.Add(rep);
                }

                RefreshMeterPointWidgets();
            }
        }

        /// <summary>
        /// Replaces the config's report list with one Report per control, in panel order, so
        /// reports deleted in the UI disappear from the config.
        /// </summary>
        void UpdateReportsInConfig()
        {
            if (_configuration != null)
            {
                _configuration.Reports.Clear();

                foreach (ReportControl rep in ReportsLayoutPanel.Controls)
                {
                    var report = new Report();
                    CopyReportCtrlToReport(rep, report);
                    _configuration.Reports.Add(report);
                }
            }
        }
        #endregion

        /// <summary>
        /// Serializes the change manager's config, not _configuration, as indented JSON.
        /// </summary>
        private string ConfigToJSON()
        {
            return JsonConvert.SerializeObject(ChangeManagerBoss.ChangeManager.Config, Formatting.Indented);
        }

        /// <summary>
        /// Writes the config only if validation finds no errors.
        /// </summary>
        private void Save()
        {
            var config = ChangeManagerBoss?.ChangeManager?.Config;
            if (config == null)
            {
                return;
            }

            config.ValidateConfig();

            if (config.ValidationErrors.Any())
            {
                SysDialog.Error("This configurations contains errors" + Environment.NewLine + config.ValidationErrorsString);
                return;
            }

            // Uses the loaded file path, or else builds a name with invalid file-name characters
            // removed by Split and Join; this drops the colons of the "s" time format, for
            // example.
            var sfd = new SaveFileDialog
            {
                FileName = LoadedConfigurationFile ?? string.Join("", $"Config_{config.UnitSerial}_{ config.MAC_Addresses }_{DateTime.Now:s}.json".Split(Path.GetInvalidFileNameChars())),
                AddExtension = true,
                Filter = "Configuration|*.json",
                DefaultExt = ".json",
                OverwritePrompt = true
            };

            // Runs before the dialog, so the config's report list is updated even when the user
            // cancels.
            UpdateReportsInConfig();

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // The password change goes into the file only when the checkbox is both visible
                // and checked.
                if (ChangePasswordChk.Visible && ChangePasswordChk.Checked)
                {
                    config.ChangePassword = true;
                    config.Util_Pwd = ConfigPasswordBox.Text;
                }

                File.WriteAllText(sfd.FileName, ConfigToJSON());

                // Cleared after writing, so the flag is set only in the saved file and not in
                // later saves; Util_Pwd keeps its value.
                config.ChangePassword = false;
            }
        }
    }
}
