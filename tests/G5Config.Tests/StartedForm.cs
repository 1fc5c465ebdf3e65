using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MiraVik.Configuration;

namespace G5Config.Tests
{
    /// <summary>
    /// The program's main window as a test starts it: made and loaded through its own Load handler (a new
    /// configuration) in the test's body, under the test's context (see PumpContext); unless shown, the licence gate
    /// (Shown) is not run. Each modal dialog that opens is answered by Answer, as a user would through its controls;
    /// message boxes are noted in DialogTexts and closed.
    /// </summary>
    internal sealed class StartedForm : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private const string LicenceKey = @"Software\Dorsaro Power Solutions";
        private readonly Timer _dialogTimer = new Timer { Interval = 100 };
        private object _licenceBefore;
        private bool _shown;

        /// <param name="shown">
        /// Shown on screen, for clicks that need it: Show raises Load and then Shown, which asks for the licence as at
        /// the program's start. If it does, the licence form is accepted through its button as a user would, and
        /// Dispose puts the account's acceptance back as it was.
        /// </param>
        public StartedForm(bool shown = false)
        {
            PumpContext.Install();
            Form = new MainForm();
            // The layout is rebuilt through Invoke, which needs the handle.
            _ = Form.Handle;
            _dialogTimer.Tick += (sender, e) =>
            {
                PumpContext.RunQueued();
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (dialog.GetType().Name == "MessageBoxForm")
                    {
                        DialogTexts.Add(Field<string>(dialog, "msgbox_text"));
                        dialog.Close();
                    }
                    else if (dialog is LicenseForm)
                        Find<Button>(dialog, "AcceptBtn").PerformClick();
                    else
                        Answer?.Invoke(dialog);
                }
            };
            _dialogTimer.Start();
            _shown = shown;
            if (shown)
            {
                _licenceBefore = LicenceAcceptance;
                Form.Show();
                PumpContext.Pump(() => !PumpContext.Busy);
            }
            else
                Call(Form, "MainForm_Load", null, EventArgs.Empty);
        }

        public MainForm Form { get; }

        public List<string> DialogTexts { get; } = new List<string>();

        public Action<Form> Answer { get; set; }

        public UnitConfig Config => Form.ChangeManagerBoss.ChangeManager?.Config;

        public T Field<T>(string name) => Field<T>(Form, name);

        public static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        public static object Call(object owner, string method, params object[] args) => owner.GetType().GetMethod(method, Private).Invoke(owner, args);

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        public static void Enter(Form dialog, string box, string text) => Find<Control>(dialog, box).Text = text;

        public static void Accept(Form dialog) => ((Button)dialog.AcceptButton).PerformClick();

        /// <summary>The account's stored licence acceptance (null when none), as Legal keeps it.</summary>
        public static object LicenceAcceptance
        {
            get => Registry.CurrentUser.CreateSubKey(LicenceKey).GetValue("LicenseAccepted");
            set
            {
                if (value == null)
                    Registry.CurrentUser.CreateSubKey(LicenceKey).DeleteValue("LicenseAccepted", false);
                else
                    Registry.CurrentUser.CreateSubKey(LicenceKey).SetValue("LicenseAccepted", value, RegistryValueKind.Binary);
            }
        }

        public void Dispose()
        {
            _dialogTimer.Dispose();
            Form.Dispose();
            if (_shown)
                LicenceAcceptance = _licenceBefore;
        }
    }
}
