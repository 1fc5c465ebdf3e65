using G5Config.Utility;
using MiraVik.Configuration;
using System;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// Phase count (0 to MaxPhases) of the meter points to build on one module; 0 means the module
    /// is not laid out by phase.
    /// </summary>
    public partial class PhasesByModuleCtrl : UserControl
    {
        public enum ValueId
        {
            Changed
        }

        private readonly BlinkControl _blinker = new BlinkControl();
        private int _moduleNumber;

        public PhasesByModuleCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with ValueId.Changed whenever the count changes, also when set from code.
        /// </summary>
        public event OnConfigPropertyChangedHandler OnConfigPropertyChanged;

        public int PhaseCount
        {
            get => (int)PhaseCountBox.Value;
            set => PhaseCountBox.Value = value;
        }

        /// <summary>
        /// Lowering it below the current count lowers the count too.
        /// </summary>
        public int MaxPhases
        {
            get => (int)PhaseCountBox.Maximum;
            set => PhaseCountBox.Maximum = value;
        }

        /// <summary>
        /// One-based, as shown to the user.
        /// </summary>
        public int ModuleNumber
        {
            get => _moduleNumber;
            set
            {
                _moduleNumber = value;
                ModuleLabel.Text = $"Module {value} phases:";
            }
        }

        public void BlinkError()
        {
            _blinker.BlinkRed(PhaseCountBox);
        }

        private void PhaseCountBox_ValueChanged(object sender, EventArgs e)
        {
            OnConfigPropertyChanged?.Invoke(this, (int)ValueId.Changed);
        }
    }
}
