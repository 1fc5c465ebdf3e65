using System.Windows.Forms;
using G5Config.Utility;
using Xunit;
using static G5Config.Tests.StartedForm;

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
            // The account's acceptance is put back as it was, so the program's next start asks as it would have.
            var before = LicenceAcceptance;
            LicenceAcceptance = null;
            try
            {
                using (var form = new LicenseForm())
                {
                    form.Show();
                    Find<Button>(form, "DeclineBtn").PerformClick();
                    Assert.False(Legal.HasAcceptedLicense());

                    Find<Button>(form, "AcceptBtn").PerformClick();
                    Assert.True(Legal.HasAcceptedLicense());
                }
            }
            finally
            {
                LicenceAcceptance = before;
            }
        }
    }
}
