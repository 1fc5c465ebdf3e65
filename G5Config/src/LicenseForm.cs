using System;
using System.Windows.Forms;
using G5Config.Utility;

namespace G5Config
{
    /// <summary>
    /// Shows the licence. Only the Accept button records acceptance; declining or closing leaves
    /// the licence unaccepted.
    /// </summary>
    public partial class LicenseForm : Form
    {
        public LicenseForm()
        {
            InitializeComponent();
            LicenseTextBox.Text = string.Format(LicenseText, Legal.LicenseDate);
        }

        private const string LicenseText =
            "Dorsaro Gateway Flex Configuration Tool\n" +
            "Licence dated {0}\n\n" +
            "Copyright Dorsaro Power Solutions. All rights reserved.\n\n" +
            "You may install and use this program only to configure and maintain Dorsaro units. " +
            "You may not sell, rent, modify, decompile or redistribute it.\n\n" +
            "The program is provided \"as is\", without warranty of any kind. Dorsaro Power Solutions " +
            "is not liable for any damage or loss arising from its use.\n\n" +
            "Choose Accept to agree to these terms.";

        /// <summary>
        /// With displayOnly the licence is shown with a Close button only.
        /// </summary>
        public void SetDisplayOnly(bool displayOnly)
        {
            AcceptBtn.Visible = !displayOnly;
            DeclineBtn.Text = displayOnly ? "&Close" : "&Decline";
        }

        private void AcceptBtn_Click(object sender, EventArgs e)
        {
            Legal.SetLicenseToAccepted();
            DialogResult = DialogResult.OK;
        }
    }
}
