using System;
using System.Windows.Forms;

namespace G5Config
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point: configures log4net from App.config and runs the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As on Windows by default: the user sees the exception and may go on or quit.
            Application.ThreadException += (sender, e) =>
            {
                if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            };
            Application.Run(new MainForm());
        }
    }
}
