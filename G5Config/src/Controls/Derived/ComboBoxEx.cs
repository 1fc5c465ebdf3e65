/*
 * Keeps SelectedValue in step with typed text, assigning Text to it before TextChanged is raised.
 */
using System;
using System.Windows.Forms;

namespace G5Config.Controls.Derived
{
    public class ComboBoxEx : ComboBox
    {
        protected override void OnTextChanged( EventArgs e )
        {
            this.SelectedValue = this.Text;
            base.OnTextChanged( e );
        }
    }
}
