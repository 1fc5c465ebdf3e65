/*
 * Restarts the Windows shell. It posts a message in the WM_USER range to the taskbar window, then
 * polls once a second until that window is gone, and then launches explorer.exe from the Windows
 * directory. If the window is still there after 15 seconds, or if any step throws, it logs to an
 * attached debugger and returns without starting a new shell.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace G5Config.Utility
{
    public static class Explorer
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PostMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] uint Msg, IntPtr wParam, IntPtr lParam);

        const int WM_USER = 0x400;

        public static void Restart()
        {
            try
            {
                var tray = FindWindow("Shell_TrayWnd", null);
                PostMessage(tray, WM_USER + 436, IntPtr.Zero, IntPtr.Zero);

                Stopwatch sw = new Stopwatch();
                sw.Start();

                while (true)
                {
                    tray = FindWindow("Shell_TrayWnd", null);
                    // FindWindow returns a zero handle once no window of that class exists, and
                    // that ends the wait.
                    if (tray.ToInt32() == 0)
                        break;

                    if (sw.ElapsedMilliseconds > 15000)
                    {
                        Debugger.Log(0, "Shell", "Failed to stop Explorer process.");
                        return;
                    }

                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Debugger.Log(0, "Shell", ex.ToString());
                return;
            }

            // The path is built from WINDIR, so a WINDIR of C:\Windows gives
            // C:\Windows\explorer.exe. UseShellExecute starts it through the shell.
            var windir = Environment.GetEnvironmentVariable("WINDIR");
            using var p = new Process
            {
                StartInfo = { FileName = windir + "\\explorer.exe", UseShellExecute = true }
            };
            // The using only releases the Process object once the method ends; the started
            // explorer keeps running.
            p.Start();
        }
    }

}
