using System;
using System.Windows.Forms;

namespace G5Config
{
    /// <summary>
    /// CT defaults: OK hands back the current rating for every element. The control's own
    /// "Apply To All Existing" works on the main window's configuration.
    /// </summary>
    public partial class DefaultsAndDialsFrm : Form
    {
        public DefaultsAndDialsFrm()
        {
            InitializeComponent();
        }

        public int? NewCurrentRating => MetrologyDefaultsCtrl.CtCurrentRating;

        private void DefaultsAndDialsFrm_Load(object sender, EventArgs e)
        {
            MetrologyDefaultsCtrl.ChangeManager = (Owner as MainForm)?.ChangeManagerBoss.ChangeManager;
        }
    }
}
