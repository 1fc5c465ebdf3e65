using System;
using System.Windows.Forms;

namespace G5Config
{
    /// <summary>
    /// Asks for the current password and the new one twice. OK is enabled once both new entries
    /// are filled in and equal.
    /// </summary>
    public partial class ChangePasswordFrm : Form
    {
        public ChangePasswordFrm()
        {
            InitializeComponent();
        }

        public string CurrentPassword
        {
            get { return CurrentPasswordBox.Text; }
            set { CurrentPasswordBox.Text = value; }
        }

        public bool NewPasswordSame => NewPassword1Box.Text == NewPassword2Box.Text;

        public string NewPassword1 => NewPassword1Box.Text;

        private void NewPasswordBox_TextChanged(object sender, EventArgs e)
        {
            OkBtn.Enabled = NewPasswordSame && NewPassword1.Length > 0;
        }
    }
}
