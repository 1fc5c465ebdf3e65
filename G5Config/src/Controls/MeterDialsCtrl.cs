using System;
using System.Windows.Forms;

namespace G5Config.Controls
{
    /// <summary>
    /// Meter dials drop-down: each button raises a request that the main form carries out on the
    /// connected unit.
    /// </summary>
    public partial class MeterDialsCtrl : UserControl
    {
        public MeterDialsCtrl()
        {
            InitializeComponent();
        }

        public event EventHandler DialResetRequested;
        public event EventHandler DemandResetRequested;
        public event EventHandler SetPcTimeRequested;
        public event EventHandler DefaultsRequested;

        /// <summary>
        /// Unix time (UTC seconds) the user entered for the meter clock; 0 means use the PC clock.
        /// </summary>
        public long UserSpecifiedEpoch => UserEpochChk.Checked ? (long)EpochBox.Value : 0;

        private void UserEpochChk_CheckedChanged(object sender, EventArgs e)
        {
            EpochBox.Enabled = UserEpochChk.Checked;
        }

        private void DialResetBtn_Click(object sender, EventArgs e)
        {
            DialResetRequested?.Invoke(this, EventArgs.Empty);
        }

        private void DemandResetBtn_Click(object sender, EventArgs e)
        {
            DemandResetRequested?.Invoke(this, EventArgs.Empty);
        }

        private void SetTimeBtn_Click(object sender, EventArgs e)
        {
            SetPcTimeRequested?.Invoke(this, EventArgs.Empty);
        }

        private void DefaultsBtn_Click(object sender, EventArgs e)
        {
            DefaultsRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
