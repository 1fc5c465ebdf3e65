using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using G5Config.Properties;
using G5Config.Utility;
using Xunit;

namespace G5Config.Tests
{
    public class G5ConfigCoreTests
    {
        [Fact]
        public void DebounceTimerRunsOnceAfterTheRestartsPause()
        {
            var runs = 0;
            var timer = new DebounceTimer(() => runs++, 100);
            var clock = Stopwatch.StartNew();
            // Restarted every 20 ms for 300 ms, as a user typing: nothing may run meanwhile.
            while (clock.ElapsedMilliseconds < 300)
            {
                timer.Restart();
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.Equal(0, runs);
            while (clock.ElapsedMilliseconds < 700)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal(1, runs);
        }

        [Fact]
        public void TimeZoneSelectionOfTheLocalZoneSurvivesASecondManager()
        {
            // MetrologyCtrl binds the config's zone (the local one when empty) before its Load makes a new manager.
            var combo = new ComboBox();
            new TimeZoneChangeManager(combo) { SelectedTimeZoneId = TimeZoneInfo.Local.Id };
            var manager = new TimeZoneChangeManager(combo);
            Assert.Equal(TimeZoneInfo.Local.Id, manager.SelectedTimeZoneId);
            Assert.Equal(TimeZoneInfo.Local.BaseUtcOffset, manager.SelectedTimeZone.BaseUtcOffset);
        }

        [Fact]
        public void DefaultPasswordIsStoredProtectedInTheSettingsAndReadBack()
        {
            // MainForm keeps the protected password as base64 in the user settings and reads it in a later run.
            Settings.Default.DefaultUtilityPassword = Convert.ToBase64String(DataProtection.EncryptInMemoryData(
                Encoding.UTF8.GetBytes("s3cret"), MemoryProtectionScope.SameLogon));
            Settings.Default.Save();
            var later = new Settings();
            var stored = Convert.FromBase64String(later.DefaultUtilityPassword);
            Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(stored));
            Assert.Equal("s3cret", Encoding.UTF8.GetString(DataProtection.DecryptInMemoryData(stored, MemoryProtectionScope.SameLogon)));
        }
    }
}
