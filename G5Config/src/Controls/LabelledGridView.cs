using System.Windows.Forms;

namespace G5Config.Controls
{
    /// <summary>
    /// A label above a grid: one register group on the Modbus tab. The label keeps its height and
    /// the grid fills the rest, so the caller sizes the whole control.
    /// </summary>
    public partial class LabelledGridView : UserControl
    {
        public LabelledGridView()
        {
            InitializeComponent();
        }

        public DataGridView Grid
        {
            get { return RegisterGrid; }
        }

        public Label GridLabel
        {
            get { return CategoryLabel; }
        }
    }
}
