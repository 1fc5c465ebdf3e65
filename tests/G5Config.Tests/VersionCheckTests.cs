/*
 * Checks the start-up version check by pointing its URL setting at a temporary file holding a
 * version string, then restoring the setting. A far higher version must be reported, a lower one
 * not, and an unreachable address must give false rather than an exception.
 */
using System;
using System.IO;
using G5Config.Properties;
using G5Config.Utility;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// The start-up version check, pointed through its setting at a local document.
    /// </summary>
    public class VersionCheckTests
    {
        private static bool NewVersionAt(string url)
        {
            // Saved first so the finally block can put the shared setting back even if the check
            // throws.
            var saved = Settings.Default.VersionUrl;
            try
            {
                Settings.Default.VersionUrl = url;
                // Blocks on the task with Result so the synchronous test gets the bool.
                return VersionCheck.NewVersionAvailable().Result;
            }
            finally
            {
                Settings.Default.VersionUrl = saved;
            }
        }

        private static string Document(string version)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, version + "\n");
            // The check is given a file URI in place of a web address.
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void OnlyANewerPublishedVersionIsReported()
        {
            Assert.True(NewVersionAt(Document("999.0.0")));
            Assert.False(NewVersionAt(Document("0.0.1")));
        }

        [Fact]
        public void AnUnreachableDocumentIsNotReported() => Assert.False(NewVersionAt("http://127.0.0.1:9/version.txt"));
    }
}
