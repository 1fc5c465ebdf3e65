/*
 * Binds one UnitConfig, supplied through the ChangeManager setter, to a tabbed metrology editor.
 * The covered settings are recording intervals, record-type flags, power-factor options, demand
 * setup, demand reset and phase compensation. BindDataSource fills every control from Config and
 * subscribes to Config.PropertyChanged. ConfigPropertyChangedNotification then copies later
 * property changes back into single controls, and the control event handlers write user edits into
 * Config. The demand controls depend on one another: the recording interval limits which demand
 * intervals, sub-intervals and register intervals are offered, and the demand-record check boxes
 * decide whether any demand setup is enabled. _eventsFilter stops changes made by code from
 * re-entering the radio and check-box handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using G5Config.Configuration;
using G5Config.Utility;
using MiraVik.Configuration;
using log4net;

namespace G5Config.Controls {
    public partial class MetrologyCtrl : UserControl, INeedChangeManagerChangeNotification {

        /// <summary>
        /// Used with SetAndIgnore while code changes controls, so handlers that test
        /// IsIgnored(sender) can skip those changes.
        /// </summary>
        readonly EventFilter<object> _eventsFilter = new EventFilter<object>();
        private MetrologyChangeManager _changeManager;
        /// <summary>
        /// Built on the first bind: the sixteen energy and demand check boxes that are enabled only
        /// when a measurement module exists. The two pulse boxes are left out because pulse counter
        /// modules govern them.
        /// </summary>
        private CheckBox[] EnergyCheckBoxes;
        private Utility.TimeZoneChangeManager _tzManager;
        public UnitConfig Config { get; protected set; }

        public MetrologyChangeManager ChangeManager {
            get {
                return _changeManager;
            }

            // Order matters: detach from the old manager, take its Config, give an empty time zone
            // the local system zone, rebind, then attach to the new manager. A null value leaves
            // Config null, and BindDataSource returns at once.
            set {
                if(_changeManager != null)
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                }
                _changeManager = value;
                Config = _changeManager != null ? _changeManager.Config : null;
                if(Config!= null && String.IsNullOrEmpty(Config.Reporting_Time_Zone))
                {
                    // set to system default 
                    Config.Reporting_Time_Zone = TimeZoneInfo.Local.Id;
                }
                BindDataSource();

                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                }
                    
            }
        }

        /// <summary>
        /// Rebinds the whole control only when the event comes from the current manager, so events
        /// from a previous or foreign manager are ignored.
        /// </summary>
        protected virtual void OnMetrologyChange(object sender, object arg)
        {
            if (sender!= ChangeManager)
            {
                return ;
            }

            BindDataSource();
        }

	    /// <summary>
	    /// Copies one changed Config property into its control. Names not listed in the switch are
	    /// ignored, so properties bound through NotifyWinForms or the flag objects need no case
	    /// here.
	    /// </summary>
	    private void ConfigPropertyChangedNotification(object sender, PropertyChangedEventArgs e)
	    {
	        if (sender != Config)
	        {
	            return;
	        }
	        switch (e.PropertyName)
	        {
                case "Interval":
	                cbInterval.SelectedIndex = cbInterval.Items.IndexOf(Config.Interval);
                    break;

                case "PeakDemand":
	            case "PeakVaDemand":
	            case "PresentDemand":
	            case "PresentVaDemand":
	                EnableDisableDemandControls();
	                break;
                case "Reporting_Time_Zone":
                    _tzManager.SelectedTimeZoneId = Config.Reporting_Time_Zone;
                    break;
                // A sealed unit cannot have manual demand reset: the value is forced back to 0 and
                // the PIN controls are disabled instead of following the flag.
                case "Demand_Reset_Enable":
                    if (Config.IsSealed)
                    {
                        Config.Demand_Reset_Enable = 0;
                        EnableDisableManualDemandResetControls(false);
                    }
                    else
                    {
                        CheckEnableDisableManualDemandReset();
                    }
                
	                break;
                case "Demand_Reset_Code":
	                DemandResetPinBox.Text = Config.Demand_Reset_Code;
	                break;
	            case "Demand_Reset_Offset":
	                // The stored value is converted via PhTimeZone with ReportingTimeZoneInfo, the
	                // zone last set by the time-zone combo handler.
	                DemandResetTimeBox.Value = G5Config.Utility.PhTimeZone.ConvertUnitMidnightUtcOffsetInMinutesToLocalTime(
                        Config.Demand_Reset_Offset.GetValueOrDefault(), ReportingTimeZoneInfo);
	                break;
	            case "Demand_Reset_Day":
	                DemandResetDayBox.Text = Config.Demand_Reset_Day.ToString() ;
	                break;
                // The allowed register intervals depend on Interval, so the list is rebuilt before
                // the new value is selected.
                case "Interval_LUM":
                    SetLumRecordingIntervalItems();
                    cbLumRecordingInterval.SelectedIndex = cbLumRecordingInterval.Items.IndexOf(Config.Interval_LUM);
                    break;
                    
                case "Demand_Interval":
                    // Falls back to the recording interval and then to 5 minutes when
                    // Demand_Interval is null. IndexOf returns -1, clearing the selection, if the
                    // value is not in the current list.
                    cbDemandInterval.SelectedIndex = cbDemandInterval.Items.IndexOf(Config.Demand_Interval ?? Config.Interval ?? 5);
                break;
                case "Demand_Subintervals":
                    cbDemandSubInterval.SelectedIndex = cbDemandSubInterval.Items.IndexOf(Config.Demand_Subintervals);
                    break;
                case "Phase_Comp":
	                // Both 0 and null show "Disabled". Other values are shown as invariant-culture
	                // digits, the same text that PhaseCompCombo's handlers parse back.
	                PhaseCompCombo.Text = Config.Phase_Comp == 0 ? "Disabled" : Config.Phase_Comp?.ToString(CultureInfo.InvariantCulture) ??  "Disabled";
	                break;
	        }
        }

        public TimeZoneInfo ReportingTimeZoneInfo { get; 
            protected set; }

        /// <summary>
        /// Fills every control from Config. The order matters: item lists are rebuilt before values
        /// are selected in them, and data bindings are set after the manual assignments.
        /// </summary>
        protected void BindDataSource()
        {
            if(Config == null)
            {
                return;
            }
	        
            if(EnergyCheckBoxes == null)
            {
                EnergyCheckBoxes = new[] { cbVoltage ,
                            cbVAHours,
                            cbVARHoursDelivered,
                            cbVARHoursReceived,
                            cbWHReceived,
                            cbWHDelivered,
                            cbPresentDemand,
                            cbPeakCurrent,
                            cbPresentVaDemand,
                            cbRegisterPeakVaDemand,
                            cbRegisterPeakDemand,
                            cbRegisterVarhDelivered,
                            cbRegisterVarhReceived,
                            cbRegisterWhDelivered,
                            cbRegisterWhReceived, 
                            cbRegisterVAh};
            }
            // Rebuilt on every bind from _recordingIntervalValues, so the list holds the five
            // values 1, 5, 15, 30 and 60.
            cbInterval.Items.Clear();
            cbInterval.Items.AddRange(_recordingIntervalValues.Cast<object>().ToArray());
            // Created here when binding runs before MetrologyCtrl_Load. Note that Load creates a
            // new manager regardless.
            if (_tzManager == null)
            {
                _tzManager = new Utility.TimeZoneChangeManager(cbReportingTimeZone);
            }
            _tzManager.SelectedTimeZoneId = Config.Reporting_Time_Zone;
            
            CheckEnableDisableManualDemandReset();
            // Here a null Demand_Reset_Enable counts as off. In
            // CheckEnableDisableManualDemandReset, called just above, null counts as on, and this
            // line then overrides that result.
            DemandResetEnabledChk.Checked = Config.IsNotSealed && (Config.Demand_Reset_Enable ?? 0) != 0;
            DemandResetPinBox.Text = Config.Demand_Reset_Code;
            DemandResetTimeBox.Value = Utility.PhTimeZone.ConvertUnitMidnightUtcOffsetInMinutesToLocalTime(Config.Demand_Reset_Offset.GetValueOrDefault(), _tzManager.SelectedTimeZone);
            DemandResetDayBox.Text = Config.Demand_Reset_Day.ToString() ?? String.Empty;
            // A positive sub-interval count selects sliding window and 0 selects block. A null
            // count leaves both radios unchecked.
            SlidingWindowDemandRadio.Checked = (Config.Demand_Subintervals??0) > 0;
            BlockDemandRadio.Checked = Config.Demand_Subintervals == 0;
	     
            cbInterval.SelectedIndex = cbInterval.Items.IndexOf(Config.Interval);
            cbLumRecordingInterval.SelectedIndex = cbLumRecordingInterval.Items.IndexOf(Config.Interval_LUM);

            // The demand interval list depends on Interval, so it must be rebuilt before
            // Demand_Interval is looked up in it.
            SetDemandIntervalsAllowed();
            cbDemandInterval.SelectedIndex = cbDemandInterval.Items.IndexOf(Config.Demand_Interval);
            cbDemandSubInterval.SelectedIndex = cbDemandSubInterval.Items.IndexOf(Config.Demand_Subintervals);

            // Looks up the phase compensation predicate in UnitConfig.SupportedFeatures and
            // evaluates it against this Config.
            var isPhaseCompSupported = UnitConfig.SupportedFeatures[UnitConfig.ConfigurableOption.PhaseCompensation](Config);
            if (isPhaseCompSupported)
            {
                // Both 0 and null select item 0, "Disabled", as on a property change.
                PhaseCompCombo.SelectedIndex = (Config.Phase_Comp ?? 0) == 0 ? 0 : PhaseCompCombo.Items.IndexOf(Config.Phase_Comp.ToString());
                // A value not among the preset items is shown as free text in the editable combo
                // instead of leaving it blank.
                if (PhaseCompCombo.SelectedIndex < 0)
                {
                    PhaseCompCombo.Text = Config.Phase_Comp.ToString() ?? String.Empty;
                }
            }

            PhaseCompCombo.Enabled = isPhaseCompSupported;
            PhaseCompCombo.Visible = isPhaseCompSupported;
            PhaseCompLabel.Visible = isPhaseCompSupported;
            PhaseCompUnavailableLabel.Visible = !isPhaseCompSupported;
            
            // Removing the handler first keeps repeated binds from subscribing it more than once;
            // in C#, removing a handler that was never added does nothing.
            Config.PropertyChanged -= ConfigPropertyChangedNotification;
            Config.PropertyChanged += ConfigPropertyChangedNotification;
            NotifyWinForms.UpdateDataBindings("Text", PtRatioBox, Config, "PT_Ratio", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Text", PtRatio2Box, Config, "PT_Ratio2", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Text", Vref1VoltageBox, Config, "Vref1", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Text", Vref2VoltageBox, Config, "Vref2", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Checked", cbIecPfFormatRadio, Config, "UseIecFormat", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Checked", IEEEPwrFacFrmtRadio, Config, "UseIeeeFormat", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Checked", ArithmeticPwrFacRadio, Config, "UseArithmeticPfCalc", null, null, true, true);
            NotifyWinForms.UpdateDataBindings("Checked", cbPfVectorCalcRadio, Config, "UseVectorPfCalc", null, null, true, true);
            
            NotifyWinForms.UpdateDataBindings("Checked", cbVoltage, Config.IntervalReportFlags.Voltage, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbVAHours, Config.IntervalReportFlags.Vah, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbVARHoursDelivered, Config.IntervalReportFlags.VarhDelivered, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbVARHoursReceived, Config.IntervalReportFlags.VarhReceived, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbPulses, Config.IntervalReportFlags.Pulse, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbWHReceived, Config.IntervalReportFlags.WhReceived, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbWHDelivered, Config.IntervalReportFlags.WhDelivered, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbPresentDemand, Config.IntervalReportFlags.PresentDemand, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbPeakCurrent, Config.IntervalReportFlags.PeakCurrent, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbPresentVaDemand, Config.IntervalReportFlags.PresentVaDemand, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterPeakVaDemand, Config.RegisterReportFlags.PeakVaDemand, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterPeakDemand, Config.RegisterReportFlags.PeakDemand, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterVarhDelivered, Config.RegisterReportFlags.VarhDelivered, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterVarhReceived, Config.RegisterReportFlags.VarhReceived, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterPulses, Config.RegisterReportFlags.Pulse, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterWhDelivered, Config.RegisterReportFlags.WhDelivered, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterWhReceived, Config.RegisterReportFlags.WhReceived, "Checked", null, null, true, false);
            NotifyWinForms.UpdateDataBindings("Checked", cbRegisterVAh, Config.RegisterReportFlags.Vah, "Checked", null, null, true, false);

            // Runs after the flag bindings exist, because it reads the demand flags to decide what
            // to enable.
            EnableDisableDemandControls();

            //interval and record group
            SetLumRecordingIntervalItems();
            cbLumRecordingInterval.SelectedIndex = cbLumRecordingInterval.Items.IndexOf(Config.Interval_LUM);
            // Requires ChangeManager.ModuleConfig to be set. Without any measurement module, all
            // sixteen energy boxes are disabled.
            var hasMeasuremnt = ChangeManager.ModuleConfig.MeasurementModules.Any();
            foreach (var chk in EnergyCheckBoxes)
            {
                chk.Enabled = hasMeasuremnt;
            }
            var hasPulse = ChangeManager.ModuleConfig.PulseCounterModules.Any();
            cbRegisterPulses.Enabled = hasPulse;
            cbPulses.Enabled = hasPulse;
        }

        /// <summary>
        /// True when any of the four demand record flags (present or peak, watt or VA) is set in
        /// Config. It reads the Config flags, not the check boxes.
        /// </summary>
        public bool IsDemandReportingOn()
        {
            return Config.IntervalReportFlags.PresentDemand.Checked
                   || Config.IntervalReportFlags.PresentVaDemand.Checked 
                   || Config.RegisterReportFlags.PeakDemand.Checked
                   || Config.RegisterReportFlags.PeakVaDemand.Checked;
        }

        public bool IsVaDemandReportingOn()
        {
            return Config.IntervalReportFlags.PresentVaDemand.Checked
                   || Config.RegisterReportFlags.PeakVaDemand.Checked;
        }


	    public MetrologyCtrl()
        {
		    InitializeComponent();
	    }

        private void EnableDisabledDemandResetDayControls(bool enable)
        {
            DemandResetGroup.Enabled = enable;
            
        }

        /// <summary>
        /// Choices for the recording interval combo, in minutes.
        /// </summary>
        readonly IList<int> _recordingIntervalValues = new[] { 1, 5, 15, 30, 60 };
        /// <summary>
        /// Candidate demand intervals in minutes. Only those that are a whole multiple of Interval
        /// are offered.
        /// </summary>
        readonly IList<int> _demandValues = new[] { 1, 2, 3, 4, 5, 6, 10, 12, 15, 20, 30, 60 };
        /// <summary>
        /// Candidate sub-interval counts for sliding window demand.
        /// </summary>
        readonly IList<int> _demandSubValues = new[] { 2, 3 };

        /// <summary>
        /// All radio changes made here run under SetAndIgnore, so the two radio handlers, which
        /// would call back into this method, skip them.
        /// </summary>
        private void EnableDisableDemandControls()
        {
            _eventsFilter.SetAndIgnore(new object[] {SlidingWindowDemandRadio, BlockDemandRadio}, () =>
            {
                if (IsDemandReportingOn())
                {
                    DemandReportingOnNoticeLabel.Visible = false;
                    DemandCalcGroupBox.Enabled = true;
                    EnableDisabledDemandResetDayControls(true);
                    CheckEnableDisableManualDemandReset();

                    // Block mode means no sub-intervals are stored and the user has not picked
                    // sliding window.
                    var blockIntervalsShouldBeSelected = ChangeManager.Config.Demand_Subintervals == 0 &&
                                                         !SlidingWindowDemandRadio.Checked;

                    // A 60-minute recording interval allows only block demand, so sub-intervals
                    // are cleared and block is forced.
                    if (Config.Interval == 60)
                    {
                        SlidingWindowDemandRadio.Enabled = false;
                        ChangeManager.Config.Demand_Subintervals = 0;
                        if (!blockIntervalsShouldBeSelected)
                        {
                            BlockDemandRadio.Checked = true;
                            blockIntervalsShouldBeSelected = true;
                        }
                    }
                    else
                    {
                        SlidingWindowDemandRadio.Enabled = true;
                    }

                    // Sliding window shows the sub-interval count. The demand interval is then
                    // derived from it and can only be chosen directly in block mode.
                    cbDemandSubInterval.Enabled = !blockIntervalsShouldBeSelected;
                    cbDemandSubInterval.Visible = !blockIntervalsShouldBeSelected;
                    SubIntervalLabel.Visible = !blockIntervalsShouldBeSelected;

                    cbDemandInterval.Enabled = blockIntervalsShouldBeSelected;
                    return;
                }

                // Demand reporting is off: the setup groups are disabled, the combo texts are
                // blanked, and the notice asking to turn demand records on is shown.
                EnableDisabledDemandResetDayControls(false);
                CheckEnableDisableManualDemandReset();
                DemandCalcGroupBox.Enabled = false;
                cbDemandInterval.Text = string.Empty;
                cbDemandSubInterval.Text = string.Empty;
                DemandReportingOnNoticeLabel.Visible = true;
            });
        }


        /// <summary>
        /// Rebuilds the demand interval list: an empty entry at index 0, then each candidate
        /// divisible by Interval. For example, Interval 15 gives "", 15, 30, 60, and Interval 5
        /// gives "", 5, 10, 15, 20, 30, 60. A null Interval leaves only the empty entry.
        /// </summary>
        private void SetDemandIntervalsAllowed()
        {
            cbDemandInterval.Items.Clear();
            cbDemandInterval.Items.Add(string.Empty);
            foreach (
                var item in
                    _demandValues.Where(i => i%Config.Interval == 0))
            {
                cbDemandInterval.Items.Add(item);
            }
        }

        /// <summary>
        /// Keeps a count n only when n × Interval is itself a candidate demand interval of at most
        /// 60. For example, Interval 15 keeps 2 (30) and drops 3 (45). Interval 5 keeps both (10,
        /// 15). Interval 60 or null keeps only the empty entry.
        /// </summary>
        private void SetDemandSubIntervalsAllowed()
        {
            cbDemandSubInterval.Items.Clear();
            cbDemandSubInterval.Items.Add(string.Empty);
            foreach (
                var item in
                    _demandSubValues.Where(i => _demandValues.Contains((i*(Config.Interval ?? 0)))
                                                    && ((i*(Config.Interval ?? 0))) <= 60))
            {
                cbDemandSubInterval.Items.Add(item);
            }
        }

        /// <summary>
        /// Choosing block clears the stored sub-interval count and rebuilds both lists before the
        /// enable state is recomputed.
        /// </summary>
        private void BlockDemandRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventsFilter.IsIgnored(sender))
            {
                return;
            }

            if (BlockDemandRadio.Checked)
            {
                ChangeManager.Config.Demand_Subintervals = 0;
                SetDemandIntervalsAllowed();
                SetDemandSubIntervalsAllowed();
            }
            EnableDisableDemandControls();
        }

        /// <summary>
        /// Choosing sliding window preselects the demand interval equal to Interval, or 5 when
        /// Interval is null, before offering the allowed sub-interval counts.
        /// </summary>
        private void SlidingWindowDemandRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventsFilter.IsIgnored(sender))
            {
                return;
            }

            if (SlidingWindowDemandRadio.Checked)
            {
                SetDemandIntervalsAllowed();
                cbDemandInterval.SelectedIndex = cbDemandInterval.Items.IndexOf(Config.Interval ?? 5);
                SetDemandSubIntervalsAllowed();
            }

            EnableDisableDemandControls();
        }

        /// <summary>
        /// Returns defaultValue if func throws any exception. Here it covers casting SelectedItem
        /// to int when the empty entry or nothing is selected.
        /// </summary>
        private T TryDefault<T>(Func<T> func, T defaultValue)
        {
            try
            {
                return func();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// In sliding mode the demand interval follows from count × Interval. For example, count 2
        /// with Interval 15 selects 30 and stores Demand_Subintervals 2 and Demand_Interval 30. If
        /// Interval is null, the product is null and ?? 1 looks up 1 instead. A failed cast gives
        /// index -1, and the stored values become 0.
        /// </summary>
        private void cbDemandSubInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventsFilter.IsIgnored(sender))
            {
                return;
            }

            if (SlidingWindowDemandRadio.Checked)
            {
                cbDemandInterval.SelectedIndex = TryDefault(()=>cbDemandInterval.Items.IndexOf((int) cbDemandSubInterval.SelectedItem*Config.Interval ?? 1), -1);
                Config.Demand_Subintervals = TryDefault(() => (int)cbDemandSubInterval.SelectedItem, 0);
                Config.Demand_Interval = TryDefault(() => (int)cbDemandInterval.SelectedItem, 0);
            }
        }

        /// <summary>
        /// Selecting the empty entry at index 0 fails the int cast, so Demand_Interval is stored as
        /// 0.
        /// </summary>
        private void cbDemandInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventsFilter.IsIgnored(sender))
            {
                return;
            }

            Config.Demand_Interval = TryDefault(() => (int)cbDemandInterval.SelectedItem, 0);
            EnableDisableDemandControls();
        }

        private void InitTimeZonesManagement()
        {
            _tzManager = new Utility.TimeZoneChangeManager(cbReportingTimeZone);
        }

        /// <summary>
        /// Creates the time-zone manager for cbReportingTimeZone when the control loads.
        /// </summary>
        private void MetrologyCtrl_Load(object sender, EventArgs e)
        {
            InitTimeZonesManagement();
        }

        private void EnableDisableManualDemandResetControls(bool enable)
        {
            ManualDemandResetLabel.Enabled = enable;
            DemandResetPinBox.Enabled = enable;
            ShowPinBtn.Enabled = enable;
        }

        /// <summary>
        /// Manual reset controls are usable only on an unsealed unit with demand reporting on. The
        /// PIN controls are then enabled only while the check box is checked, and here a null
        /// Demand_Reset_Enable counts as on.
        /// </summary>
        private void CheckEnableDisableManualDemandReset()
        {
            if (Config == null)
            {
                return;
            }
            if (Config.IsNotSealed && IsDemandReportingOn())
            {
                EnableDisableManualDemandResetControls(true);
                DemandResetEnabledChk.Enabled = true;
                DemandResetEnabledChk.Checked = (Config.Demand_Reset_Enable ?? 1) != 0;
                EnableDisableManualDemandResetControls(DemandResetEnabledChk.Checked);
                return;
            }

            EnableDisableManualDemandResetControls(false);
            DemandResetEnabledChk.Enabled = false;

        }

        /// <summary>
        /// Handles only the user's own clicks on the check box. A sealed unit keeps its stored
        /// value unchanged.
        /// </summary>
        private void DemandResetEnabledChk_CheckedChanged(object sender, EventArgs e)
        {
            if (Config == null)
            {
                return;
            }
            if (_eventsFilter.IsIgnored(sender))
            {
                return;
            }
            if (sender != DemandResetEnabledChk)
            {
                return;
            }
            if (Config.IsNotSealed)
            {
                Config.Demand_Reset_Enable = DemandResetEnabledChk.Checked ? 1 : 0;
                // Rerun under the filter because CheckEnableDisableManualDemandReset assigns this
                // check box's Checked again.
                _eventsFilter.SetAndIgnore(DemandResetEnabledChk, CheckEnableDisableManualDemandReset);
            }
        }

        /// <summary>
        /// Can fire before the time-zone manager exists or before Config is set, so both are
        /// checked first. ReportingTimeZoneInfo, stored here, is the zone used by the reset-time
        /// conversions.
        /// </summary>
        private void cbReportingTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tzManager?.SelectedTimeZone == null || Config == null)
            {
                return;
            }
            ReportingTimeZoneInfo = _tzManager.SelectedTimeZone;
            Config.Reporting_Time_Zone = ReportingTimeZoneInfo.Id;
            
        }

        /// <summary>
        /// Converts the picked local time via PhTimeZone, with ReportingTimeZoneInfo, into
        /// Demand_Reset_Offset, the value the binding code converts back for display.
        /// </summary>
        private void DemandResetTimeBox_ValueChanged(object sender, EventArgs e)
        {
			var local = DemandResetTimeBox.Value;
            Config.Demand_Reset_Offset = Utility.PhTimeZone.ConvertLocalDateTimeToMignightUtcOffsetInMinutes(
                local, ReportingTimeZoneInfo, true);

        }

        /// <summary>
        /// Stores whatever Utility.Var.Parse returns for the typed text.
        /// </summary>
        private void DemandResetDayBox_TextChanged(object sender, EventArgs e)
        {
            Config.Demand_Reset_Day = Utility.Var.Parse<int>(DemandResetDayBox.Text, int.TryParse);
        }

		/// <summary>
		/// Enforces the record dependencies: peak watt demand requires present watt demand. Setting
		/// Checked raises the other boxes' handlers, so the rules cascade.
		/// </summary>
		private void cbPeakDemand_CheckedChanged(object sender, EventArgs e)
		{
			if (cbRegisterPeakDemand.Checked)
			{
				cbPresentDemand.Checked = true;
			}
			EnableDisableDemandControls();
		}

        /// <summary>
        /// Peak VA demand requires present VA, present watt and peak watt demand.
        /// </summary>
        private void cbPeakVaDemand_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRegisterPeakVaDemand.Checked)
            {
                cbPresentVaDemand.Checked = true;
                cbPresentDemand.Checked = true;
            	cbRegisterPeakDemand.Checked = true;
            }
            EnableDisableDemandControls();
        }

		/// <summary>
		/// Clearing present watt demand clears the three demand records that depend on it.
		/// </summary>
		private void cbPresentDemand_CheckedChanged(object sender, EventArgs e)
		{
		    if (!cbPresentDemand.Checked)
		    {
		        cbRegisterPeakDemand.Checked = false;
		        cbRegisterPeakVaDemand.Checked = false;
		        cbPresentVaDemand.Checked = false;
		    }
			EnableDisableDemandControls();
		}

		/// <summary>
		/// Present VA demand requires present watt demand, and clearing it also clears peak VA
		/// demand.
		/// </summary>
		private void cbPresentVaDemand_CheckedChanged(object sender, EventArgs e)
		{
			if (cbPresentVaDemand.Checked)
			{
			    cbPresentDemand.Checked = true;
			}
		    else
		    {
		        cbRegisterPeakVaDemand.Checked = false;
		    }
            EnableDisableDemandControls();
		}

        private void ShowPinBtn_CheckedChanged(object sender, EventArgs e)
        {
            // The character '\0' turns off masking, so the PIN is shown as plain text while the
            // Show button is pressed.
            DemandResetPinBox.PasswordChar = ShowPinBtn.Checked ? '\0' : '*';
        }

        /// <summary>
        /// Offers register intervals that are multiples of Interval up to 60, largest first. For
        /// example, Interval 15 gives 60, 30, 15, and a null Interval is treated as 5. Any value
        /// outside 1, 5, 10, 15, 30 or 60 throws IndexOutOfRangeException.
        /// </summary>
        private void SetLumRecordingIntervalItems()
        {
            cbLumRecordingInterval.Items.Clear();
            switch (Config.Interval ?? 5)
            {
                case 60:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60 });
                    break;
                case 30:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60, 30 });
                    break;
                case 15:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60, 30, 15 });
                    break;
                case 10:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60, 30, 15, 10 });
                    break;
                case 5:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60, 30, 15, 10, 5 });
                    break;
                case 1:
                    cbLumRecordingInterval.Items.AddRange(new object[] { 60, 30, 15, 10, 5, 1 });
                    break;
                default:
                    throw new IndexOutOfRangeException("Unsupported Interval value.");
            }
        }

        private void cbLumRecordingInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Falls back to Interval, or to 60 when Interval is null, if the selected text is not
            // a number.
            Config.Interval_LUM = Utility.Var.Parse<int>(cbLumRecordingInterval.Text, int.TryParse, Config.Interval ?? 60);
        }

        /// <summary>
        /// Writes the new interval (5 if the text is not a number) and rebuilds every list that
        /// depends on it, then recomputes the demand enable state.
        /// </summary>
        private void cbInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            Config.Interval = Utility.Var.Parse<int>(cbInterval.Text, int.TryParse, 5);
            SetDemandSubIntervalsAllowed();
            // Read before the list is rebuilt, because rebuilding can change the selection, and
            // the LUM handler then writes Interval_LUM.
            int previousLumInterval = Config.Interval_LUM ?? 60;
            SetLumRecordingIntervalItems();
            cbLumRecordingInterval.SelectedIndex =
                cbLumRecordingInterval.Items.IndexOf(previousLumInterval);
            // The old register interval may no longer be offered. For example, changing Interval
            // from 5 to 30 with Interval_LUM 15 leaves the items 60, 30, so index 0 (60) is
            // chosen.
            if (cbLumRecordingInterval.SelectedIndex==-1)
            {
                cbLumRecordingInterval.SelectedIndex =0;
            }
            SetDemandIntervalsAllowed();
            EnableDisableDemandControls();
        }

        private void Set24HrsFormat(bool is24Hrs)
        {
            DemandResetTimeBox.CustomFormat = is24Hrs? "HH:mm" : "hh:mm tt";
        }

        /// <summary>
        /// Changing one radio raises CheckedChanged on both, so both handlers just read the 24-hour
        /// radio's state.
        /// </summary>
        private void TimeFormatAmPmRadio_CheckedChanged(object sender, EventArgs e)
        {
            Set24HrsFormat(TimeFormat24HrsRadio.Checked);
        }

        private void TimeFormat24HrsRadio_CheckedChanged(object sender, EventArgs e)
        {
            Set24HrsFormat(TimeFormat24HrsRadio.Checked);
        }

        private void DemandResetPinBox_TextChanged(object sender, EventArgs e)
        {
            Config.Demand_Reset_Code = DemandResetPinBox.Text;
        }

        private void Vref2VoltageBox_TextChanged(object sender, EventArgs e)
        {

        }

        private static readonly ILog log = LogManager.GetLogger(typeof (MetrologyCtrl));

        private void CalcAndFormatPage_Click(object sender, EventArgs e)
        {

        }

        private void PhaseCompCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Disabled" item and stores 0. Other selections are parsed from the
            // item text.
            Config.Phase_Comp = PhaseCompCombo.SelectedIndex == 0 ? 0 : Utility.Var.Parse<int>(PhaseCompCombo.Text, int.TryParse);
        }

        /// <summary>
        /// Runs as the user types in the editable combo. The typed text is parsed into Phase_Comp.
        /// </summary>
        private void PhaseCompCombo_TextUpdate(object sender, EventArgs e)
        {
            Config.Phase_Comp = Utility.Var.Parse<int>(PhaseCompCombo.Text, int.TryParse);
        }
    }
}
