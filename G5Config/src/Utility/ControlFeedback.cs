using System.Drawing;
using System.Windows.Forms;

namespace G5Config.Utility
{
    /// <summary>
    /// Shows whether an input control holds a valid value: white on red when in error, black on white when not.
    /// </summary>
    public static class ControlFeedback
    {
        public static void SetControlErrorStatus(Control ctrl, bool isError)
        {
            ctrl.BackColor = isError ? Color.Red : Color.White;
            ctrl.ForeColor = isError ? Color.White : Color.Black;
        }
    }
}
