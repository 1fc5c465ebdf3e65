/*
 * Wraps MessageBox.Show in info, warning and error helpers, each with an OK-only and a Yes/No
 * form, filling in a default caption when the title is null. The overloads that take a Form run
 * the box through Control.Invoke on the thread that owns that form, so a worker thread can raise a
 * dialog. They then pump the message queue with Application.DoEvents until a flag or the result
 * shows the box has closed.
 */
using System.Windows.Forms;

namespace G5Config.Utility
{
    public class SysDialog
    {

        /// <summary>
        /// The one-argument forms pass a null title, which the two-argument form replaces with the
        /// matching caption, such as Information.
        /// </summary>
        public static void Info(string message)
        {
            Info(message, null);
        }
        public static void Info(string message, string title)
        {
            MessageBox.Show(message, title ?? "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void Warn(string message)
        {
            Warn(message, null);
        }
        public static void Warn(string message, string title)
        {
            MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static void Error(string message)
        {
            Error(message, null);
        }
        public static void Error(string message, string title)
        {
            MessageBox.Show(message, title ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// The Yes/No forms return DialogResult.Yes or DialogResult.No from the box to the caller.
        /// </summary>
        public static DialogResult InfoYesNo(string message)
        {
            return InfoYesNo(message, null);
        }
        public static DialogResult InfoYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }
        public static DialogResult WarnYesNo(string message)
        {
            return WarnYesNo(message, null);
        }
        public static DialogResult WarnYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
        public static DialogResult ErrorYesNo(string message)
        {
            return ErrorYesNo(message, null);
        }
        public static DialogResult ErrorYesNo(string message, string title)
        {
            return MessageBox.Show(message, title ?? "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        /// <summary>
        /// wnd must be a form whose handle has been created, because Invoke throws otherwise.
        /// </summary>
        public static void Info(Form wnd, string message)
        {
            Info(wnd, message, null);
        }
        public static void Info(Form wnd, string message, string title)
        {
            // done is captured by the delegate and set to true on the form's thread once the box
            // is dismissed; the loop below keeps pumping messages until it sees that.
            var done = false;
            wnd.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(message, title ?? "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                done = true;
            }));
            while (!done)
            {
                Application.DoEvents();
            }
        }
        public static void Warn(Form wnd, string message)
        {
            Warn(wnd, message, null);
        }
        /// <summary>
        /// Works the same as the Form-based Info, but with the Warning icon and default caption.
        /// </summary>
        public static void Warn(Form wnd, string message, string title)
        {
            var done = false;
            wnd.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                done = true;
            }));
            while (!done)
            {
                Application.DoEvents();
            }
        }
        public static void Error(Form wnd, string message)
        {
            Error(wnd, message, null);
        }
        public static void Error(Form wnd, string message, string title)
        {
            var done = false;
            wnd.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(message, title ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                done = true;
            }));
            while (!done)
            {
                Application.DoEvents();
            }
        }
        public static DialogResult InfoYesNo(Form wnd, string message)
        {
            return InfoYesNo(wnd, message, null);
        }
        /// <summary>
        /// DialogResult.None marks the box as not yet answered, because a Yes/No box returns Yes or
        /// No; the loop waits for the delegate to overwrite it.
        /// </summary>
        public static DialogResult InfoYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(() =>
            {
                done = MessageBox.Show(message, title ?? "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }));
            // Application.DoEvents processes pending window messages on the calling thread, so a
            // caller on the UI thread keeps its windows responsive while it waits.
            while (done == DialogResult.None)
            {
                Application.DoEvents();
            }

            return done;

        }
        public static DialogResult WarnYesNo(Form wnd, string message)
        {
            return WarnYesNo(wnd, message, null);
        }
        public static DialogResult WarnYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(() =>
            {
                done = MessageBox.Show(message, title ?? "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);                
            }));
            while (done == DialogResult.None)
            {
                Application.DoEvents();
            }

            return done;
        }
        public static DialogResult ErrorYesNo(Form wnd, string message)
        {
            return ErrorYesNo(wnd, message, null);
        }
        /// <summary>
        /// Follows the same pattern as the other Form-based Yes/No helpers, with the Error icon and
        /// caption; the returned value is whichever button the user chose.
        /// </summary>
        public static DialogResult ErrorYesNo(Form wnd, string message, string title)
        {
            var done = DialogResult.None;
            wnd.Invoke(new MethodInvoker(() =>
            {
                done = MessageBox.Show(message, title ?? "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);                
            }));
            while (done == DialogResult.None)
            {
                Application.DoEvents();
            }

            return done;
        }
    }
}
