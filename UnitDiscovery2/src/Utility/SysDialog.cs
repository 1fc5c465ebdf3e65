/*
 * Shows modal Windows Forms message boxes at three severities: information, warning and error.
 * Each severity has an OK-only form and a Yes/No form. The one-argument overloads pass a null
 * title to the two-argument ones, which put the severity's name ("Information", "Warning" or
 * "Error") in its place. The Yes/No forms return the DialogResult the user picked, and the OK
 * forms discard it. Each call blocks until the box is dismissed.
 */
using System.Windows.Forms;

namespace UnitDiscovery2.Utility
{
    public class SysDialog
    {
        public static void Info(string message)
        {
            Info(message, null);
        }

        public static void Info(string message, string title)
        {
            // Only null is replaced by the default caption; an empty string passes through and
            // leaves the caption blank.
            MessageBox.Show(message,
                            title ?? "Information",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        public static void Warn(string message)
        {
            Warn(message, null);
        }

        public static void Warn(string message, string title)
        {
            MessageBox.Show(message,
                            title ?? "Warning",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
        }

        public static void Error(string message)
        {
            Error(message, null);
        }

        public static void Error(string message, string title)
        {
            MessageBox.Show(message,
                            title ?? "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        public static DialogResult InfoYesNo(string message)
        {
            return InfoYesNo(message, null);
        }

        public static DialogResult InfoYesNo(string message, string title)
        {
            // The result should be compared against DialogResult.Yes or DialogResult.No, the two
            // buttons this box offers.
            return MessageBox.Show(message,
                            title ?? "Information",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Information);
        }

        public static DialogResult WarnYesNo(string message)
        {
            return WarnYesNo(message, null);
        }

        public static DialogResult WarnYesNo(string message, string title)
        {
            return MessageBox.Show(message,
                            title ?? "Warning",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
        }

        public static DialogResult ErrorYesNo(string message)
        {
            return ErrorYesNo(message, null);
        }

        public static DialogResult ErrorYesNo(string message, string title)
        {
            return MessageBox.Show(message,
                            title ?? "Error",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Error);
        }
    }
}
