using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace G5Config.Controls.Derived
{
    public class RichTextCtrlEx : RichTextBox
    {
        [DllImport("kernel32.dll", CharSet=CharSet.Auto)]
        private static extern System.IntPtr LoadLibrary(string lpFileName);

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Loading msftedit.dll makes the RICHEDIT50W window class available; if the load
                // fails, the base rich edit class is kept. Mono has no kernel32: it keeps its own.
                if (!G5Config.Utility.Platform.IsUnix() && LoadLibrary("msftedit.dll") != System.IntPtr.Zero)
                    cp.ClassName = "RICHEDIT50W";
                return cp;
            }
        }
    }
}
