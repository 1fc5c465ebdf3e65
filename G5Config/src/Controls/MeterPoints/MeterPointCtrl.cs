/*
 * Shows one meter point as a card: Name and Badge boxes are bound to the Meter, up to three
 * element controls are laid out in a table, and a Ro coil check box mirrors the setting between
 * the box, the meter and the config. SetMeterAndManager sets the change manager and then the
 * meter; the MeterPoint setter moves event subscriptions and rebinds, and SetElements fills three
 * reusable ElementCtrl slots and sizes the columns and the card width. Element changes are relayed
 * through ElementPropertyChanged and trigger a phase check, and deleted elements are removed and
 * relayed through MeterElementDeleted. Handlers return early while _eventFilter reports their
 * control as ignored, and the code's own writes to those controls run inside SetAndIgnore.
 */
using G5Config.Utility;
using MiraVik.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    public partial class MeterPointCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        #region Types

        public enum ValueId
        {
            Name,
            Badge
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// SetElements indexes this by an element's Module number, so valid numbers are 0 to 3.
        /// </summary>
        public static readonly ColorSet[] ModuleColors =
        {
            ColorBlindPalette.KhakiBlack,
            ColorBlindPalette.WhitePurple,
            ColorBlindPalette.BlackKhaki,
            ColorBlindPalette.PurpleLightGray,
        };

        MetrologyChangeManager _changeManager;

        Meter _meterPoint;
        /// <summary>
        /// Three ElementCtrl instances created on the first SetElements call and reused by every
        /// later call; null before that.
        /// </summary>
        ElementCtrl[] _elementControls;
        /// <summary>
        /// Card width captured on the first SetColumnLayout call; every layout starts again from
        /// it, so widening does not accumulate.
        /// </summary>
        int _startingWidth;

        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();

        #endregion

        /// <summary>
        /// Matches the card BackColor set in the designer, so an unchecked Ro coil box blends into
        /// the card.
        /// </summary>
        private readonly Color _cardBackColor = Color.FromArgb(59, 94, 139);


        #region Construction/Destruction

        public MeterPointCtrl()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Setup the metter point to use. This should only be called once,
        /// when the ui for a meter point is first loaded.
        /// </summary>
        public void SetMeterAndManager( MetrologyChangeManager changeManager, Meter meter )
        {
            // Set before MeterPoint because that setter rebinds and reads ChangeManager.Config.
            // Through the setter, so the manager's handlers are subscribed.
            ChangeManager = changeManager;
            MeterPoint = meter;
        }

        public int Index { get; set; }

        public string BadgeNumber 
        { 
            get => BadgeBox.Text;
            set => BadgeBox.Text = value;
        }

        public String MeterPointName
        {
            get => NameBox.Text;
            set => NameBox.Text = value;
        }

        /// <summary>
        /// Unsubscribes from the old meter before the swap and subscribes to the new one
        /// afterwards, so only one meter's events reach this card; a non-null value needs
        /// ChangeManager already set.
        /// </summary>
        public Meter MeterPoint
        {
            get => _meterPoint;
            set
            {
                if ( _meterPoint != null )
                {
                    _meterPoint.RoCoilIntegratorStateChanged -= RoCoilStateChanged;
                }

                if ( _meterPoint != null )
                {
                    _meterPoint.ElementChanged -= _meterPoint_ElementChanged;
                }

                _meterPoint = value;

                this.BindDataSource();

                if ( _meterPoint != null )
                {
                    _meterPoint.RoCoilIntegratorStateChanged += RoCoilStateChanged;
                }

                if ( _meterPoint != null )
                {
                    _meterPoint.ElementChanged += _meterPoint_ElementChanged;
                }
            }
        }

        #region INeedChangeManagerChangeNotification

        /// <summary>
        /// Assigning the same manager returns at once, so handlers are not subscribed twice. A
        /// switch moves the MetrologyChange and Config.PropertyChanged subscriptions and passes the
        /// new manager to any existing element controls; null only detaches.
        /// </summary>
        public MetrologyChangeManager ChangeManager
        {
            get => _changeManager;
            set
            {
                if ( value == _changeManager )
                {
                    return;
                }

                if ( _changeManager != null )
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                    _changeManager.Config.PropertyChanged -= Config_PropertyChanged;
                }

                _changeManager = value;

                if ( _changeManager != null )
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                    _changeManager.Config.PropertyChanged += Config_PropertyChanged;
                }

                if ( _changeManager != null )
                {
                    if ( _elementControls != null )
                    {
                        foreach ( ElementCtrl ec in _elementControls )
                        {
                            ec.ChangeManager = value;
                        }
                    }
                }
            }
        }

        void Config_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
        }

        /// <summary>
        /// Handed to each ElementCtrl as a delegate, so the answer reflects the config at the time
        /// of asking: enabled when there is no manager or config, disabled for a sealing
        /// configuration.
        /// </summary>
        bool DragDropEnabled()
        {
            return ( ChangeManager?.Config == null
                || !ChangeManager.Config.IsSealingConfiguration );
        }

        /// <summary>
        /// A null meter only clears the bindings. Otherwise both boxes are bound with
        /// OnPropertyChanged, so each keystroke reaches the meter; each box's bindings are cleared
        /// first because a second binding on Text would throw.
        /// </summary>
        private void BindDataSource()
        {
            if (MeterPoint == null)
            {
                BadgeBox.DataBindings.Clear();
                NameBox.DataBindings.Clear();
                return;
            }

            UnitConfig config = ChangeManager.Config;
            BadgeBox.DataBindings.Clear();
            var b = new Binding( "Text", MeterPoint, "Badge", true, DataSourceUpdateMode.OnPropertyChanged );
            BadgeBox.DataBindings.Add( b );

            NameBox.DataBindings.Clear();
            b = new Binding( "Text", MeterPoint, "Name", true, DataSourceUpdateMode.OnPropertyChanged );
            NameBox.DataBindings.Add( b );

            // The box is shown only when the meter allows a Ro coil for the configured modules,
            // and its state comes from the config. RoCoilChk_CheckedChanged returns early while
            // this box is ignored, so these writes are not sent back to the config.
            _eventFilter.SetAndIgnore(RoCoilChk, () =>
            {
                if ( MeterPoint.IsRoCoilAllowed( config.Modules ) )
                {
                    this.RoCoilChk.Visible = true;
                    this.RoCoilChk.Checked = ChangeManager.Config.GetRoCoilEnabledForMeter( MeterPoint );
                    this.SetRoCoilColours();
                }
                else
                {
                    this.RoCoilChk.Checked = false;
                    this.RoCoilChk.Visible = false;
                }
            });
        }

        /// <summary>
        /// Updates the box only when its state differs, avoiding a redundant CheckedChanged. That
        /// change then runs RoCoilChk_CheckedChanged, which recolours the box and writes the
        /// config. It is skipped while the box is ignored, as during that handler's own config
        /// write.
        /// </summary>
        private void RoCoilStateChanged( Meter meter, bool enabled )
        {
            if ( _eventFilter.IsIgnored( this.RoCoilChk ) )
            {
                return;
            }

            if ( this.RoCoilChk.Checked != enabled )
            {
                this.RoCoilChk.Checked = enabled;
            }
        }

        #endregion

        #region ElementPropertyChanged Event

        public event ElementPropertyChangedHandler ElementPropertyChanged;

        /// <summary>
        /// Every element change is relayed with this card as sender; phases are rechecked only when
        /// Phase changed.
        /// </summary>
        private void _meterPoint_ElementChanged( object sender, AnElement el, PropertyChangedEventArgs e )
        {
            this.ElementPropertyChanged?.Invoke( this, el, e );

            if ( e.PropertyName == "Phase" )
            {
                this.CheckPhases();
            }
        }

        /// <summary>
        /// Adopts the manager that raised the event; because the ChangeManager setter returns early
        /// for the same instance, this has effect only when the sender differs.
        /// </summary>
        protected virtual void OnMetrologyChange( object sender, object arg )
        {
            if ( !( sender is MetrologyChangeManager cm ) )
            {
                return;
            }

            ChangeManager = cm;
        }


        #endregion

        #region MeterElementDeleted Event

        public event MeterElementDeletedHandler MeterElementDeleted;

        /// <summary>
        /// Checked only when the meter allows a Ro coil and it is enabled for the meter point. This
        /// is not wrapped in the filter, so a change runs RoCoilChk_CheckedChanged and writes back
        /// to the config.
        /// </summary>
        public void UpdateRoCoilState()
        {
            RoCoilChk.Checked = MeterPoint.IsRoCoilAllowed( ChangeManager.Config.Modules )
                && MeterPoint.GetRoCoilEnabledForMeterPoint( ChangeManager.Config.Modules );
        }

        /// <summary>
        /// Relay the Element Deleted event
        /// </summary>
        /// <param name="sender">Element control that was deleted</param>
        private void OnElementDeleted( object sender, EventArgs e )
        {
            // The element is read before RemoveElementCtrlFromLayoutPanel sets it to null, so the
            // event still carries the removed element.
            var elCtrl = sender as ElementCtrl;
            if ( elCtrl != null )
            {
                AnElement removedElement = elCtrl.Element;
                RemoveElementCtrlFromLayoutPanel( elCtrl );

                this.MeterElementDeleted?.Invoke( this, this.MeterPoint, removedElement );
            }
        }

        #endregion

        /// <summary>
        /// Elements in this Meter Point
        /// </summary>
        public ElementCtrl[] Elements => _elementControls;


        /// <summary>
        /// Rebuilds the panel from the controls that remain. Example: with three elements
        /// ColumnCount is 3, so columnCount is 2 and the other two go into columns 0 and 1; with
        /// two elements it is 1, and the one left spans both columns.
        /// </summary>
        private void RemoveElementCtrlFromLayoutPanel( ElementCtrl removedElementCtrl )
        {
            removedElementCtrl.Element = null;
            removedElementCtrl.Deleted -= OnElementDeleted;

            int columnCount = ElementsLayoutPanel.ColumnCount - 1;
            int widthOffset = removedElementCtrl.Width + 2; // + 2 for the borders

            if ( columnCount == 3 )
            {
                Width -= widthOffset;
            }

            // The controls are copied before Clear empties the panel. Cast requires every panel
            // child to be an ElementCtrl.
            List<ElementCtrl> allCtrls = new List<ElementCtrl>();
            allCtrls.AddRange( ElementsLayoutPanel.Controls.Cast<ElementCtrl>() );
            allCtrls.Remove( removedElementCtrl );

            ElementsLayoutPanel.Controls.Clear();
            ElementsLayoutPanel.Refresh();

            if ( columnCount > 0 )
            {
                SetColumnLayout( columnCount );
                int i = 0;
                foreach ( ElementCtrl ec in allCtrls )
                {
                    // Same single-element placement as SetElements.
                    if ( columnCount == 1 )
                    {
                        ec.Anchor = AnchorStyles.None;
                        ElementsLayoutPanel.SetColumnSpan( ec, 2 );
                        ElementsLayoutPanel.Controls.Add( ec, 0, 0 );
                    }
                    else
                    {
                        ElementsLayoutPanel.Controls.Add( ec, i, 0 );
                    }
                    ++i;
                }
            }
        }

        /// <summary>
        /// Restores the starting width, then widens it by 132 for three columns or by 8 for two.
        /// One element keeps the starting width, with two 50% columns and an auto-sized panel. Any
        /// other count only clears the column styles.
        /// </summary>
        private void SetColumnLayout(int count)
        {
            if ( _startingWidth == 0 )
            {
                _startingWidth = Width;
            }

            Width = _startingWidth;
            
            this.ElementsLayoutPanel.ColumnStyles.Clear();

            if ( count == 3 )
            {
                Width += 132;
                this.ElementsLayoutPanel.ColumnCount = 3;
                this.ElementsLayoutPanel.RowCount = 1;
                this.ElementsLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize, 0.0F ) );
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize, 0.0F ) );
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize, 0.0F ) );
                this.ElementsLayoutPanel.BorderStyle = BorderStyle.FixedSingle;
            }

            if ( count == 2 )
            {
                Width += 8;
                this.ElementsLayoutPanel.ColumnCount = 2;
                this.ElementsLayoutPanel.RowCount = 1;
                this.ElementsLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50.0F ) );
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50.0F ) );
                this.ElementsLayoutPanel.BorderStyle = BorderStyle.FixedSingle;
            }

            if ( count == 1 )
            {
                this.ElementsLayoutPanel.ColumnCount = 2;
                this.ElementsLayoutPanel.RowCount = 1;
                this.ElementsLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50.0F ) );
                this.ElementsLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50.0F ) );
                this.ElementsLayoutPanel.AutoSize = true;
                this.ElementsLayoutPanel.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// All current panel children are detached before the panel is cleared, then each element
        /// in order fills the next slot. elements must hold at most three items, the size of
        /// _elementControls.
        /// </summary>
        public void SetElements( IList<AnElement> elements, ModuleConfig moduleConfig )
        {
            int count = elements.Count;

            SetColumnLayout( count );

            if ( _elementControls == null )
            {
                _elementControls = new[]
                {
                    new ElementCtrl(),
                    new ElementCtrl(),
                    new ElementCtrl()
                };
            }

            int index = 0;
            int i = 0;

            foreach ( ElementCtrl ec in this.ElementsLayoutPanel.Controls )
            {
                ec.Element = null;
                ec.Deleted -= OnElementDeleted;
            }

            this.ElementsLayoutPanel.Controls.Clear();

            foreach ( AnElement element in elements )
            {
                ElementCtrl ec = _elementControls[i++];
                ec.SetDefaultUiState();
                ec.ParentMeterPoint = this;
                ec.Element = element;
                // Module and Circuit must be non-null and within these tables; the same module
                // number selects moduleConfig.Modules for the Vref check below.
                ec.ModuleColorSet = ModuleColors[element.Module ?? -1];
                ec.ElementCtPairColors = G5CtPairColors.CtPairColorSets[element.Circuit ?? -1];
                // Max Vref is 2 when the module's part number matches a dual-Vref measurement
                // part, otherwise 1.
                ec.SetMaxVref( PartsData.DualVrefMeasurementModules.FirstOrDefault( ( dualVrefModule ) => { return moduleConfig.Modules[element.Module ?? -1].Part == dualVrefModule.PartNumber; } ) == null ? 1 : 2 );
                ec.Deleted += OnElementDeleted;
                ec.DragDropEnabled = DragDropEnabled;
                ec.Modules = ChangeManager.ModuleConfig;
                ec.ChangeManager = ChangeManager;

                // A single element spans both columns and has no anchor, so the table cell centres
                // it.
                if ( count == 1 )
                {
                    ec.Anchor = AnchorStyles.None;
                    ElementsLayoutPanel.SetColumnSpan( ec, 2 );
                    ElementsLayoutPanel.Controls.Add( ec, 0, 0 );
                }
                else
                {
                    ec.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    ElementsLayoutPanel.SetColumnSpan( ec, 1 );
                    ElementsLayoutPanel.Controls.Add( ec, index, 0 );
                }

                ++index;
            }

            // Reads MeterPoint and ChangeManager, so both must be set before SetElements.
            UpdateRoCoilState();
        }

        /// <summary>
        /// Flags every element when any two share a phase. Example: phases A, B, A give 2 distinct
        /// values for 3 controls, so all three are flagged; an empty panel gives 0 against 0, and
        /// nothing is flagged.
        /// </summary>
        public void CheckPhases()
        {
            List<ElementCtrl> elements = this.ElementsLayoutPanel.Controls.Cast<ElementCtrl>().ToList();

            int phaseCount = elements.Select( ( c ) => { return c.Phase; } ).Distinct().Count();

            if ( phaseCount != this.ElementsLayoutPanel.Controls.Count )
            {
                foreach ( ElementCtrl element in elements )
                {
                    element.PhaseError = true;
                }
            }
            else
            {
                foreach ( ElementCtrl element in elements )
                {
                    element.PhaseError = false;
                }
            }
        }

        private void MeterPointCtrl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called both when binding and when the box changes, so the colours follow its state.
        /// </summary>
        private void SetRoCoilColours()
        {
            if ( this.RoCoilChk.Checked )
            {
                this.RoCoilChk.BackColor = Color.DarkOrange;
                this.RoCoilChk.ForeColor = Color.Black;
            }
            else
            {
                this.RoCoilChk.BackColor = _cardBackColor;
                this.RoCoilChk.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Handles a change by the user or by code that isn't filtered: recolours, then writes the
        /// setting for this meter to the config inside SetAndIgnore for the box, so a
        /// RoCoilStateChanged raised during the write returns early.
        /// </summary>
        private void RoCoilChk_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(RoCoilChk))
            {
                return;
            }

            SetRoCoilColours();

            _eventFilter.SetAndIgnore(RoCoilChk, () =>
            {
                ChangeManager.Config.SetRoCoilEnabledForVirtualMeter(MeterPoint, RoCoilChk.Checked);
            });
        }

        /// <summary>
        /// Replaces the text with CharFilter.SanitizeString's result and restores the caret. The
        /// assignment raises TextChanged again, and that call returns early while the box is
        /// ignored.
        /// </summary>
        private void NameBox_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(NameBox))
            {
                return;
            }

            _eventFilter.SetAndIgnore(NameBox, () =>
            {
                int selectionStart = NameBox.SelectionStart;
                NameBox.Text = CharFilter.SanitizeString(NameBox.Text);
                NameBox.SelectionStart = selectionStart;
                NameBox.SelectionLength = 0;
            });
        }

        /// <summary>
        /// Same sanitising and caret handling as NameBox_TextChanged; the binding then carries the
        /// result to the meter's Badge.
        /// </summary>
        private void BadgeBox_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(BadgeBox))
            {
                return;
            }

            _eventFilter.SetAndIgnore(BadgeBox, () =>
            {
                int selectionStart = BadgeBox.SelectionStart;
                BadgeBox.Text = CharFilter.SanitizeString(BadgeBox.Text);
                BadgeBox.SelectionStart = selectionStart;
                BadgeBox.SelectionLength = 0;
            });
        }
    }
}
