/*
 * Handles the meter-point and pulse-counter layout of the main form: it keeps an undo stack of
 * configuration snapshots, has the change manager build circuits, and binds the results to a
 * reusable pool of meter-point controls. A commit pushes a snapshot of the current meter points,
 * pulse counters and modules, then rebuilds circuits either per module from the four by-module
 * phase controls or from the numeric count boxes and the selected module. Undo pops the latest
 * snapshot back into the configuration and rebuilds, and reset empties meter points, pulse
 * counters and module phase counts. Layout helpers bind and unbind controls, flag duplicate
 * circuits and collapse whichever splitter panel has nothing to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Controls.MeterPoints;
using G5Config.Properties;
using G5Config.Utility;
using MiraVik;
using MiraVik.Configuration;
using log4net;
using log4net.Appender;
using Microsoft.Extensions.DependencyInjection;
using static G5Config.Controls.MeterPoints.ElementCtrl;
using static UnitDiscovery2.DiscoveryInfo;

namespace G5Config
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Pushes a snapshot of the current configuration onto the undo stack, so it must run
        /// before any change that undo should be able to reverse.
        /// </summary>
        private void CreateRestorePoint()
        {
            // The stack is created lazily on first use, so a snapshot can be taken before anything
            // else has set it up.
            if (RestorePoints is null)
            {
                RestorePoints = new Stack<RestorePoint>();
            }

            var cfg = ChangeManagerBoss?.ChangeManager?.Config;

            // Without a loaded configuration nothing is pushed, so the undo stack is left
            // unchanged.
            if (cfg is not null)
            {
                // Each meter, pulse counter and module is put through Copy() so later edits to the
                // configuration do not reach the snapshot; a null list is stored as an empty list,
                // so a restore always assigns non-null lists.
                RestorePoints.Push(new RestorePoint
                {
                    VirtualMeters = cfg.VirtualMeters?.Select(vm => vm.Copy())?.ToList() ?? new List<Meter>(),
                    PulseCounters = cfg.PulseCounters?.Select(pc => pc.Copy())?.ToList() ?? new List<PulseCounter>(),
                    Modules = cfg.Modules?.Select(module => module.Copy())?.ToList() ?? new List<Module>()
                });
            }
        }

        /// <summary>
        /// Commits the current layout request, snapshotting the configuration as it was before the
        /// rebuild so undo returns to the pre-commit state.
        /// </summary>
        private void CommitBtn_Click(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(CommitBtn))
            {
                return;
            }

            CreateRestorePoint();

            // RebuildLayoutControls is async void, so this call does not wait for the rebuild, and
            // the undo button state is refreshed as soon as the rebuild is queued.
            RebuildLayoutControls();

            UpdateUndoButtonAvailability();
        }

        /// <summary>
        /// Handles removal of one element from a meter-point control; the snapshot is taken before
        /// the element is removed, so undo brings it back.
        /// </summary>
        private void MeterPointElementDeleted(MeterPointCtrl ctrl, Meter mp, AnElement el)
        {
            CreateRestorePoint();
            UpdateUndoButtonAvailability();

            mp.Element.Remove(el);

            // When the meter point's last element is gone, the whole meter point is removed from
            // the configuration and its control is detached from the change notifications and both
            // event handlers before it leaves the panel, so it no longer reacts to changes.
            if (mp.Element.Any() is false)
            {
                ChangeManagerBoss.ChangeManager.Config.VirtualMeters.Remove(mp);
                ChangeManagerBoss.UnsubscribeFromNotifications(ctrl);
                ctrl.ElementPropertyChanged -= MainForm_ElementPropertyChanged;
                ctrl.MeterElementDeleted -= MeterPointElementDeleted;

                MeterPointLayoutPanel.Controls.Remove(ctrl);
                ctrl.MeterPoint = null;
            }

            // Any deletion frees capacity, so committing is allowed again.
            EnableDisableCommit(true);
        }

        /// <summary>
        /// Asks the change manager to build circuits from the current UI choices, then refreshes
        /// the meter-point widgets; the work runs on a pool thread only to marshal straight back
        /// through Invoke, so every control access below happens on the UI thread.
        /// </summary>
        private async void RebuildLayoutControls()
        {
            await Task.Run(() =>
            {
                Invoke(new MethodInvoker(() =>
                {
                    if (ChangeManagerBoss?.ChangeManager?.Config is not null)
                    {
                        try
                        {
                            // A sequence chosen earlier is kept, and the drop-down's current
                            // sequence is used only while the field is null, which is the state a
                            // reset leaves it in.
                            SinglePhaseSequence = SinglePhaseSequence ?? DropDownPhaseAllocationUserCtrl.SinglePhaseSequence;
                            DualPhaseSequence = DualPhaseSequence ?? DropDownPhaseAllocationUserCtrl.DualPhaseSequence;
                            ThreePhaseSequence = ThreePhaseSequence ?? DropDownPhaseAllocationUserCtrl.ThreePhaseSequence;

                            // Local copies keep the same three sequences for every BuildCircuits
                            // call in this pass.
                            var singlePhaseSequence = SinglePhaseSequence;
                            var dualPhaseSequence = DualPhaseSequence;
                            var threePhaseSequence = ThreePhaseSequence;

                            var changeManager = ChangeManagerBoss.ChangeManager;

                            // The restriction is a flag set: a sealed configuration forbids the
                            // flexible three-phase/two-phase layouts, and the setting can add the
                            // single-phase rule on top, for example both give NoFlex3P2P |
                            // No1POn2P6.
                            MetrologyChangeManager.ConfigRestriction configRestriction = SealingConfigChk.Checked
                                ? MetrologyChangeManager.ConfigRestriction.NoFlex3P2P
                                : MetrologyChangeManager.ConfigRestriction.None;

                            if (Settings.Default.Impose2p6SinglePhaseRestriction)
                            {
                                configRestriction |= MetrologyChangeManager.ConfigRestriction.No1POn2P6;
                            }

                            // Commit stays disabled while circuits are built, and the finally
                            // block enables it again only if capacity remains.
                            EnableDisableCommit(false);

                            EnableDisableModulePhaseConfig(changeManager.NumElementsAvailableToConfigure > 0);
                            EnableDisablePulseCounterConfig(changeManager.NumPulseCountersAvailableToConfigure > 0);

                            // Once circuits are being built, the module configuration is locked
                            // against edits.
                            if (ModuleConfigUserCtrl.IsReadOnly is false)
                            {
                                ModuleConfigUserCtrl.IsReadOnly = true;
                            }

                            // Each of the four by-module controls builds circuits only on its own
                            // module, given by startingModule 0 to 3 for controls 1 to 4, and only
                            // while it is enabled with a non-zero phase count.
                            if (PhasesByModuleCtrl1.Enabled &&
                                PhasesByModuleCtrl1.PhaseCount > 0)
                            {
                                // Remaining elements are split by integer division into meter
                                // points of the chosen phase count; for example 7 remaining
                                // elements give 7 single-phase, 3 two-phase or 2 three-phase meter
                                // points, and any leftover elements stay unassigned.
                                switch (PhasesByModuleCtrl1.PhaseCount)
                                {
                                    case 1:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: 0,
                                            total1PMps: changeManager.CtModule1ElementsRemaining,
                                            totalPcs: 0,
                                            startingModule: 0,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 2:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: changeManager.CtModule1ElementsRemaining / 2,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 0,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 3:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: changeManager.CtModule1ElementsRemaining / 3,
                                            total2PMps: 0,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 0,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                }
                            }

                            if (PhasesByModuleCtrl2.Enabled &&
                                PhasesByModuleCtrl2.PhaseCount > 0)
                            {
                                switch (PhasesByModuleCtrl2.PhaseCount)
                                {
                                    case 1:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: 0,
                                            total1PMps: changeManager.CtModule2ElementsRemaining,
                                            totalPcs: 0,
                                            startingModule: 1,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 2:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: changeManager.CtModule2ElementsRemaining / 2,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 1,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 3:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: changeManager.CtModule2ElementsRemaining / 3,
                                            total2PMps: 0,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 1,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                }
                            }

                            if (PhasesByModuleCtrl3.Enabled &&
                                PhasesByModuleCtrl3.PhaseCount > 0)
                            {
                                switch (PhasesByModuleCtrl3.PhaseCount)
                                {
                                    case 1:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: 0,
                                            total1PMps: changeManager.CtModule3ElementsRemaining,
                                            totalPcs: 0,
                                            startingModule: 2,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 2:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: changeManager.CtModule3ElementsRemaining / 2,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 2,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 3:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: changeManager.CtModule3ElementsRemaining / 3,
                                            total2PMps: 0,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 2,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                }
                            }

                            if (PhasesByModuleCtrl4.Enabled &&
                                PhasesByModuleCtrl4.PhaseCount > 0)
                            {
                                switch (PhasesByModuleCtrl4.PhaseCount)
                                {
                                    case 1:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: 0,
                                            total1PMps: changeManager.CtModule4ElementsRemaining,
                                            totalPcs: 0,
                                            startingModule: 3,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 2:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: 0,
                                            total2PMps: changeManager.CtModule4ElementsRemaining / 2,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 3,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                    case 3:
                                        ChangeManagerBoss.ChangeManager.BuildCircuits(
                                            total3PMps: changeManager.CtModule4ElementsRemaining / 3,
                                            total2PMps: 0,
                                            total1PMps: 0,
                                            totalPcs: 0,
                                            startingModule: 3,
                                            singlePhaseSequence,
                                            dualPhaseSequence,
                                            threePhaseSequence,
                                            configRestriction);
                                        break;
                                }
                            }

                            // This branch runs only when no by-module control is active: the
                            // counts of 3-, 2- and 1-phase meter points and pulse counters come
                            // from the numeric boxes and are placed from the module picked in the
                            // selector.
                            if (!(PhasesByModuleCtrl1.Enabled &&
                                  PhasesByModuleCtrl1.PhaseCount > 0) &&
                                !(PhasesByModuleCtrl2.Enabled &&
                                  PhasesByModuleCtrl2.PhaseCount > 0) &&
                                !(PhasesByModuleCtrl3.Enabled &&
                                  PhasesByModuleCtrl3.PhaseCount > 0) &&
                                !(PhasesByModuleCtrl4.Enabled &&
                                  PhasesByModuleCtrl4.PhaseCount > 0))
                            {
                                ChangeManagerBoss.ChangeManager.BuildCircuits(
                                    (int)ThreePhaseNumBox.Value,
                                    (int)TwoPhaseNumBox.Value,
                                    (int)SinglePhaseNumBox.Value,
                                    (int)NumPulseCountersBox.Value,
                                    ModuleMpSelector.SelectedModule,
                                    singlePhaseSequence,
                                    dualPhaseSequence,
                                    threePhaseSequence,
                                    configRestriction);
                            }

                            // This condition is the exact opposite of the one above, so exactly
                            // one of the two calls runs; here meter points have already been built
                            // per module, and only the pulse counters from the numeric box are
                            // added.
                            if (PhasesByModuleCtrl1.Enabled &&
                                PhasesByModuleCtrl1.PhaseCount > 0 ||
                                PhasesByModuleCtrl2.Enabled &&
                                PhasesByModuleCtrl2.PhaseCount > 0 ||
                                PhasesByModuleCtrl3.Enabled &&
                                PhasesByModuleCtrl3.PhaseCount > 0 ||
                                PhasesByModuleCtrl4.Enabled &&
                                PhasesByModuleCtrl4.PhaseCount > 0)
                            {
                                ChangeManagerBoss.ChangeManager.BuildCircuits(
                                    total3PMps: 0,
                                    total2PMps: 0,
                                    total1PMps: 0,
                                    (int)NumPulseCountersBox.Value,
                                    ModuleMpSelector.SelectedModule,
                                    singlePhaseSequence,
                                    dualPhaseSequence,
                                    threePhaseSequence,
                                    configRestriction);
                            }

                            // Widgets are refreshed only when every BuildCircuits call succeeded;
                            // an exception skips this and is reported to the user instead.
                            RefreshMeterPointWidgets();
                        }
                        catch (Exception ex)
                        {
                            SysDialog.Error($"The configuration change resulted in an error: {ex.Message}");
                        }
                        finally
                        {
                            // These refreshes run whether or not building failed, and commit is
                            // enabled again only while elements or pulse counters remain to
                            // configure.
                            DropDownBadgeNumberUserCtrl.RefreshUiAsNeeded();
                            SetGlobalMarketingNameInfo();
                            EnableDisableCommit(ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure > 0 ||
                                                ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure > 0);
                        }
                    }
                }));
            });
        }

        /// <summary>
        /// Undo: restores the most recent snapshot, and does nothing when there is no configuration
        /// or the stack is empty.
        /// </summary>
        private void LoadLastConfig()
        {
            var cfg = ChangeManagerBoss?.ChangeManager?.Config;
            if (cfg is null)
            {
                return;
            }

            if (RestorePoints.Any())
            {
                // Popping hands the snapshot's lists to the configuration itself, so the same
                // snapshot cannot be restored twice.
                var restorePoint = RestorePoints.Pop();
                cfg.VirtualMeters = restorePoint.VirtualMeters;
                cfg.PulseCounters = restorePoint.PulseCounters;
                cfg.Modules = restorePoint.Modules;
                // A new manager builds its module view from the restored modules.
                ChangeManagerBoss.NewChangeManager(cfg, ConnectedUnit == null);

                // The rebuild is queued before the numeric controls and module selector are set
                // up, and it runs on the UI thread after this method returns.
                RebuildLayoutControls();

                ConfigureElementsAndPhaseNumericControls();
                SetupModuleSelector();

                UpdateUndoButtonAvailability();
            }
        }

        /// <summary>
        /// Clears all meter points and pulse counters and returns phase-related choices to their
        /// starting state, leaving the modules in place.
        /// </summary>
        private void ResetMeterPointPulseCounterConfiguration()
        {
            var cfg = ChangeManagerBoss?.ChangeManager?.Config;
            if (cfg is null)
            {
                return;
            }

            SealingConfigChk.Checked = false;

            // Nulling the sequences makes the next rebuild take them again from the
            // phase-allocation drop-down.
            SinglePhaseSequence = null;
            DualPhaseSequence = null;
            ThreePhaseSequence = null;

            cfg.VirtualMeters?.Clear();

            // Controls are unbound and removed once the meter list is empty, so none of them keeps
            // a meter point that is no longer in the configuration.
            RemoveAllMeterPointsFromLayoutPanel();

            cfg.VirtualMeters = new List<Meter>();
            foreach (var meter in cfg.VirtualMeters)
            {
                meter.Element = new List<AnElement>();
            }

            // Each module's I0 to I3 values are zeroed, together with every by-module phase count,
            // so the next rebuild falls back to the numeric boxes.
            foreach (var module in cfg.Modules)
            {
                module.I0 = 0;
                module.I1 = 0;
                module.I2 = 0;
                module.I3 = 0;
            }

            foreach (var byModulePhases in _byModulePhasesByModuleCtrls)
            {
                byModulePhases.PhaseCount = 0;
            }

            cfg.PulseCounters = new List<PulseCounter>();

            // Capacity is read back from the change manager after clearing, and commit is allowed
            // when either elements or pulse counters are free.
            EnableDisableModulePhaseConfig(ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure > 0);
            EnableDisableCommit(ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure > 0 ||
                                ChangeManagerBoss.ChangeManager.NumPulseCountersAvailableToConfigure > 0);

            UpdateReportsFromConfig();

            // Module configuration becomes editable again only when no unit is connected.
            if (ConnectedUnit is null)
            {
                ModuleConfigUserCtrl.IsReadOnly = false;
            }

            ConfigureElementsAndPhaseNumericControls();
            SetupModuleSelector();
        }

        private void ResetMeterPointsBtn_Click(object sender, EventArgs e)
        {
            if (ChangeManagerBoss?.ChangeManager?.Config is not null)
            {
                ResetMeterPointPulseCounterConfiguration();
            }
            else
            {
                SysDialog.Info("Load or create a new configuration.");
            }
        }

        /// <summary>
        /// Rebuilds the module selector: modules that are not electricity parts are disabled, and
        /// among electricity modules the first one with free element slots is selected.
        /// </summary>
        private void SetupModuleSelector()
        {
            var cfg = ChangeManagerBoss?.ChangeManager?.Config;
            if (cfg is null)
            {
                return;
            }

            var electricityParts = PartsData.ElectricityModules.Select(part => part.PartNumber).ToList();

            ModuleMpSelector.Reset();

            foreach (var module in cfg.Modules)
            {
                // Here modules are disabled by their ID, while the loop below works by position in
                // ID order.
                if (electricityParts.Contains(module.Part) is false)
                {
                    ModuleMpSelector.ToggleModule(module.ID.GetValueOrDefault(), enable: false);
                }
            }

            if (cfg.VirtualMeters?.Any() is true)
            {
                // Elements from every meter point are gathered so their Module index can be
                // counted per module.
                var elements = cfg.VirtualMeters.SelectMany(vm => vm.Element).ToList();

                var mpIndex = 0;
                var firstWithElementsSelected = false;

                // mpIndex is the module's position in ID order and is compared with each element's
                // Module value; missing module indices on elements count as 0.
                foreach (var mod in cfg.Modules.OrderBy(m => m.ID))
                {
                    if (electricityParts.Contains(mod.Part))
                    {
                        var numElements = elements.Count(e => e.Module.GetValueOrDefault() == mpIndex);

                        // A module holding fewer than 12 elements still has room; for example with
                        // counts 12 and 5, module 0 is disabled and module 1 becomes the selected
                        // module.
                        if (numElements is < 12)
                        {
                            if (firstWithElementsSelected is false)
                            {
                                firstWithElementsSelected = true;

                                ModuleMpSelector.SelectedModule = mpIndex;
                            }
                        }
                        else
                        {
                            ModuleMpSelector.ToggleModule(mpIndex, enable: false);
                        }
                    }
                    else
                    {
                        // Non-electricity modules are disabled again, this time by position.
                        ModuleMpSelector.ToggleModule(mpIndex, enable: false);
                    }

                    mpIndex++;
                }
            }
            else if (cfg.Modules?.Any() is true)
            {
                // With no meter points yet, the first electricity module found in list order is
                // enabled by its ID, without changing the selection.
                var freeEBlockModule = cfg.Modules.FirstOrDefault(m => electricityParts.Contains(m.Part));

                if (freeEBlockModule is not null)
                {
                    ModuleMpSelector.ToggleModule(freeEBlockModule.ID.GetValueOrDefault(), enable: true);
                }
            }
        }

        /// <summary>
        /// Unbinds every meter-point control and empties the panel, and the finally block leaves
        /// the panel visible even if unbinding throws.
        /// </summary>
        private void RemoveAllMeterPointsFromLayoutPanel()
        {
            try
            {
                // The loop casts every child to MeterPointCtrl, so the panel must hold only
                // meter-point controls.
                foreach (MeterPointCtrl ctrl in MeterPointLayoutPanel.Controls)
                {
                    // Subscriptions and handlers are removed before the controls are rebound, so a
                    // later bind adds each handler once instead of stacking them.
                    ChangeManagerBoss.UnsubscribeFromNotifications(ctrl);
                    ctrl.MeterElementDeleted -= MeterPointElementDeleted;
                    ctrl.ElementPropertyChanged -= MainForm_ElementPropertyChanged;
                    ctrl.MeterPoint = null;
                }

                MeterPointLayoutPanel.Controls.Clear();
            }
            finally
            {
                MeterPointLayoutPanel.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the meter-point panel from the configuration by binding each virtual meter to a
        /// control from a reusable pool.
        /// </summary>
        private void ClearAndCreateMeterPointControls()
        {
            ChangeManagerBoss.Remove(MeterPointLayoutPanel.Controls);
            RemoveAllMeterPointsFromLayoutPanel();

            // Controls are removed before this check, so with no configuration the panel is left
            // empty.
            var cfg = ChangeManagerBoss?.ChangeManager?.Config;
            if (cfg is null)
            {
                return;
            }

            var i = 0;
            try
            {
                ShowHideMeterPointAndPulseCounterPanels();
                // The panel is hidden while controls are added and shown again in the finally
                // block.
                MeterPointLayoutPanel.Visible = false;

                if (cfg.VirtualMeters != null &&
                    cfg.VirtualMeters.Any())
                {
                    // The pool is created once with MaxNumMeterPointsAndPulseCounters controls and
                    // reused afterwards, so the number of virtual meters must not exceed that
                    // size.
                    if (_meterPointCtrls is null)
                    {
                        _meterPointCtrls = new MeterPointCtrl[MaxNumMeterPointsAndPulseCounters];
                        for (var mptIndex = 0; mptIndex < MaxNumMeterPointsAndPulseCounters; mptIndex++)
                        {
                            _meterPointCtrls[mptIndex] = new MeterPointCtrl();
                        }
                    }

                    foreach (var virtualMeter in cfg.VirtualMeters)
                    {
                        var ui = _meterPointCtrls[i++];

                        // The meter and manager are set on the control before its display fields
                        // and elements are filled in.
                        ui.SetMeterAndManager(ChangeManagerBoss.ChangeManager, virtualMeter);

                        ui.MeterPoint = virtualMeter;
                        ui.BadgeNumber = virtualMeter.Badge;
                        ui.MeterPointName = virtualMeter.Name;
                        ui.Index = virtualMeter.Index;
                        ui.MeterElementDeleted += MeterPointElementDeleted;
                        // Elements are shown using the change manager's module configuration.
                        ui.SetElements(virtualMeter.Element, ChangeManagerBoss.ChangeManager.ModuleConfig);
                        ui.ElementPropertyChanged += MainForm_ElementPropertyChanged;

                        ChangeManagerBoss.SubscribeToNotifications(ui);

                        MeterPointLayoutPanel.Controls.Add(ui);
                    }

                    // The selector is refreshed only when there are meter points.
                    SetupModuleSelector();
                }
            }
            finally
            {
                MeterPointLayoutPanel.Visible = true;
            }
        }

        /// <summary>
        /// When any element's Circuit changes, flags every element on the same module that shares
        /// its circuit number with another.
        /// </summary>
        private void MainForm_ElementPropertyChanged(object sender, AnElement el, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName is "Circuit")
            {
                var cfg = ChangeManagerBoss.ChangeManager.Config;
                if (cfg is null)
                {
                    return;
                }

                var elements = cfg.VirtualMeters.SelectMany(m => m.Element).ToList();

                // Pool controls that are not bound are skipped because only elements still in the
                // configuration are kept, and the check is limited to the changed element's
                // module.
                var circuitCtrls = _meterPointCtrls.Where(m => m.Elements != null)
                                                    .SelectMany(m => m.Elements)
                                                    .Where(element =>
                                                    {
                                                        return element.Element is not null &&
                                                                elements.Contains(element.Element) &&
                                                                element.Element?.Module == el.Module;
                                                    })
                                                    .ToList();

                // All flags on that module are cleared first, so a circuit that has just stopped
                // clashing loses its error.
                foreach (var c in circuitCtrls)
                {
                    c.CircuitError = false;
                }

                // Every element control in a group of two or more with the same circuit is
                // flagged; for example circuits 1, 2 and 1 on module 0 flag the first and third.
                foreach (var ctrl in circuitCtrls)
                {
                    var sameCircuits = circuitCtrls.Where(ctl => ctl.Element.Circuit == ctrl.Element.Circuit).ToList();

                    if (sameCircuits.Count > 1)
                    {
                        foreach (var b in sameCircuits)
                        {
                            b.CircuitError = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the meter-point and pulse-counter panes according to which lists have entries.
        /// </summary>
        protected void ShowHideMeterPointAndPulseCounterPanels()
        {
            var cfg = ChangeManagerBoss?.ChangeManager?.Config;
            if (cfg is null)
            {
                return;
            }

            // A distance of 0 means none has been saved yet, so the splitter's current distance is
            // saved once and reused whenever both panes are shown again.
            if (PulseCounterSplitterDistance is 0)
            {
                PulseCounterSplitterDistance = SplitterMeterPointPulseCounter.SplitterDistance;
            }

            var pcCount = cfg.PulseCounters?.Any() is true;
            var mpCount = cfg.VirtualMeters is not null &&
                            cfg.VirtualMeters.Any();

            // With both kinds present both panes are shown and the saved distance is restored;
            // with only one kind the other pane is collapsed, and with neither the panes keep
            // their current state.
            if (mpCount && pcCount)
            {
                SplitterMeterPointPulseCounter.Panel1.Show();
                SplitterMeterPointPulseCounter.Panel1Collapsed = false;

                SplitterMeterPointPulseCounter.Panel2.Show();
                SplitterMeterPointPulseCounter.Panel2Collapsed = false;

                SplitterMeterPointPulseCounter.SplitterDistance = PulseCounterSplitterDistance;
            }
            else if (mpCount)
            {
                SplitterMeterPointPulseCounter.Panel1.Show();
                SplitterMeterPointPulseCounter.Panel1Collapsed = false;

                SplitterMeterPointPulseCounter.Panel2.Hide();
                SplitterMeterPointPulseCounter.Panel2Collapsed = true;
            }
            else if (pcCount)
            {
                SplitterMeterPointPulseCounter.Panel1.Hide();
                SplitterMeterPointPulseCounter.Panel1Collapsed = true;

                SplitterMeterPointPulseCounter.Panel2.Show();
                SplitterMeterPointPulseCounter.Panel2Collapsed = false;
            }
        }

        /// <summary>
        /// Unbinds every pulse-counter control and empties the panel, which is hidden during
        /// removal and shown again in the finally block even on failure.
        /// </summary>
        private void RemoveAllPulseCountersFromLayoutPanel()
        {
            try
            {
                PulseCounterLayoutPanel.Visible = false;
                foreach (PulseCounterCtrl c in PulseCounterLayoutPanel.Controls)
                {
                    // Each control is unsubscribed and loses its pulse counter before the panel is
                    // cleared; every child is cast to PulseCounterCtrl, so the panel must hold
                    // only those.
                    ChangeManagerBoss.UnsubscribeFromNotifications(c);

                    c.PcCounter = null;
                }

                PulseCounterLayoutPanel.Controls.Clear();
            }
            finally
            {
                PulseCounterLayoutPanel.Visible = true;
            }
        }
    }
}
