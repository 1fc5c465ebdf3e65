/*
 * Shows live Modbus register values from a unit, read over either TCP/IP or RTU on a serial port.
 * StartStopBtn drives polling: StartModbus builds an IModbusView engine from the unit model (Sfg)
 * and the radio choice, then ClearSetupRegisterViews sorts the engine's RegisterInformation into
 * meter-point, element and phase tabs, with one LabelledGridView per register type, packed into
 * columns by LayoutRegisterview. Grids on a tab mirror each other's row selection, all grids
 * mirror scrolling, and ProcessCmdKey turns Ctrl+A and Ctrl+C into comma-separated clipboard text.
 * The change manager supplies the config and the RTU settings string, and a metrology change from
 * it stops polling and drops the engines. The start button starts disabled and only
 * SetConnectedUnit enables it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using G5Config.Configuration;
using G5Config.Utility;
using MiraVik;
using MiraVik.Configuration;
using Modbus;
using Modbus.Utility;
using Unit.Dorsaro;
using UnitDiscovery2;
using Keys = System.Windows.Forms.Keys;
using Var = G5Config.Utility.Var;

namespace G5Config.Controls
{
    public partial class ModbusCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        /// <summary>
        /// The engine currently polled. It is always one of the two below or null, and
        /// UpdateStatusText labels the link "TCP" only when it is the same object as
        /// TcpModbusRegisterEngine.
        /// </summary>
        private IModbusView ModbusRegisterEngine;
        private IModbusView TcpModbusRegisterEngine;
        private IModbusView RtuModbusRegisterEngine;
        private List<LabelledGridView> _MeterPointGrids = new List<LabelledGridView>();
        private List<LabelledGridView> _ElementGrids = new List<LabelledGridView>();
        private List<LabelledGridView> _PhaseGrids = new List<LabelledGridView>();
        /// <summary>
        /// Built lazily in SetupRegisterView in tab order (meter points, elements, phase).
        /// ProcessCmdKey indexes it by the selected tab's index, so this order must match the order
        /// of the tab pages.
        /// </summary>
        private List<List<LabelledGridView>> _Grids;
        /// <summary>
        /// Re-entrancy guards. Changing selection or scroll position in one grid from code raises
        /// the same event on the others.
        /// </summary>
        private bool _SelectionBusy = false;
        private bool _ScrollsBusy = false;
        private MetrologyChangeManager _changeManager;

        /// <summary>
        /// These three arrays decide which tab each entry of the engine's RegisterInformation goes
        /// to. A register type that is in none of them is not shown.
        /// </summary>
        public readonly RegisterType[] MeterPointRegisters = new []
        {
            RegisterType.ScaledInstWatts, RegisterType.ScaledCumWatts, RegisterType.WattsSrc, RegisterType.ScaledInstVars,
            RegisterType.VarsSrc, RegisterType.ScaledCumVars, RegisterType.ScaledInstVa, RegisterType.ScaledCumVa, RegisterType.VaSrc,
            RegisterType.DisplacementPowerFactor, RegisterType.DisplacementPowerFactorSrc
        };

        public readonly RegisterType[] ElementRegisters = new[]
        {
            RegisterType.RealTimeWatts, RegisterType.RealTimeVars, RegisterType.RealTimeVa,RegisterType.RealTimeVarh,
            RegisterType.RealTimeWh, RegisterType.RealTimeVah
        };

        public readonly RegisterType[] PhaseRegisters = new[]
        {
            RegisterType.VoltsPhaseAPhaseB, RegisterType.VoltsPhaseBPhaseC, RegisterType.VoltsPhaseCPhaseA, RegisterType.VoltsPhaseAN, RegisterType.VoltsPhaseBN,
            RegisterType.VoltsPhaseCN, RegisterType.AmpsPhaseA, RegisterType.AmpsPhaseB, RegisterType.AmpsPhaseC, RegisterType.AmpsPhaseN
        };

        DiscoveryInfoExtended _previousUnit;

        public ModbusCtrl()
        {
            InitializeComponent();
        }

        private void ModbusCtrl_Load(object sender, EventArgs e)
        {
        }

        private void StartStopBtn_CheckedChanged(object sender, EventArgs e)
        {
            // With no unit there is nothing to reach over TCP, so only RTU mode may continue.
            if (ConnectedUnit == null && !CommsModeRtu)
            {
                return;
            }

            if (ConnectedUnit != null)
            {
                // A missing setting counts as disabled. The check passes if either TCP or RTU
                // Modbus is enabled on the unit.
                if (!(Config.Modbus_Tcp_Enabled ?? false))
                {
                    if (!(Config.Modbus_Rtu_Enabled??false))
                    {
                        SysDialog.Info("The unit must be configured to have Modbus enabled in order for this function to work.");
                        return;
                    }
                }
            }
            // Playing is read after the toggle, so true here means the button has just been
            // unchecked.
            if (Playing)
            {
                StopModbus(false);
            }
            else
            {
                if (ChangeManager != null)
                {
                    StartModbus(ChangeManager);
                }
            }

            // Hands the newly started engine, or the null one left by a disconnect, to the
            // selector control.
            if (this.CommsModeRtu)
            {
                RtuSlaveSelectorCtrl.ModbusRegisterEngine = this.ModbusRegisterEngine;
            }
        }

        public event EventHandler<string> RtuConfigStringChanged;

        public string RtuCommsConfigString
        {
            get
            {
                // Falls back to an empty string when there is no change manager or config, so this
                // getter never returns null.
                return ChangeManager?.Config?.Modbus_Rtu_Config ?? string.Empty;
            }
            set
            {
                // Empty values are ignored. So are strings that start with "0", such as the
                // selector's default "0,0,0,N", so they never overwrite the stored config.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                if (value.StartsWith("0"))
                {
                    return;
                }

                // If parsing gives up, the properties keep their earlier values, and those are
                // written back below. ChangeManager must be non-null from here on.
                ParseRtuStringIntoProperties(value);

                // Writes the normalised form back to the config, with the stop bits as the
                // StopBits enum's integer value, for example 9600 and 8 data bits giving
                // "9600,8,...".
                ChangeManager.Config.Modbus_Rtu_Config = $"{BaudRate},{DataBits},{(int)StopBits},{ModbusRtuConfig.FromSerialParity(DataParity)}";
            }
        }

        private void ParseRtuStringIntoProperties(string rtuString)
        {
            // Parts are trimmed, so "9600, 8, 1, E" splits into "9600", "8", "1", "E".
            var rtuParts = rtuString.Split(',').Select(s => s.Trim()).ToArray();
            // Fewer than four fields, or any field equal to "0", leaves all four properties
            // unchanged.
            if (rtuParts.Length < 4 || rtuParts.Any(p => p == "0"))
            {
                return;
            }

            // 19200 and 8 are passed to Var.Parse as its fallback values for baud rate and data
            // bits.
            BaudRate = Var.Parse(rtuParts[0], int.TryParse, 19200);
            DataBits = Var.Parse(rtuParts[1], int.TryParse, 8);
            StopBits = ModbusRtuConfig.FromPythonStopBits(rtuParts[2]);
            DataParity = ModbusRtuConfig.FromPythonParity(rtuParts[3]);
        }

        /// <summary>
        /// Specifies whether the connection will use RTU over Serial Port or TCP/IP
        /// </summary>
        public bool CommsModeRtu { get; protected set; }

        public string COMPort { get; set; }

        /// <summary>
        /// Stored by the RTU selector control, so this value and the selector's own value are
        /// always the same.
        /// </summary>
        public int SlaveId
        {
            get { return RtuSlaveSelectorCtrl.SlaveId; }
            set { RtuSlaveSelectorCtrl.SlaveId = value; }
        }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public int BaudRate { get; set; }

        public Parity DataParity { get; set; }
        
        private void SetupRegisterView(List<LabelledGridView> grids, Panel registerView, List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>> registerInformation)
        {
            // The list-of-lists holds references to the three grid lists. Later calls clear and
            // refill those same lists instead of replacing them.
            if (_Grids == null)
            {
                _Grids = new List<List<LabelledGridView>>()
                {
                    _MeterPointGrids,
                    _ElementGrids,
                    _PhaseGrids
                };
            }

            Action<DataGridView, ThreadedBindingList<ModbusRegister>> setupDataGridView= (grid, list) =>
            {
                grid.AllowUserToDeleteRows = false;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToResizeRows = false;
                grid.ColumnHeadersVisible = false;
                grid.ReadOnly = true;
                // The width depends on the model, but LayoutRegisterview then sets each
                // LabelledGridView to 210 wide.
                grid.Width = Sfg == SfgFwm.G57200 ? 300 : 210;
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.ScrollBars = ScrollBars.None;
                grid.RowHeadersVisible = false;
                grid.Columns.Clear();
                // Only two columns are bound: register name and formatted value. ProcessCmdKey's
                // clipboard text joins these two cells with ": ".
                grid.Columns.Add ( new DataGridViewTextBoxColumn() {DataPropertyName = nameof(ModbusRegister.Name), Visible = true, Name = nameof(ModbusRegister.Name), HeaderText = "Register name", AutoSizeMode =  DataGridViewAutoSizeColumnMode.AllCells });
                grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = nameof(ModbusRegister.ValuePrettyString), Name = nameof(ModbusRegister.ValuePrettyString), Visible = true, HeaderText = "Value" });
                grid.AutoGenerateColumns = false;
                // Every grid shares these handlers, which is how scrolling and row selection are
                // kept in step across grids.
                grid.Scroll += GridOnScroll;
                grid.SelectionChanged += GridSelectionChanged;
                list.Ctx = grid;
                grid.DataSource = list;
            };

            // Disposes the previous grids before new ones are added, so handlers on old grids go
            // away with them.
            ClearRegisterView(registerView);

            grids.Clear();
            foreach (var keyValuePair in registerInformation)
            {
                var list = keyValuePair.Value;
                var grid = new LabelledGridView();
                // Each register type's list must have at least one register, because the label is
                // taken from the category of its first entry.
                grid.GridLabel.Text = keyValuePair.Value[0].Category;
                setupDataGridView(grid.Grid, list);
                grids.Add(grid);
            }

            // Adds the grids in the same order as RegisterInformation, and the layout then places
            // them in that order.
            registerView.Controls.AddRange(grids.Cast<Control>().ToArray());
            LayoutRegisterview(grids, registerView);
        }

        private void GridSelectionChanged(object sender, EventArgs e)
        {
            // Selecting rows in sibling grids raises their SelectionChanged again; _SelectionBusy
            // stops that recursion. _inProcessCmdKey keeps Ctrl+A's SelectAll from being mirrored
            // across grids.
            if (_SelectionBusy || _inProcessCmdKey)
            {
                return;
            }

            try
            {
                _SelectionBusy = true;

                // Everything after _SelectionBusy is set runs inside the try, so the finally
                // clears the flag on every early return.
                var gridView = sender as DataGridView;
                if (gridView == null)
                {
                    return;
                }

                if (gridView.SelectedRows.Count != 1)
                {
                    return;
                }

                var index = gridView.SelectedRows[0].Index;

                // Finds the tab list that holds the sender and takes its other grids. Selection is
                // mirrored only within one tab.
                var tabGrids = _Grids
                    .Where(labeledGrids => labeledGrids.Any(g => g.Grid == gridView))
                    .SelectMany(labeledGrids => labeledGrids.Where(item => item.Grid != gridView))
                    .ToList();

                // If a sibling already has several rows selected (for example by Ctrl-click), the
                // mirroring is skipped so that multi-row selection is kept.
                if (tabGrids.Any(g => g.Grid.SelectedRows.Count > 1))
                {
                    return;
                }

                foreach (var grid in tabGrids)
                {
                    grid.Grid.ClearSelection();

                    if (gridView.SelectedRows.Count > 1)
                    {
                        return;
                    }

                    // Grids with fewer rows are left without a selection. For example, picking row
                    // 3 selects row 3 in every sibling with at least 4 rows.
                    if (index < grid.Grid.Rows.Count)
                    {
                        grid.Grid.Rows[index].Selected = true;
                    }
                }
            }
            finally
            {
                _SelectionBusy = false;
            }
        }

        private void GridOnScroll(object sender, ScrollEventArgs e)
        {
            if (_ScrollsBusy)
            {
                return;
            }

            try
            {
                var gridView = sender as DataGridView;
                if (gridView == null)
                {
                    return;
                }

                _ScrollsBusy = true;

                // Unlike selection, scrolling is mirrored across the grids of all three tabs.
                foreach (var tabGrid in _Grids)
                {
                    foreach (var grid in tabGrid)
                    {
                        // Skips grids that don't have the target row. For example, scrolling to
                        // row 5 leaves a 4-row grid alone, because its last index is 3.
                        if (grid.Grid != gridView && grid.Grid.Rows.Count - 1 >= gridView.FirstDisplayedScrollingRowIndex)
                        {
                            grid.Grid.FirstDisplayedScrollingRowIndex = gridView.FirstDisplayedScrollingRowIndex;
                        }
                    }
                }
            }
            finally
            {
                _ScrollsBusy = false;
            }
        }

        private void ClearRegisterView(Panel registerView)
        {
            // Takes a copy first, because disposing a child control removes it from the parent's
            // Controls collection during the loop.
            foreach (Control control in registerView.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            registerView.Controls.Clear();
        }

        private void LayoutRegisterview(List<LabelledGridView> registerGrids, Panel registerView)
        {
            // Works on a copy, so placed grids can be removed from it without changing the
            // caller's list.
            var registerGridsCopy = registerGrids.ToList();
            var gridAndLabelWidth = 210;
            foreach (var registerGrid in registerGridsCopy)
            {
                int rowsHeight = 0;
                foreach (DataGridViewRow row in registerGrid.Grid.Rows)
                {
                    rowsHeight += row.Height;
                }
                // Sizes each grid to show all its rows without scrolling, plus the height of its
                // label.
                registerGrid.Height = rowsHeight + registerGrid.GridLabel.Height;
                registerGrid.Width = gridAndLabelWidth;
                registerGrid.Grid.ScrollBars = ScrollBars.None;
            }

            // Resets the scroll offset so the Top and Left values set below are measured from the
            // panel's unscrolled origin.
            registerView.AutoScrollPosition = new Point(0, 0);
            var yPos = 0;
            var xPos = 0;

            LabelledGridView lastGridPlaced = null;

            // A grid taller than the whole panel could never fit, so it is cut to three quarters
            // of the panel height and gets its own scroll bar.
            registerGridsCopy.Where(item => item.Height > registerView.Height).ToList().ForEach(item =>
            {
                item.Height = (int) (registerView.Height * .75);
                item.Grid.ScrollBars = ScrollBars.Vertical;
            });

            // Caps the loop at six passes per row. Without it, a grid that fits nowhere would make
            // the loop run forever.
            var limit = registerGridsCopy.Sum(item => item.Grid.Rows.Count) * 6;
            while (registerGridsCopy.Count > 0 && --limit >= 0)
            {
                // Fills columns top to bottom, taking the first remaining grid that fits under
                // yPos. With panel height 400 and three 150-high grids, the first two go at y 0
                // and 151, the third doesn't fit (150 is not less than 98), and it starts a new
                // column at x 211.
                var nextGrid = registerGridsCopy.FirstOrDefault(item => item.Height < registerView.Height - yPos);
                if (nextGrid != null)
                {
                    lastGridPlaced = nextGrid;
                    registerGridsCopy.Remove(nextGrid);
                    nextGrid.Top = yPos;
                    nextGrid.Left = xPos;
                    nextGrid.Width = gridAndLabelWidth;
                    yPos += nextGrid.Height + 1;
                }
                else
                {
                    yPos = 0;
                    // The column only moves right once something has been placed. If nothing fits
                    // on an empty column, only the limit ends the loop.
                    if (lastGridPlaced != null)
                    {
                        xPos += gridAndLabelWidth + 1;
                    }
                }
            }
        }

        private bool Playing
        {
            // True when the button is unchecked. StartModbus and StopModbus pick the stop icon
            // (index 1) when this is false and the play icon (index 0) when it is true.
            get { return !StartStopBtn.Checked; }
        }

        public void StopAndDisconnect()
        {
            StopModbus(disconnect:true);
        }

        void StopModbus(bool disconnect)
        {
            // Does nothing when in TCP mode with no unit, because no engine could have been
            // started then.
            if (CommsModeRtu || ConnectedUnit != null)
            {
                ModbusRegisterEngine?.StopUpdates();
                if (disconnect)
                {
                    // Dropping all engines forces StartModbus to build new ones on the next start.
                    ModbusRegisterEngine = null;
                    TcpModbusRegisterEngine = null;
                    RtuModbusRegisterEngine = null;
                }
                // Setting Checked false can raise CheckedChanged, which runs
                // StartStopBtn_CheckedChanged and comes back here with disconnect false.
                StartStopBtn.Checked = false;

                StartStopBtn.ImageIndex = !Playing ? 1 : 0;
            }
        }

        public DiscoveryInfoExtended ConnectedUnit { get; protected set; }

        public UnitConfig Config { get; protected set; }

        MetrologyChangeManager INeedChangeManagerChangeNotification.ChangeManager
        {
            get { return ChangeManager; }
            set { ChangeManager = value; }
        }

        public MetrologyChangeManager ChangeManager
        {
            get { return _changeManager; }
            set
            {
                // Moves the MetrologyChange subscription from the old manager to the new one, so
                // events are only taken from the current manager.
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                }

                // Removing the handler before adding it keeps the subscription single when this
                // setter runs more than once.
                RtuSlaveSelectorCtrl.OnRtuStringChanged -= OnRtuStringChanged;

                _changeManager = value;

                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                }

                RtuSlaveSelectorCtrl.OnRtuStringChanged += OnRtuStringChanged;

                RtuSlaveSelectorCtrl.ChangeManager = value;
                // Runs the stored RTU string through the setter above. This fills BaudRate,
                // DataBits, StopBits and DataParity and writes the normalised string back. A null
                // manager gives null, which the setter ignores.
                RtuCommsConfigString = _changeManager?.Config.Modbus_Rtu_Config;
            }
        }

        private void OnRtuStringChanged(object sender, string rtustring)
        {
            RtuCommsConfigString = rtustring;
        }

        protected virtual void OnMetrologyChange(object sender, object arg)
        {
            // Events from a manager other than the current one are ignored.
            if (sender != ChangeManager)
            {
                return;
            }
            // A metrology change makes the current engine and register layout stale, so the
            // engines are dropped and the next start builds new ones.
            this.StopModbus(true);
        }

        public int RtuNumMeterPoints { get; protected set; }
        public int RtuNumPulseCounters { get; protected set; }
        public string Model { get; protected set; }

        public void UpdateStatusText()
        {
            // Only runs once StartModbus has created an engine.
            if (ModbusRegisterEngine == null)
            {
                return;
            }

            try
            {
                // Reconnects before reading the slave ID string. Any failure in the steps below
                // lands in the catch and is shown as a connect error.
                ModbusRegisterEngine.Reconnect();

                string f17SlaveString = ModbusRegisterEngine.GetF17SlaveString();

                // Matches the exact runtime type, so a subclass of QuadMiniQloset would take the
                // other branch.
                if (ModbusRegisterEngine.GetType() == typeof(QuadMiniQloset))
                {
                    this.StatusLabel.Text = $"Quadlogic miniCloset {f17SlaveString}";
                }
                else
                {
                    if (string.IsNullOrEmpty(f17SlaveString))
                    {
                        return;
                    }

                    // Strips whitespace and any leading or trailing '?' before the string is split
                    // on commas.
                    f17SlaveString = f17SlaveString.Trim().Trim('?');
                    var split = f17SlaveString.Split(',');

                    // Only a six-field string updates the counts and the model. Substring(2) drops
                    // a two-character prefix, so a field "MP16" would give 16. A first field
                    // without '-' throws and goes to the catch.
                    if (split.Length == 6)
                    {
                        this.RtuNumMeterPoints = int.TryParse(split[2].Substring(2), out var  mp) ? mp : 0;
                        this.RtuNumPulseCounters = int.TryParse(split[3].Substring(2), out var pc) ? pc : 0;
                        Model = split[0].Split('-')[1];
                    }

                    // Strings that contain "error" are shown as they are. Other strings get a TCP
                    // or RTU prefix, chosen by which engine is active.
                    this.StatusLabel.Text = f17SlaveString.Contains("error") ? f17SlaveString : $"{((ModbusRegisterEngine == TcpModbusRegisterEngine) ? "TCP" : "RTU")} Slave ID String: {f17SlaveString}";
                }
            }
            catch (Exception ex)
            {
                SysDialog.Error(this.ParentForm, "Could not connect: " + ex.Message);
            }
        }

        public void SetConnectedUnit(DiscoveryInfoExtended info, UnitConfig config)
        {
            ConnectedUnit = info;
            Config = config;
            // The handler is removed here and added again at the end, so repeated calls keep a
            // single subscription.
            RtuSlaveSelectorCtrl.OnSlaveConfigChange -= RtuOnSlaveSelectorCtrlOnSlaveConfigChange;

            // Any model other than the two that StartModbus can handle is forced to G57xxA.
            if (Sfg != SfgFwm.G57xxA && Sfg != SfgFwm.G57200)
            {
                Sfg = SfgFwm.G57xxA;
            }

            RtuSlaveSelectorCtrl.Sfg = Sfg;

            StatusLabel.Text = "Not connected to Modbus ...";
            // Without a unit, TCP is impossible, so the radio buttons switch to RTU, which also
            // runs ConnectWithRtu_CheckedChanged.
            if (ConnectedUnit == null)
            {
                ConnectWithRtu.Checked = true;
                ConnectWithTcp.Checked = false;
            }

            // This is the only place that enables the start button, which is disabled when the
            // control is created.
            StartStopBtn.Enabled = true;
            RtuSlaveSelectorCtrl.OnSlaveConfigChange += RtuOnSlaveSelectorCtrlOnSlaveConfigChange;
            // Stops polling but keeps the engine. Polling resumes only through the start button.
            ModbusRegisterEngine?.StopUpdates();
        }

        private void RtuOnSlaveSelectorCtrlOnSlaveConfigChange(object sender, SfgFwm sfg, string config)
        {
            Sfg = sfg;

            COMPort = RtuSlaveSelectorCtrl.ComPort;
            // Parses the string through the setter, and then the next line stores the string
            // exactly as given, replacing the normalised form the setter may have written.
            RtuCommsConfigString = config;
            ChangeManager.Config.Modbus_Rtu_Config = config;
        }


        private void ClearSetupRegisterViews()
        {
            // The panels are hidden while their grids are rebuilt and shown again afterwards.
            // ModbusRegisterEngine must be non-null here.
            ShowHidePanels(false);
            var meterPointRegs = ModbusRegisterEngine.RegisterInformation
                .Where(ri => MeterPointRegisters.Contains(ri.Key)).ToList();
            var elementRegs = ModbusRegisterEngine.RegisterInformation
                .Where(ri => ElementRegisters.Contains(ri.Key)).ToList();

            var phaseRegs = ModbusRegisterEngine.RegisterInformation.Where(ri => PhaseRegisters.Contains(ri.Key)).ToList();

            SetupRegisterView(_MeterPointGrids, MeterPointsPanel, meterPointRegs);
            SetupRegisterView(_ElementGrids, ElementsPanel, elementRegs);
            SetupRegisterView(_PhaseGrids, PhasePanel, phaseRegs);

            ShowHidePanels(true);
        }

        public void StopDisconnectAndClearAll()
        {
            // Stops and drops the engines first, then resets the unit, which switches the radio to
            // RTU and still enables the start button, and finally disposes every grid.
            StopAndDisconnect();
            SetConnectedUnit(null, null);
            ClearRegisterView(this.MeterPointsPanel);
            ClearRegisterView(this.ElementsPanel);
            ClearRegisterView(this.PhasePanel);
        }

        private void StartModbus(MetrologyChangeManager cmg)
        {
            UnitConfig config = ChangeManager.Config;
            // Removed here and added again after the switch. An early return inside the switch
            // leaves it unsubscribed.
            RtuSlaveSelectorCtrl.ModbusEngineNeeded -= RtuSlaveSelectorCtrl_ModbusEngineNeeded;
            // After a restart the port is the selector's, loaded from the RtuComPort setting.
            COMPort ??= RtuSlaveSelectorCtrl.ComPort;
            // Only G57xxA and G57200 can be started. The listed G5 models throw "not supported",
            // and any other value throws out of range.
            switch (Sfg)
            {
                case SfgFwm.G5300S:
                case SfgFwm.G5300SB:
                case SfgFwm.G5300SBL:
                case SfgFwm.G5300SBNL:
                case SfgFwm.G5300S2:
                case SfgFwm.G5300SB2:
                case SfgFwm.G5300SB2NL:
                case SfgFwm.G5300SB2L:
                case SfgFwm.G5300Q:
                case SfgFwm.G5300QB:
                case SfgFwm.G5300QBNL:
                case SfgFwm.G5300QBL:
                case SfgFwm.G5300C:
                case SfgFwm.G5300newC:
                case SfgFwm.G5200:
                case SfgFwm.G5200B:
                case SfgFwm.G5200BNL:
                case SfgFwm.G5200BL:
                case SfgFwm.G5100:
                case SfgFwm.G5100B:
                case SfgFwm.G5100BNL:
                case SfgFwm.G5100BL:
                case SfgFwm.G5100qC:
                case SfgFwm.G5100qCB:
                case SfgFwm.G5100qCBNL:
                case SfgFwm.G5100qCBL:
                case SfgFwm.G5100qNL:
                case SfgFwm.G57100QL:
                case SfgFwm.G57100QLB:
                case SfgFwm.G57100QLBNL:
                case SfgFwm.G57100QLBL:
                case SfgFwm.G57100QLNL:
                    throw new ArgumentException("Unit not supported yet");
                case SfgFwm.G57xxA:
                    // Checked before the radio choice, so this model needs a discovered unit even
                    // when RTU is selected.
                    if (ConnectedUnit == null)
                    {
                        SysDialog.Info(ParentForm, "Not connected with TCP to unit");
                        return;
                    }

                    // Sizes the register map from the unit config: one entry per virtual meter,
                    // per element across all meters, and per pulse counter. Each count is zero
                    // when Config is null.
                    var modbusParms = new ModbusView.ModbusConfigParms
                    {
                        NumVirtualMeters = Config?.VirtualMeters.Count ?? 0,
                        NumElements = Config?.VirtualMeters.SelectMany(m => m.Element).Count() ?? 0,
                        NumPulseInputs = Config?.PulseCounters.Count ?? 0,
                        ExpandedFlex = (config.IsSupportedFeature(UnitConfig.ConfigurableOption.BASEBOARD_SPI_LINK))
                    };

                    try
                    {
                        if (ConnectWithRtu.Checked)
                        {
                            TcpModbusRegisterEngine = null;
                            RtuModbusRegisterEngine = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, SlaveId, COMPort, BaudRate, DataBits, DataParity, StopBits, modbusParms);
                            ModbusRegisterEngine = RtuModbusRegisterEngine;
                        }
                        else
                        {
                            RtuModbusRegisterEngine = null;
                            // TCP uses the unit's IP and the configured Modbus TCP port. A missing
                            // config gives port 0.
                            TcpModbusRegisterEngine = ModbusView.GetModbusViewForModel(SfgFwm.G57xxA, ConnectedUnit.Ip, SlaveId, modbusParms, (ushort)(Config?.Modbus_Tcp_Port ?? 0));
                            ModbusRegisterEngine = TcpModbusRegisterEngine;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is only reported, and execution goes on to the engine null
                        // check after the switch.
                        SysDialog.Error("Could not connect: " + ex.Message);
                    }

                    break;
                case SfgFwm.G57200:

                    // This model is reached only over RTU, with a fixed register map of 16 virtual
                    // meters and 48 elements instead of counts from the config.
                    modbusParms = new ModbusView.ModbusConfigParms
                    {
                        Sfg = this.Sfg,
                        NumVirtualMeters = 16,
                        NumElements = 48,
                        ExpandedFlex = false
                    };

                    try
                    {
                        RtuModbusRegisterEngine = ModbusView.GetModbusViewForModel(SfgFwm.G57200, SlaveId, COMPort, BaudRate, DataBits, DataParity, StopBits, modbusParms);
                        ModbusRegisterEngine = RtuModbusRegisterEngine;
                    }
                    catch (Exception)
                    {
                        RtuModbusRegisterEngine = null;
                        ModbusRegisterEngine = null;
                        SysDialog.Error(this.ParentForm, "Please try again. If this message repeats itself, please try reconnecting your RTU cable.");
                        return;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(Sfg), Sfg, null);
            }
            RtuSlaveSelectorCtrl.ModbusEngineNeeded += RtuSlaveSelectorCtrl_ModbusEngineNeeded;

            // Connects and fills the status text before the null check, so a failed connect shows
            // its error first.
            UpdateStatusText();

            if (ModbusRegisterEngine == null)
            {
                SysDialog.Warn("Modbus was diconnected. Please connect to a meter again.");
                return;
            }

            // Rebuilds all three tabs from the new engine's RegisterInformation before updates
            // start.
            ClearSetupRegisterViews();

            // Checked is already true when called from the button handler, so Playing is false and
            // this picks the stop icon.
            StartStopBtn.ImageIndex = !Playing ? 1 : 0;
            ModbusRegisterEngine.StartUpdates();
            StartStopBtn.Checked = true;
        }

        private void RtuSlaveSelectorCtrl_ModbusEngineNeeded(RtuSlaveSelector sender)
        {
            // The selector asks for the engine through this event, and gets whatever engine is
            // current at that moment, which may be null.
            RtuSlaveSelectorCtrl.ModbusRegisterEngine = this.ModbusRegisterEngine;
        }

        protected void ShowHidePanels(bool show)
        {
            MeterPointsPanel.Visible = show;
            ElementsPanel.Visible = show;
            PhasePanel.Visible = show;
        }

        /// <summary>
        /// The unit model. It selects the engine branch in StartModbus and the grid width in
        /// SetupRegisterView, and it is set by SetConnectedUnit or by the RTU selector.
        /// </summary>
        public SfgFwm Sfg { get; protected set; }

        /// <summary>
        /// Also read by GridSelectionChanged, so the SelectAll calls made here are not mirrored
        /// across grids.
        /// </summary>
        bool _inProcessCmdKey = false;
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // _Grids is null until the first register view is built, and until then every key gets
            // default handling.
            if (_inProcessCmdKey || _Grids == null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            try
            {
                _inProcessCmdKey = true;

                // Covers only the meter-point and element grids, so the clearing done on Ctrl+C
                // and Escape leaves selections in the phase grids as they are.
                var grids = _MeterPointGrids.Union(_ElementGrids).ToList();

                if (keyData == (Keys.Control | Keys.A))
                {
                    var labelledGrids = _Grids[this.ModbusRegistersTabCtrl.TabPages.IndexOf(this.ModbusRegistersTabCtrl.SelectedTab)];
                    // Ctrl+A builds one line per row index, made of "name: value" pairs from each
                    // grid joined by commas, under a header of the grid labels. Two grids G1 (A 1,
                    // B 2) and G2 (C 3, D 4) give "G1, G2", "A: 1,C: 3", "B: 2,D: 4". A later grid
                    // with more rows than those before it starts a line for each extra row.
                    _GridClipBoardData = new List<StringBuilder>();
                    var first = true;
                    var header = new StringBuilder();
                    for (int j = 0; j < labelledGrids.Count; j++)
                    {
                        var labelledGrid = labelledGrids[j];
                        var grid = labelledGrid.Grid;

                        header.Append(labelledGrid.GridLabel.Text );
                        if (j< labelledGrids.Count - 1)
                        {
                            header.Append(", ");
                        }

                        // Selects the rows only as visual feedback. Ctrl+A just prepares the text,
                        // and the next Ctrl+C puts it on the clipboard.
                        grid.SelectAll();
                        for (var i = 0; i < grid.Rows.Count; i++)
                        {
                            StringBuilder regval;

                            // The first grid starts one line per row. Later grids add to those
                            // lines by row index.
                            if (first || i >= _GridClipBoardData.Count)
                            {
                                regval = new StringBuilder();
                                _GridClipBoardData.Add(regval);
                            }
                            else
                            {
                                regval = _GridClipBoardData[i];
                            }

                            var row = grid.Rows[i];
                            regval.Append(string.Join(": ", row.Cells.Cast<DataGridViewCell>().Select(c=>c.Value.ToString())));

                            regval.Append(",");
                        }
                        first = false;
                    }

                    foreach (var stringBuilder in _GridClipBoardData)
                    {
                        // Removes the trailing comma that each appended pair leaves at the end of
                        // a line.
                        stringBuilder.Remove(stringBuilder.Length - 1,1);
                    }

                    _GridClipBoardData.Insert(0, header);

                    // Returning true consumes the key, so the grids' own Ctrl+A handling doesn't
                    // run.
                    return true;
                }
                if (keyData == (Keys.Control | Keys.C))
                {
                    // Text prepared by Ctrl+A takes priority and is used once. It is cleared after
                    // copying, so the next Ctrl+C copies the current selection.
                    if (_GridClipBoardData != null)
                    {
                        try
                        {
                            Clipboard.SetText(string.Join(Environment.NewLine, _GridClipBoardData.Select(sb=>sb.ToString())));
                            foreach (var grid in grids)
                            {
                                grid.Grid.ClearSelection();
                            }

                            _GridClipBoardData = null;
                        }
                        catch (System.Runtime.InteropServices.ExternalException) { }
                        catch (Exception) { }

                        return true;
                    }

                    var labelledGrids = _Grids[this.ModbusRegistersTabCtrl.TabPages.IndexOf(this.ModbusRegistersTabCtrl.SelectedTab)];
                    var sb = new StringBuilder();
                    var lines = new List<StringBuilder>();
                    // Decides between single-row and multi-row mode for the whole copy.
                    var needMulti = labelledGrids.Any(g=>g.Grid.SelectedRows.Count > 1);
                    // With any multi-row selection only grids with more than one selected row are
                    // copied, largest selection first; otherwise each grid's single selected row is.
                    // Each grid's rows are sorted by their name cell, and line k collects the k-th
                    // row of each grid.
                    foreach (var grid in labelledGrids.Where(view => view.Grid.SelectedRows.Count > (needMulti ? 1 : 0)).OrderBy(v => v.Grid.SelectedRows.Count).Reverse())
                    {
                        if (needMulti)
                        {
                            var lineIndex = 0;
                            if (grid.Grid.SelectedRows.Count > 1)
                            {
                                foreach (var selectedRow in grid.Grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r=>r.Cells[0].Value))
                                {
                                    // Grows lines so there is one line for each selected row of
                                    // this grid.
                                    if (grid.Grid.SelectedRows.Count >= lines.Count)
                                    {
                                        lines.AddRange(Enumerable.Range(0, grid.Grid.SelectedRows.Count - lines.Count).Select(i=>new StringBuilder()));
                                    }

                                    var content = string.Join(": ", selectedRow.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString().Trim()));
                                    lines[lineIndex++].Append($"{content},");
                                }
                            }
                        }
                        else
                        {
                            if (!lines.Any())
                            {
                                lines.Add(new StringBuilder());
                            }

                            // In single-row mode each grid's "name: value" pair goes onto the one
                            // line, one after another.
                            lines[0].Append(String.Join(": ", grid.Grid.SelectedRows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString().Trim())) ?? "");
                        }
                    }

                    if (lines.Any())
                    {
                        if (needMulti)
                        {
                            foreach (var line in lines)
                            {
                                line.Remove(line.Length - 1,1);
                            }
                        }
                        
                        lines.Insert(0, new StringBuilder());
                        // The header lists, in tab order, the labels of grids with more than one
                        // selected row. In single-row mode no grid qualifies, so the header line
                        // is empty.
                        lines[0].Append(String.Join(",", labelledGrids.Where(gv=>gv.Grid.SelectedRows.Count>1).Select(gv=>gv.GridLabel.Text)));
                        sb.Append(String.Join(Environment.NewLine, lines.Select(sb2 => $"{sb2}")));
                    }
                    // Holds the text last sent to the clipboard by this path.
                    _RowCsvExport = $"{sb}";
                    try
                    {
                        Clipboard.SetText(_RowCsvExport);
                        foreach (var grid in grids)
                        {
                            grid.Grid.ClearSelection();
                        }
                    }

                    catch (System.Runtime.InteropServices.ExternalException) { }
                    catch (Exception) { }

                    return true;
                }

                if (keyData == Keys.Escape)
                {
                    // Escape clears the selections and discards pending Ctrl+A text, then falls
                    // through to default handling.
                    foreach (var grid in grids)
                    {
                        grid.Grid.ClearSelection();
                    }
                    _GridClipBoardData = null;
                }

            }
            finally
            {
                // Reset in finally so that later keys, and GridSelectionChanged, aren't blocked
                // after an exception.
                _inProcessCmdKey = false;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private List<StringBuilder> _GridClipBoardData;
        private string _RowCsvExport;

        private void ConnectWithRtu_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of this button's Checked state, both checked and unchecked.
            // CommsModeRtu follows whichever of the two radio handlers ran last.
            CommsModeRtu = true;
            RtuSlaveSelectorCtrl.UpdateRtuDevicePortInfo();
        }

        private void ConnectWithTcp_CheckedChanged(object sender, EventArgs e)
        {
            CommsModeRtu = false;
            // Shows the configured TCP port, or 502 as the default when there is no config.
            RtuSlaveSelectorCtrl.DevicePortInfo = (Config == null) ? "TCP Port: 502 (default)" : $"TCP Port: {Config.Modbus_Tcp_Port}";
        }
    }
}
