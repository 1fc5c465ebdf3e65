/*
 * Fills the About dialog's caption and labels from the application's product name and version.
 */
using System.Windows.Forms;

namespace G5Config
{
    /// <summary>
    /// Shows the program name and version.
    /// </summary>
    public partial class AboutDlgBox : Form
    {
        public AboutDlgBox()
        {
            // Must run first, because the labels are null until this creates them.
            InitializeComponent();
            Text = "About " + Application.ProductName;
            ProductNameLabel.Text = Application.ProductName;
            VersionLabel.Text = "Version " + Application.ProductVersion;
        }
    }
}
