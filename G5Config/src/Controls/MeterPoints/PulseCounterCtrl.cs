using G5Config.Utility;
using MiraVik.Configuration;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// Card for one pulse counter. Name, badge and scale edits are written into PcCounter, and
    /// badge or name changes made elsewhere (badge assignment) are shown.
    /// </summary>
    public partial class PulseCounterCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();
        private PulseCounter _pcCounter;
        private int _circuit;
        private int _module;
        private int _index;

        public PulseCounterCtrl()
        {
            InitializeComponent();
        }

        public MetrologyChangeManager ChangeManager { get; set; }

        public string BadgeNumber
        {
            get => BadgeBox.Text;
            set => BadgeBox.Text = value;
        }

        public string PulseCounterName
        {
            get => NameBox.Text;
            set => NameBox.Text = value;
        }

        /// <summary>
        /// -1 while the scale box does not hold a number.
        /// </summary>
        public float PulseScale
        {
            get => float.TryParse(ScaleBox.Text, out var scale) ? scale : -1;
            set => ScaleBox.Text = value.ToString();
        }

        /// <summary>
        /// Zero-based, like Module; the title shows both one-based.
        /// </summary>
        public int Circuit
        {
            get => _circuit;
            set { _circuit = value; UpdateTitle(); }
        }

        public int Module
        {
            get => _module;
            set { _module = value; UpdateTitle(); }
        }

        public int Index
        {
            get => _index;
            set { _index = value; UpdateTitle(); }
        }

        /// <summary>
        /// The configuration object edits go to; null stops writing.
        /// </summary>
        public PulseCounter PcCounter
        {
            get => _pcCounter;
            set
            {
                if (_pcCounter != null)
                {
                    _pcCounter.PropertyChanged -= PcCounter_PropertyChanged;
                }

                _pcCounter = value;

                if (_pcCounter != null)
                {
                    _pcCounter.PropertyChanged += PcCounter_PropertyChanged;
                }
            }
        }

        private void UpdateTitle()
        {
            TitleLabel.Text = $"Module {Module + 1}   Circuit {Circuit + 1}";
        }

        private void PcCounter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Text set to an equal value raises no TextChanged, so nothing is written back.
            BadgeNumber = PcCounter.Pulse_Badge;
            PulseCounterName = PcCounter.Pulse_Name;
        }

        /// <summary>
        /// Same filtering as the meter point card; the filter stops the rewrite from recursing and
        /// the caret is put back where the user was typing.
        /// </summary>
        private string Sanitize(TextBox box)
        {
            _eventFilter.SetAndIgnore(box, () =>
            {
                int selectionStart = box.SelectionStart;
                box.Text = CharFilter.SanitizeString(box.Text);
                box.SelectionStart = selectionStart;
                box.SelectionLength = 0;
            });
            return box.Text;
        }

        private void NameBox_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(NameBox))
            {
                return;
            }

            string name = Sanitize(NameBox);
            if (PcCounter != null)
            {
                PcCounter.Pulse_Name = name;
            }
        }

        private void BadgeBox_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(BadgeBox))
            {
                return;
            }

            string badge = Sanitize(BadgeBox);
            if (PcCounter != null)
            {
                PcCounter.Pulse_Badge = badge;
            }
        }

        private void ScaleBox_TextChanged(object sender, EventArgs e)
        {
            bool isNumber = float.TryParse(ScaleBox.Text, out var scale);
            ControlFeedback.SetControlErrorStatus(ScaleBox, !isNumber);

            if (isNumber && PcCounter != null)
            {
                PcCounter.Pulse_Scale = scale;
            }
        }
    }
}
