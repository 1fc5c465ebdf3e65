using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// Small preview tile of one meter point and its phases, used by the phase allocation samples.
    /// </summary>
    public partial class TinyElementCtrl : UserControl
    {
        public TinyElementCtrl()
        {
            InitializeComponent();
        }

        public string MeterPointName
        {
            get => MeterPointLabel.Text;
            set => MeterPointLabel.Text = value;
        }

        public string PhaseName
        {
            get => PhaseLabel.Text;
            set => PhaseLabel.Text = value;
        }
    }
}
