using System.Windows.Forms;
using G5Config.Utility;
using Microsoft.Win32;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// The licence gate: only the licence form's Accept button records acceptance.
    /// </summary>
    [Collection("WinForms")]
    public class DialogTests
    {
        [Fact]
        public void LicenceIsAcceptedOnlyThroughTheFormsAcceptButton()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Dorsaro Power Solutions").DeleteValue("LicenseAccepted", false);
            using (var form = new LicenseForm())
            {
                form.Show();
                Click(form, "DeclineBtn");
                Assert.False(Legal.HasAcceptedLicense());

                Click(form, "AcceptBtn");
                Assert.True(Legal.HasAcceptedLicense());
            }
        }

        private static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }
}
