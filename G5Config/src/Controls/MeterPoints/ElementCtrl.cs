/*
 * Binds one meter point element to a card of edit fields, showing module, circuit and Vref
 * one-based while the element stores them zero-based. Setting Element or Modules, or calling
 * SetMaxVref, refills the fields inside the event filter so the change handlers do not write the
 * refill back. A user edit passes IsEditIgnored and writes to Element, whose PropertyChanged then
 * recolours the header or CT labels and redraws the fields. Dragging one card's header onto
 * another swaps module and circuit between the two elements.
 */
using G5Config.Utility;
using MiraVik.Configuration;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// One element (phase) of a meter point card. The fields show the element one-based (module,
    /// circuit, Vref) and write each edit straight into Element.
    /// </summary>
    public partial class ElementCtrl : UserControl
    {
        /// <summary>
        /// Refills run through SetAndIgnore for this control, and IsEditIgnored checks
        /// IsIgnored(this), so handlers raised by a refill leave Element alone.
        /// </summary>
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();
        private AnElement _element;
        private ModuleConfig _modules;
        private ColorSet _moduleColorSet;
        private CtPairColorSet _elementCtPairColors;
        private bool _phaseError;
        private bool _circuitError;

        public ElementCtrl()
        {
            InitializeComponent();
        }

        public event EventHandler Deleted;

        public MetrologyChangeManager ChangeManager { get; set; }

        public MeterPointCtrl ParentMeterPoint { get; set; }

        /// <summary>
        /// Asked at each drag, so a sealing configuration set later still blocks it.
        /// </summary>
        public IsDragDropEnabled DragDropEnabled { get; set; }

        /// <summary>
        /// Null detaches the control from its element.
        /// </summary>
        public AnElement Element
        {
            get => _element;
            set
            {
                // Unsubscribing first keeps a reused control from redrawing for an element it no
                // longer shows.
                if (_element != null)
                {
                    _element.PropertyChanged -= Element_PropertyChanged;
                }

                _element = value;

                if (_element != null)
                {
                    _element.PropertyChanged += Element_PropertyChanged;
                }

                // ShowElement returns at once on null, so detaching leaves the old values in the
                // fields.
                ShowElement();
            }
        }

        /// <summary>
        /// The electricity modules in it are the ones the element can be moved to.
        /// </summary>
        public ModuleConfig Modules
        {
            get => _modules;
            set
            {
                _modules = value;
                ShowElement();
            }
        }

        public ColorSet ModuleColorSet
        {
            get => _moduleColorSet;
            set
            {
                _moduleColorSet = value;
                // The setter reads value's colours straight away, so a null set throws here.
                HeaderLabel.BackColor = value.BackGround;
                HeaderLabel.ForeColor = value.ForeGround;
            }
        }

        /// <summary>
        /// Wire colours of the CT pair on this element's circuit.
        /// </summary>
        public CtPairColorSet ElementCtPairColors
        {
            get => _elementCtPairColors;
            set
            {
                _elementCtPairColors = value;
                CtPairLeftLabel.BackColor = value.Left;
                CtPairRightLabel.BackColor = value.Right;
            }
        }

        public int? Phase => Element?.Phase;

        public bool PhaseError
        {
            get => _phaseError;
            set
            {
                _phaseError = value;
                ControlFeedback.SetControlErrorStatus(PhaseCombo, value);
            }
        }

        public bool CircuitError
        {
            get => _circuitError;
            set
            {
                _circuitError = value;
                ControlFeedback.SetControlErrorStatus(CircuitBox, value);
            }
        }

        /// <summary>
        /// Number of voltage references the element's module offers (1 or 2).
        /// </summary>
        public void SetMaxVref(int maxVref)
        {
            _eventFilter.SetAndIgnore(this, () =>
            {
                VrefCombo.Items.Clear();
                // Items are the one-based numbers 1..maxVref; for maxVref 2 the list is 1, 2 and
                // index 0 means Vref 1.
                VrefCombo.Items.AddRange(Enumerable.Range(1, maxVref).Cast<object>().ToArray());
            });
            // Clearing the items dropped the selection, so the element's reference is selected
            // again.
            ShowElement();
        }

        /// <summary>
        /// Clears what a previous element left on this pooled control.
        /// </summary>
        public void SetDefaultUiState()
        {
            PhaseError = false;
            CircuitError = false;
        }

        private void ShowElement()
        {
            if (Element == null)
            {
                return;
            }

            _eventFilter.SetAndIgnore(this, () =>
            {
                // An element with no module is shown as module 1.
                int module = Element.Module ?? 0;
                // Only modules whose part is an electricity module are offered; a module with no
                // ID counts as ID 0.
                var moduleIds = Modules?.Modules.Where(m => PartsData.ElectricityModulePartNumbers.Contains(m.Part)).Select(m => m.ID ?? 0);
                ModuleCombo.Items.Clear();
                // Union adds the element's own module even when it is not in the list and removes
                // duplicates. IDs {2, 0} with element module 3 give items 1, 3, 4, as boxed ints
                // that the next line can match.
                ModuleCombo.Items.AddRange((moduleIds ?? new int[0]).Union(new[] { module }).OrderBy(id => id).Select(id => (object)(id + 1)).ToArray());
                ModuleCombo.SelectedItem = module + 1;
                CircuitBox.Value = (Element.Circuit ?? 0) + 1;
                PhaseCombo.SelectedIndex = Element.Phase ?? 0;
                CurrentBox.Value = Element.Current ?? 0;
                // The index is capped at the last item, so Reference 1 with a single Vref selects
                // Vref 1; with no items it becomes -1, which leaves nothing selected.
                VrefCombo.SelectedIndex = Math.Min(Element.Reference ?? 0, VrefCombo.Items.Count - 1);
            });
        }

        private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A moved element takes the colours of its new module and circuit.
            if (e.PropertyName == nameof(AnElement.Module))
            {
                // ModuleColors and CtPairColorSets are indexed by the zero-based value, and a null
                // module or circuit uses entry 0.
                ModuleColorSet = MeterPointCtrl.ModuleColors[Element.Module ?? 0];
            }

            if (e.PropertyName == nameof(AnElement.Circuit))
            {
                ElementCtPairColors = G5CtPairColors.CtPairColorSets[Element.Circuit ?? 0];
            }

            // Any property change redraws all fields, including ones changed from outside this
            // control.
            ShowElement();
        }

        private bool IsEditIgnored => _eventFilter.IsIgnored(this) || Element == null;

        private void ModuleCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsEditIgnored)
            {
                // Converts the one-based item back to the element's zero-based module.
                Element.Module = (int)ModuleCombo.SelectedItem - 1;
            }
        }

        private void CircuitBox_ValueChanged(object sender, EventArgs e)
        {
            if (!IsEditIgnored)
            {
                Element.Circuit = (int)CircuitBox.Value - 1;
            }
        }

        private void PhaseCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsEditIgnored)
            {
                // The combo index is stored as the phase, so the phase list order must match the
                // phase numbers.
                Element.Phase = PhaseCombo.SelectedIndex;
            }
        }

        private void CurrentBox_ValueChanged(object sender, EventArgs e)
        {
            if (!IsEditIgnored)
            {
                // The cast drops any fraction of the decimal value.
                Element.Current = (int)CurrentBox.Value;
            }
        }

        private void VrefCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsEditIgnored)
            {
                Element.Reference = VrefCombo.SelectedIndex;
            }
        }

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            Deleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The header is the drag handle.
        /// </summary>
        private void HeaderLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // With no DragDropEnabled delegate set, dragging never starts.
            if (Element != null && DragDropEnabled?.Invoke() == true)
            {
                DoDragDrop(this, DragDropEffects.Move);
            }
        }

        private void ElementCtrl_DragEnter(object sender, DragEventArgs e)
        {
            var source = e.Data.GetData(typeof(ElementCtrl)) as ElementCtrl;
            // Refuses drops onto the card itself, onto a card with no element, and any drop while
            // the delegate is missing or returns false.
            e.Effect = source != null && source != this && Element != null && DragDropEnabled?.Invoke() == true
                ? DragDropEffects.Move
                : DragDropEffects.None;
        }

        /// <summary>
        /// Dropping one element on another swaps their CT inputs (module and circuit), so both
        /// meter points keep their number of elements.
        /// </summary>
        private void ElementCtrl_DragDrop(object sender, DragEventArgs e)
        {
            var source = (ElementCtrl)e.Data.GetData(typeof(ElementCtrl));
            // Both values are saved before the source is overwritten. Each of the four assignments
            // raises PropertyChanged, so both cards recolour and redraw during the swap.
            var (module, circuit) = (source.Element.Module, source.Element.Circuit);
            source.Element.Module = Element.Module;
            source.Element.Circuit = Element.Circuit;
            Element.Module = module;
            Element.Circuit = circuit;
        }
    }
}
