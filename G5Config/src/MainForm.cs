/*
 * Drives the meter-point tab of the main configuration form, which sets how each measurement
 * module's elements are split into single-, two- and three-phase meter points and pulse counters.
 * SetupMeterPointTabNotifications subscribes, once, the handlers for the four per-module phase
 * controls and the module-type control; each handler reads or writes the configuration held by
 * ChangeManagerBoss.ChangeManager. When a module type changes, the handler updates that module's
 * entry and calls RefreshMeterPointWidgets. That method runs the rebuild steps one after another
 * on the UI thread, setting module controls, then numeric limits, then meter-point and
 * pulse-counter widgets, then the revision label. Programmatic value changes go through
 * _eventFilter.SetAndIgnore so the handlers, which check IsIgnored first, do not react to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;
using log4net.Repository.Hierarchy;
using G5Config.Controls;
using G5Config.Controls.Flex;
using G5Config.Controls.MeterPoints;
using G5Config.Utility;
using MiraVik.Configuration;
using Newtonsoft.Json;
using UnitDiscovery2;

namespace G5Config
{
    public partial class MainForm : Form
    {
        public const int MaxNumMeterPointsAndPulseCounters = 48;
        private bool _meterPointEventsSetupDone;
        /// <summary>
        /// Configurations saved for undo; UpdateUndoButtonAvailability enables the Undo button only
        /// while this stack exists and holds at least one entry.
        /// </summary>
        private Stack<RestorePoint> RestorePoints;
        private PhaseSequence SinglePhaseSequence;
        private PhaseSequence DualPhaseSequence;
        private PhaseSequence ThreePhaseSequence;
        private MeterPointCtrl[] _meterPointCtrls;
        protected int PulseCounterSplitterDistance;
        private PulseCounterCtrl[] _pulseCounterCtrls;
        /// <summary>
        /// The four per-module phase controls in module order, so a module ID of 0 to 3 selects its
        /// control; it is filled in SetupMeterPointTabNotifications and indexed by module ID in
        /// ConfigureElementsAndPhaseNumericControls, so that setup must run before any refresh.
        /// </summary>
        private PhasesByModuleCtrl[] _byModulePhasesByModuleCtrls;
        private DiscoveryInfoExtended _connectedUnit;
        private DiscoveryInfoExtended DiscoveredUnit;
        private List<DiscoveryInfo> _discoveryData;
        private UnitConfig _configuration;
        private UnitConfig _previousConfiguration;
        private DebounceTimer _serialNoDebounceTimer;

        public const string UpdatesFileLinuxVerOlderThan_0_1_0_44 = "/mnt/data/updates/system_config_updates.json";
        public const string RemoteUpdatesFilePathVerGreaterThan_0_1_44 = "/tmp/dorsaro/updates/system_config_updates.json";
        public const string UpdatesFile = "system_config_updates.json";
        public const string SystemStateFile = "/mnt/data/status/system_state.json";
        public const string StatusFolder = "/mnt/data/status";

        private IContainer components;
        private TabControl MainFormTabView;
        private TabPage GeneralTab;
        private TabPage MeterPointTab;
        private ToolTip MainToolTip;
        private MenuStrip MainTabStrip;
        private ToolStripMenuItem toolStripMenuItem1;
        private MenuStrip MainMenu;
        private ToolStripMenuItem UnitToolStripMenuItem;
        private ToolStripMenuItem FindToolStripMenuItem;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem OpenFileMenuItem;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem SendToUnitMenuItem;
        private ToolStripMenuItem HelpToolStripMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private Panel ModulePhasesConfigPanel;
        private Label ElementsAvailableLabel;
        private Label InstructionTwoPartTwoLabel;
        private ToolStripMenuItem NewConfigMenuItem;
        private GroupBox GeneralPropertiesGroup;
        private Panel StaticWidgetsPanel;
        private ProtocolsCtrl ProtocolsUserCtrl;
        private GroupBox MeterCredentialsGroup;
        private TextBox ConfigPasswordBox;
        private Label label2;
        private TextBox ConfigUserNameBox;
        private Label label1;
        private MetrologyCtrl MetrologyUserCtrl;
        private CommsConfigCtrl CommsConfigUserCtrl;
        private NetworkConfigCtrl UnitNetworkUserCtrl;
        private SplitContainer SplitterMeterPointPulseCounter;
        private GroupBox MeterPointsGroup;
        private FlowLayoutPanel MeterPointLayoutPanel;
        private UnitInfoCtrl UnitInfoUserCtrl;
        private GroupBox ReportsGroupBox;
        private FlowLayoutPanel ReportsLayoutPanel;
        private PartNumbers PartNumbersUserCtrl;
        private Panel CredentialsPanel;
        private ToolStripMenuItem ConnectToUnitMenuItem;
        private TabPage ModbusTab;
        private ModbusCtrl ModbusViewUserCtrl;
        private Label InstructionOnePartTwoLabel;
        private Label InstructionTwoLabel;
        private Label InstructionOneLabel;
        private ModuleConfigCtrl ModuleConfigUserCtrl;
        private Panel MpPcCountsPanel;
        private Panel MeterOptionsPanel;
        private NumericUpDown SinglePhaseNumBox;
        private Label label11;
        private NumericUpDown TwoPhaseNumBox;
        private Label label10;
        private NumericUpDown ThreePhaseNumBox;
        private Label label9;
        private Button ResetMeterPointsBtn;
        private Panel NumPulseCountersPanel;
        private NumericUpDown NumPulseCountersBox;
        private Label NumPulseCountersLabel;
        private Button CommitBtn;
        private Label label12;
        private Panel ElementOptionsPanel;
        private PhasesByModuleCtrl PhasesByModuleCtrl4;
        private Label label13;
        private PhasesByModuleCtrl PhasesByModuleCtrl3;
        private PhasesByModuleCtrl PhasesByModuleCtrl2;
        private PhasesByModuleCtrl PhasesByModuleCtrl1;
        private ToolStripMenuItem DisconnectFromUnitMenuItem;
        private Panel BannerPanel;
        private Panel ModelNameBackgroundPanel;
        private TextBox BannerModelName;
        private PictureBox BannerLogoPictureBox;
        private CheckBox BadgeNumbersBtn;
        private BadgeNumberCtrl DropDownBadgeNumberUserCtrl;
        private CheckBox MeterDialsBtn;
        private MeterDialsCtrl DropDownMeterDialsUserCtrl;
        private SplitContainer SplitterGeneralTab;
        private MainFormModuleSelector ModuleMpSelector;
        private StatusBarMesssageAndIconCtrl AppMessageBar;
        private CheckBox PhaseAllocationBtn;
        private ToolStripMenuItem LicenseMenuItem;
        private ToolStripMenuItem DisplayLogsMenuItem;
        private Button ChangePasswordBtn;
        private Button UndoBtn;
        private Label ConfigRevLabel;
        private CheckBox SealingConfigChk;
        private CheckBox ChangePasswordChk;
        private ImageList Logos;
        private Panel SplitterBottomPanelHack;
        private GroupBox PulseCountersGroup;
        private FlowLayoutPanel PulseCounterLayoutPanel;
        private PhaseAllocationCtrl DropDownPhaseAllocationUserCtrl;
        private Label SavedDefaultPasswordLabel;
        private TextBox DefaultUtilityPasswordBox;
        private Label DefaultPasswordLabel;


        /// <summary>
        /// Task.Run moves to a pool thread, and Invoke then runs the action back on the UI thread
        /// and blocks until it finishes, so the returned task completes only after the action has
        /// run; a null action does nothing.
        /// </summary>
        private Task RunThreadedUi(Action function)
        {
            return Task.Run(() => { this.Invoke(new MethodInvoker(() => { function?.Invoke(); })); });
        }

        /// <summary>
        /// As an async void method it returns to the caller at the first await, so callers carry on
        /// before the rebuild ends and cannot catch its exceptions; awaiting each step in turn
        /// keeps the order, since later steps read the module configuration and counts the earlier
        /// ones set.
        /// </summary>
        private async void RefreshMeterPointWidgets()
        {
            await RunThreadedUi(SetModuleConfigAndInitializeDependentUiCtrls);
            await RunThreadedUi(ConfigureElementsAndPhaseNumericControls);
            await RunThreadedUi(ClearAndCreateMeterPointControls);
            await RunThreadedUi(ClearAndCreatePulseCounterControls);
            // Shows revision 0 when there is no change manager, configuration or revision value.
            await RunThreadedUi(() => ConfigRevLabel.Text = $"Configuration Revision:{ChangeManagerBoss?.ChangeManager?.Config?.Config_Rev ?? 0}");
        }

        /// <summary>
        /// Guarded by _meterPointEventsSetupDone because += adds a new subscription on every call,
        /// which would make each handler run more than once per event.
        /// </summary>
        private void SetupMeterPointTabNotifications()
        {
            if (_meterPointEventsSetupDone)
                return;

            // Turns the phase counts chosen per module into meter-point totals: each three-phase
            // module gives 4, each two-phase module 6 and each single-phase module 12. For modules
            // set to 3, 3, 1 and 0 phases this gives count3p = 2*4 = 8, count2p = 0 and count1p =
            // 1*12 = 12.
            Action<PhasesByModuleCtrl> handleByModule = (ctrl) =>
            {
                int count3p = _byModulePhasesByModuleCtrls.Count(ctl => ctl.PhaseCount == 3) * 4;
                int count2p = _byModulePhasesByModuleCtrls.Count(ctl => ctl.PhaseCount == 2) * 6;
                int count1p = _byModulePhasesByModuleCtrls.Count(ctl => ctl.PhaseCount == 1) * 12;

                // While any module has a phase count, the per-module choice sets the totals, so
                // the manual boxes are zeroed and locked; once every module is back to 0 they are
                // unlocked for direct entry.
                if (count1p + count2p + count3p > 0)
                {
                    ThreePhaseNumBox.Value = 0;
                    TwoPhaseNumBox.Value = 0;
                    SinglePhaseNumBox.Value = 0;
                    
                    ThreePhaseNumBox.Enabled = false;
                    TwoPhaseNumBox.Enabled = false;
                    SinglePhaseNumBox.Enabled = false;
                }
                else
                {
                    ThreePhaseNumBox.Enabled = true;
                    TwoPhaseNumBox.Enabled = true;
                    SinglePhaseNumBox.Enabled = true;
                }

                // The totals are written through the event filter so that this programmatic update
                // is marked as ignored rather than handled like a user edit.
                _eventFilter.SetAndIgnore(ThreePhaseNumBox, ()=> ThreePhaseNumBox.Value = count3p);
                _eventFilter.SetAndIgnore(TwoPhaseNumBox, ()=> TwoPhaseNumBox.Value = count2p);
                _eventFilter.SetAndIgnore(SinglePhaseNumBox, ()=> SinglePhaseNumBox.Value = count1p);
                DisplayNumberOfElementsAvailable();
            };

            // The four module handlers are identical apart from the control and the
            // remaining-element count they use; each accepts only its own control as sender and
            // returns quietly when there is no configuration yet.
            PhasesByModuleCtrl1.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(PhasesByModuleCtrl1))
                    return;

                if (ChangeManagerBoss?.ChangeManager?.Config is null)
                    return;

                if (!ReferenceEquals(sender, PhasesByModuleCtrl1))
                    return;

                // Elements still free on CT module 1; a phase count above this cannot be met.
                var remaining = ChangeManagerBoss.ChangeManager.CtModule1ElementsRemaining;
                if (id == (int)PhasesByModuleCtrl.ValueId.Changed)
                {
                    // Rejects an increase that needs more elements than remain: for example, with
                    // 2 remaining and the count raised to 3, the control blinks and drops back to
                    // 2, and the totals are not recalculated.
                    if (remaining < PhasesByModuleCtrl1.PhaseCount)
                    {
                        PhasesByModuleCtrl1.BlinkError();
                        PhasesByModuleCtrl1.PhaseCount--;
                        return;
                    }

                    handleByModule((PhasesByModuleCtrl)sender);
                }
                else
                {
                    // Only the Changed notification is expected from these controls; any other id
                    // is treated as a programming error.
                    throw new ArgumentOutOfRangeException("Unsupported property.");
                }
            };

            PhasesByModuleCtrl2.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(PhasesByModuleCtrl2))
                    return;

                if (ChangeManagerBoss?.ChangeManager?.Config is null)
                    return;

                if (!ReferenceEquals(sender, PhasesByModuleCtrl2))
                    return;

                var remaining = ChangeManagerBoss.ChangeManager.CtModule2ElementsRemaining;
                if (id == (int)PhasesByModuleCtrl.ValueId.Changed)
                {
                    if (remaining < PhasesByModuleCtrl2.PhaseCount)
                    {
                        PhasesByModuleCtrl2.BlinkError();
                        PhasesByModuleCtrl2.PhaseCount--;
                        return;
                    }

                    handleByModule((PhasesByModuleCtrl)sender);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Unsupported property.");
                }
            };

            PhasesByModuleCtrl3.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(PhasesByModuleCtrl3))
                    return;

                if (ChangeManagerBoss?.ChangeManager?.Config is null)
                    return;

                if (!ReferenceEquals(sender, PhasesByModuleCtrl3))
                    return;

                var remaining = ChangeManagerBoss.ChangeManager.CtModule3ElementsRemaining;
                if (id == (int)PhasesByModuleCtrl.ValueId.Changed)
                {
                    if (remaining < PhasesByModuleCtrl3.PhaseCount)
                    {
                        PhasesByModuleCtrl3.BlinkError();
                        PhasesByModuleCtrl3.PhaseCount--;
                        return;
                    }

                    handleByModule((PhasesByModuleCtrl)sender);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Unsupported property.");
                }
            };

            PhasesByModuleCtrl4.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(PhasesByModuleCtrl4))
                    return;

                if (ChangeManagerBoss?.ChangeManager?.Config is null)
                    return;

                if (!ReferenceEquals(sender, PhasesByModuleCtrl4))
                    return;

                var remaining = ChangeManagerBoss.ChangeManager.CtModule4ElementsRemaining;
                if (id == (int)PhasesByModuleCtrl.ValueId.Changed)
                {
                    if (remaining < PhasesByModuleCtrl4.PhaseCount)
                    {
                        PhasesByModuleCtrl4.BlinkError();
                        PhasesByModuleCtrl4.PhaseCount--;
                        return;
                    }

                    handleByModule((PhasesByModuleCtrl)sender);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Unsupported property.");
                }
            };

            // Keyboard input on the three total boxes is swallowed, so typed values cannot reach
            // them.
            ThreePhaseNumBox.KeyDown += (sender, args) => { args.SuppressKeyPress = true; };
            TwoPhaseNumBox.KeyDown += (sender, args) => { args.SuppressKeyPress = true; };
            SinglePhaseNumBox.KeyDown += (sender, args) => { args.SuppressKeyPress = true; };

            _byModulePhasesByModuleCtrls = new[] { PhasesByModuleCtrl1, PhasesByModuleCtrl2, PhasesByModuleCtrl3, PhasesByModuleCtrl4 };
            // Changing a module's type replaces that module's part number and blanks its firmware,
            // hardware, build, date and serial fields, then rebuilds all the views that depend on
            // the module set.
            ModuleConfigUserCtrl.OnConfigPropertyChanged += (sender, id) =>
            {
                if (_eventFilter.IsIgnored(ModuleConfigUserCtrl))
                    return;

                var config = ChangeManagerBoss?.ChangeManager?.Config;
                if (config is null)
                    return;

                if (!ReferenceEquals(sender, ModuleConfigUserCtrl))
                    return;

                // The control numbers modules from 1 while config.Modules is indexed from 0, so
                // Module1TypeChanged reads GetModuleInformationCtrl(1) and writes Modules[0].
                var valueId = (ModuleConfigCtrl.ValueId)id;
                switch (valueId)
                {
                case ModuleConfigCtrl.ValueId.Module1TypeChanged:
                    // First throws InvalidOperationException if PartsData.MeasurementModules has
                    // no entry for the chosen module type.
                    config.Modules[0].Part = PartsData.MeasurementModules.First(p => p.PartEnum == ModuleConfigUserCtrl.GetModuleInformationCtrl(1).ModuleType).PartNumber;
                    config.Modules[0].FWRev = string.Empty;
                    config.Modules[0].HWRev = string.Empty;
                    config.Modules[0].FWBuild = string.Empty;
                    config.Modules[0].Date = string.Empty;
                    config.Modules[0].Serial = string.Empty;
                    break;
                case ModuleConfigCtrl.ValueId.Module2TypeChanged:
                    config.Modules[1].Part = PartsData.MeasurementModules.First(p => p.PartEnum == ModuleConfigUserCtrl.GetModuleInformationCtrl(2).ModuleType).PartNumber;
                    config.Modules[1].FWRev = string.Empty;
                    config.Modules[1].HWRev = string.Empty;
                    config.Modules[1].FWBuild = string.Empty;
                    config.Modules[1].Date = string.Empty;
                    config.Modules[1].Serial = string.Empty;
                    break;
                case ModuleConfigCtrl.ValueId.Module3TypeChanged:
                    config.Modules[2].Part = PartsData.MeasurementModules.First(p => p.PartEnum == ModuleConfigUserCtrl.GetModuleInformationCtrl(3).ModuleType).PartNumber;
                    config.Modules[2].FWRev = string.Empty;
                    config.Modules[2].HWRev = string.Empty;
                    config.Modules[2].FWBuild = string.Empty;
                    config.Modules[2].Date = string.Empty;
                    config.Modules[2].Serial = string.Empty;
                    break;
                case ModuleConfigCtrl.ValueId.Module4TypeChanged:
                    config.Modules[3].Part = PartsData.MeasurementModules.First(p => p.PartEnum == ModuleConfigUserCtrl.GetModuleInformationCtrl(4).ModuleType).PartNumber;
                    config.Modules[3].FWRev = string.Empty;
                    config.Modules[3].HWRev = string.Empty;
                    config.Modules[3].FWBuild = string.Empty;
                    config.Modules[3].Date = string.Empty;
                    config.Modules[3].Serial = string.Empty;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Unsupported property.");
                }

                // Order matters here: the selector and the reset configuration must reflect the
                // new module before the parts view and the widgets are rebuilt from it.
                SetupModuleSelector();
                ResetMeterPointPulseCounterConfiguration();
                FillInPartsNumberView();
                // Not awaited; the rebuild continues on the UI thread after this handler returns.
                RefreshMeterPointWidgets();
            };

            _meterPointEventsSetupDone = true;
        }

        /// <summary>
        /// Loads the three totals from the current configuration through the event filter so that
        /// showing stored values does not trigger the box handlers.
        /// </summary>
        private void SetPhaseNumbers()
        {
            _eventFilter.SetAndIgnore(ThreePhaseNumBox, () => ThreePhaseNumBox.Value = ChangeManagerBoss.ChangeManager.NumThreePhaseMpsInCurrentConfiguration);
            _eventFilter.SetAndIgnore(TwoPhaseNumBox, () => TwoPhaseNumBox.Value = ChangeManagerBoss.ChangeManager.NumTwoPhaseMpsInCurrentConfiguration);
            _eventFilter.SetAndIgnore(SinglePhaseNumBox, () => SinglePhaseNumBox.Value = ChangeManagerBoss.ChangeManager.NumSinglePhaseMpsInCurrentConfiguration);
        }

        /// <summary>
        /// Does nothing until a change manager exists. The enable state is finally settled by the
        /// calls after both branches: module selection is editable only with no connected unit, and
        /// phase and pulse-counter entry only while unallocated elements or counters remain.
        /// </summary>
        private void SetModuleConfigAndInitializeDependentUiCtrls()
        {
            if (ChangeManagerBoss.ChangeManager is not null)
            {
                ModuleConfigUserCtrl.MeterModuleConfig = ChangeManagerBoss.ChangeManager.ModuleConfig;
                // The argument is true only when no unit is connected, so module configuration
                // built offline is treated differently from a connected unit's modules.
                ModuleConfigUserCtrl.ConfigureModules(ConnectedUnit == null);

                var config = ChangeManagerBoss.ChangeManager.Config;

                // With elements supplied, the totals are loaded from the configuration; with none,
                // the totals are zeroed and any meter-point widgets are removed, as there is
                // nothing to allocate.
                if ((ChangeManagerBoss.ChangeManager.ModuleConfig.NumTotalElementsSuppliedByModules) > 0)
                {
                    EnableDisableModuleConfig(false);
                    EnableDisableModulePhaseConfig(false);
                    SetPhaseNumbers();
                    DisplayNumberOfElementsAvailable();
                }
                else
                {
                    ThreePhaseNumBox.Value = 0;
                    TwoPhaseNumBox.Value = 0;
                    SinglePhaseNumBox.Value = 0;
                    DisplayNumberOfElementsAvailable();

                    RemoveAllMeterPointsFromLayoutPanel();
                }

                // The same split for pulse counters: with none supplied, the count is zeroed and
                // the pulse-counter widgets removed.
                if ((ChangeManagerBoss.ChangeManager.ModuleConfig.NumTotalPulseCountersSuppliedByModules) > 0)
                {
                    EnableDisableModuleConfig(false);
                    EnableDisableModulePhaseConfig(false);
                }
                else
                {
                    NumPulseCountersBox.Value = 0;
                    RemoveAllPulseCountersFromLayoutPanel();
                }

                EnableDisableModuleConfig(ConnectedUnit == null);
                EnableDisableModulePhaseConfig(ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure > 0);
                EnableDisablePulseCounterConfig(ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure > 0);

                // Sealing is forced when any module's part number is in
                // Electricity2p6ModulePartNumbers.
                EnableDisableSealingOption(ChangeManagerBoss.ChangeManager.ModuleConfig.Modules.Select(m => m.Part).Any(p => PartsData.Electricity2p6ModulePartNumbers.Contains(p)));
            }
        }

        /// <summary>
        /// When forcing, the box is ticked and locked. When not forcing, it is only unlocked and
        /// its tick is left as it is, so a tick set by an earlier forced call stays until the user
        /// clears it.
        /// </summary>
        private void EnableDisableSealingOption(bool forceSealing)
        {
            if (forceSealing)
            {
                SealingConfigChk.Enabled = false;
                SealingConfigChk.Checked = true;
            }
            else
            {
                SealingConfigChk.Enabled = true;
            }
        }

        /// <summary>
        /// Resets every phase and pulse-counter entry to zero and then enables the per-module phase
        /// control only for modules that hold an electricity part, giving each one a phase limit
        /// from its part number.
        /// </summary>
        private void ConfigureElementsAndPhaseNumericControls()
        {
            // Maximum is set before Value because NumericUpDown throws ArgumentOutOfRangeException
            // for a value above Maximum; the assigned value must be within the counters the
            // modules supply.
            NumPulseCountersBox.Maximum = ChangeManagerBoss.ChangeManager.ModuleConfig.NumTotalPulseCountersSuppliedByModules;
            NumPulseCountersBox.Value = ChangeManagerBoss.ChangeManager.NumPulseCountersUsedInCurrentConfiguration;
            NumPulseCountersBox.Minimum = 0;
            
            EnableDisablePulseCounterConfig(ChangeManagerBoss.ChangeManager.ModuleConfig.NumTotalNumberPulseCounterModules > 0);
            
            ThreePhaseNumBox.Value = 0;
            TwoPhaseNumBox.Value = 0;
            SinglePhaseNumBox.Value = 0;
            NumPulseCountersBox.Value = 0;

            // Zeroing the per-module controls goes through their PhaseCount property.
            PhasesByModuleCtrl1.PhaseCount = 0;
            PhasesByModuleCtrl2.PhaseCount = 0;
            PhasesByModuleCtrl3.PhaseCount = 0;
            PhasesByModuleCtrl4.PhaseCount = 0;

            // Module IDs index _byModulePhasesByModuleCtrls directly, so each ID must be 0 to 3; a
            // null ID becomes -1, and indexing with -1 throws IndexOutOfRangeException.
            foreach (var id in ChangeManagerBoss.ChangeManager.ModuleConfig.Modules.Where(m =>
                    PartsData.ElectricityModulePartNumbers.Contains(m.Part) &&
                    (m.ModuleType != PartNumberType.Empty || m.ModuleType == PartNumberType.Invalid)).Select(m => m.ID))
            {
                _byModulePhasesByModuleCtrls[id ?? -1].Enabled = true;
                // Modules whose part is in Electricity2p6ModulePartNumbers allow at most 2 phases;
                // every other electricity module allows 3.
                _byModulePhasesByModuleCtrls[id ?? -1].MaxPhases = PartsData.Electricity2p6ModulePartNumbers.Contains(
                    ChangeManagerBoss.ChangeManager.ModuleConfig.Modules[id ?? -1].Part) ? 2 : 3;
            }

            // Modules whose part is not an electricity part, or whose type is Empty or Invalid,
            // get their phase control disabled.
            foreach (var id in ChangeManagerBoss.ChangeManager.ModuleConfig.Modules.Where(m =>
                    PartsData.ElectricityModulePartNumbers.Contains(m.Part) == false ||
                    (m.ModuleType == PartNumberType.Empty || m.ModuleType == PartNumberType.Invalid)).Select(m => m.ID))
            {
                _byModulePhasesByModuleCtrls[id ?? -1].Enabled = false;
            }

            EnableDisableModulePhaseConfig(ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure > 0);
            DisplayNumberOfElementsAvailable();

            // Applied last, so the pulse-counter box ends enabled only when counters remain
            // available, whatever the earlier call at the top of this method set.
            NumPulseCountersBox.Enabled = ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure > 0;
        }

        private void EnableDisableModuleConfig(bool enable)
        {
            // The control is made read-only rather than disabled, so enable = false maps to
            // IsReadOnly = true.
            ModuleConfigUserCtrl.IsReadOnly = !enable;
        }

        private void EnableDisablePulseCounterConfig(bool enable)
        {
            NumPulseCountersBox.Enabled = enable;
        }

        private void EnableDisableModulePhaseConfig(bool enable)
        {
            ThreePhaseNumBox.Enabled = enable;
            TwoPhaseNumBox.Enabled = enable;
            SinglePhaseNumBox.Enabled = enable;
        }

        private void EnableDisableCommit(bool enable)
        {
            CommitBtn.Enabled = enable;
        }

        /// <summary>
        /// The 00 format pads each count to at least two digits, so 5 available and 12 allocated
        /// show as "Elements Available: 05 Allocated: 12".
        /// </summary>
        private void DisplayNumberOfElementsAvailable()
        {
            ElementsAvailableLabel.Text = $@"Elements Available: {ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure:00} Allocated: {ChangeManagerBoss.ChangeManager.NumElementsUsedInCurrentConfiguration:00}   Pulse Counters Allocated: {ChangeManagerBoss.ChangeManager.NumPulseCountersUsedInCurrentConfiguration:00}";
        }

        /// <summary>
        /// Restores the previous configuration through LoadLastConfig.
        /// </summary>
        private void UndoBtn_Click(object sender, EventArgs e)
        {
            LoadLastConfig();
        }

        private void UpdateUndoButtonAvailability()
        {
            // The null-conditional Any returns null when the stack is missing, and comparing with
            // true turns that into false, so the button is disabled both when the stack is null
            // and when it is empty.
            UndoBtn.Enabled = RestorePoints?.Any() == true;
        }
    }
}
