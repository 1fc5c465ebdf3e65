/*
 * Exercises the General tab of the main window: each test opens a StartedForm, works its controls
 * or the form's own members, and checks what reaches the configuration, the saved settings or a
 * report server. Report server tests run against LocalFtpServer, an in-process FTP server on
 * loopback that keeps its files in a temporary folder, so an upload can be checked on disk.
 * Asynchronous button handlers are driven to completion with PumpContext.Pump. The xUnit
 * "WinForms" collection makes these tests run one at a time with the other tests of that
 * collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.FileSystem.DotNet;
using G5Config.Controls;
using G5Config.Properties;
using G5Config.Utility;
using Microsoft.Extensions.DependencyInjection;
using MiraVik.Configuration;
using Xunit;
using static G5Config.Tests.StartedForm;

namespace G5Config.Tests
{
    /// <summary>
    /// General tab: credentials, comms, the RTU string check, report cards and the report server test, on the main
    /// window started with a new configuration (see StartedForm).
    /// </summary>
    [Collection("WinForms")]
    public class GeneralTabTests
    {
        [Fact]
        public void DefaultPasswordIsStoredProtectedAndLoadedAtTheNextStart()
        {
            // The password is typed into the first form only; disposing that form must already
            // have stored it, or the second form would have nothing to load.
            using (var started = new StartedForm())
                started.Field<TextBox>("DefaultUtilityPasswordBox").Text = "s3cret";
            // The stored setting is Base64 text, and even decoded as UTF-8 it must not contain the
            // plain password.
            Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(Convert.FromBase64String(new Settings().DefaultUtilityPassword)));
            using (var next = new StartedForm())
            {
                // LoadDefaultUtiltyPassword is called by name, and under that spelling, on a fresh
                // form, so the box can only be filled from the stored setting.
                Call(next.Form, "LoadDefaultUtiltyPassword");
                Assert.Equal("s3cret", next.Field<TextBox>("DefaultUtilityPasswordBox").Text);
            }
        }

        [Fact]
        public void CommsEditGoesIntoTheConfiguration()
        {
            using (var started = new StartedForm())
            {
                // The edit reaches the configuration as soon as the box text changes, with no save
                // or commit step in between.
                Find<TextBox>(started.Form, "AtStringBox").Text = "AT X4";
                Assert.Equal("AT X4", started.Config.AT_String);
            }
        }

        [Fact]
        public void RtuStringCheckAcceptsAValidStringAndRejectsABadOne()
        {
            using (var started = new StartedForm())
            {
                var box = Find<TextBox>(started.Form, "RTUCommsConfig");
                // A valid string is accepted and normalised: the lower-case parity "e" reads back
                // as "E", and the background stays white.
                box.Text = "19200,8,1,e";
                Assert.Equal(("19200,8,1,E", Color.White), (box.Text, box.BackColor));
                // Here "7", "3" and "X" appear in the data bits, stop bits and parity fields; any
                // field out of range turns the box red.
                box.Text = "19200,7,3,X";
                Assert.Equal(Color.Red, box.BackColor);
            }
        }

        [Fact]
        public void ReportCardsAreAddedCopiedWithANewIdAndTheLastOneIsKept()
        {
            // shown: true lets the cards lay out and their buttons run, since the Add button's
            // click is used below.
            using (var started = new StartedForm(shown: true))
            {
                var form = started.Form;
                var panel = Find<FlowLayoutPanel>(form, "ReportsLayoutPanel");
                // A new configuration starts with exactly one report card.
                var source = (ReportControl)panel.Controls[0];
                form.AddReportToReportsLayout(source);
                Assert.Equal(2, panel.Controls.Count);

                source.RemoteHost = "127.0.0.1";
                source.UserName = "reporter";
                source.Port = 2121;
                source.DataPath = "In";
                // The copy is appended after the two cards already in the panel, so it sits at
                // index 2.
                form.CopyReportToNewOne(source);
                var copy = (ReportControl)panel.Controls[2];
                Assert.Equal((source.RemoteHost, source.UserName, source.Port, source.DataPath, source.Method), (copy.RemoteHost, copy.UserName, copy.Port, copy.DataPath, copy.Method));
                // The copy takes every connection field from its source but gets an Id of its own,
                // so the two reports stay distinct.
                Assert.NotEqual(source.Id, copy.Id);

                // The copy's own Add button adds exactly one card.
                Find<Button>(copy, "AddBtn").PerformClick();
                // Three cards plus the one added by the click gives four.
                Assert.Equal(4, panel.Controls.Count);

                // ToList takes a snapshot first, because each delete changes panel.Controls while
                // the loop walks it.
                foreach (var card in panel.Controls.Cast<ReportControl>().ToList())
                {
                    form.DeleteReportFromLayout(card);
                }
                // Deleting every card still leaves one: the layout never goes empty.
                Assert.Single(panel.Controls);
            }
        }

        [Fact]
        public void OnlyOneReportIsThePrimarySite()
        {
            using (var started = new StartedForm())
            {
                // A null source adds a blank second card rather than a copy.
                started.Form.AddReportToReportsLayout(null);
                var cards = Find<FlowLayoutPanel>(started.Form, "ReportsLayoutPanel").Controls.Cast<ReportControl>().ToList();
                cards[0].IsPrimarySite = true;
                cards[1].IsPrimarySite = true;
                // Setting the second card as primary clears the flag on the first, so at most one
                // card is primary at any time.
                Assert.Equal((false, true), (cards[0].IsPrimarySite, cards[1].IsPrimarySite));
            }
        }

        [Fact]
        public void TestButtonUploadsToTheReportServerAndShowsTheResult()
        {
            using (var server = new LocalFtpServer())
            using (var started = new StartedForm(shown: true))
            {
                // The card gets FTP settings that point at the local server, with the matching
                // user, password and the "Download" folder.
                var card = (ReportControl)Find<FlowLayoutPanel>(started.Form, "ReportsLayoutPanel").Controls[0];
                (card.Method, card.RemoteHost, card.Port, card.UserName, card.Password, card.DataPath) = (UnitConfig.ReportMethod.FTP, "127.0.0.1", server.Port, LocalFtpServer.User, LocalFtpServer.Password, "Download");
                var testButton = Find<Button>(card, "TestBtn");
                // The click's await resumes through the test's pump, on this thread, as under a message loop.
                testButton.PerformClick();
                // Waiting for the button to be enabled again means the handler disables it while
                // the test runs and has run to its end.
                PumpContext.Pump(() => testButton.Enabled);
                Assert.Equal("Report communications parameters worked.", Find<Label>(card, "TestResultLabel").Text);
                // A successful test leaves exactly one "TEST FILE TO DELETE" file on the server.
                Assert.Single(Directory.GetFiles(Path.Combine(server.Root, "Download"), "TEST FILE TO DELETE *"));
            }
        }

        [Fact]
        public void ReportTestFailsWithTheWrongPasswordOrAnUnsupportedMethod()
        {
            using (var server = new LocalFtpServer())
            {
                // The wrong password makes the login fail while host, port and folder stay
                // correct.
                var report = new Report { Method = (int)UnitConfig.ReportMethod.FTP, Remote_Host = "127.0.0.1", Port = server.Port, Username = LocalFtpServer.User, Password = "wrong", Data_Path = "Download" };
                // The static check is called directly, with no form involved, and returns a flag
                // with a message.
                var (worked, message) = TestReportComms.TestFTPCoordinates(report);
                Assert.False(worked);
                // 530 is the FTP reply code for a refused login, and the server's reply is passed
                // through in the message.
                Assert.Contains("530", message);
                // A failed login must not leave any file behind.
                Assert.Empty(Directory.GetFiles(Path.Combine(server.Root, "Download")));

                report.Method = (int)UnitConfig.ReportMethod.SFTP;
                // SFTP is not tested by this check at all; it is refused with a fixed message.
                Assert.Equal((false, "Unsupported FTP method in report"), TestReportComms.TestFTPCoordinates(report));
            }

            // An SFTP client whose server cannot be reached can still be disconnected.
            var sftp = new FtpClient { Method = FtpMethod.SshFtp, Host = "127.0.0.1", Port = 9, Credentials = new NetworkCredential("reportuser", "secret") };
            // Port 9 on loopback is taken to have no listener here, so Connect throws.
            Assert.ThrowsAny<Exception>(() => sftp.Connect());
            // Disconnect after a failed Connect must not throw.
            sftp.Disconnect();
        }

        /// <summary>
        /// An FTP server on loopback (FubarDev.FtpServer, in process) serving a temporary folder
        /// with a "Download" directory to one user.
        /// </summary>
        private sealed class LocalFtpServer : IDisposable
        {
            public const string User = "reportuser";
            public const string Password = "secret";
            /// <summary>
            /// A new GUID per instance gives each server its own folder, so tests do not see one
            /// another's files.
            /// </summary>
            public readonly string Root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid());
            public readonly int Port;
            private readonly ServiceProvider _provider;
            private readonly IFtpServerHost _host;

            public LocalFtpServer()
            {
                Directory.CreateDirectory(Path.Combine(Root, "Download"));
                // Binding a listener to port 0 lets the system choose a free port; it is read and
                // released so the FTP server can listen on it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                var services = new ServiceCollection();
                services.Configure<DotNetFileSystemOptions>(o => o.RootPath = Root);
                services.Configure<FtpServerOptions>(o => { o.ServerAddress = "127.0.0.1"; o.Port = Port; });
                // The server exposes Root through the .NET file system provider, so uploads appear
                // as ordinary files under Root.
                services.AddFtpServer(builder => builder.UseDotNetFileSystem());
                // The membership provider is registered as a singleton; it is the only check on
                // logins.
                services.AddSingleton<IMembershipProvider, Membership>();
                _provider = services.BuildServiceProvider();
                _host = _provider.GetRequiredService<IFtpServerHost>();
                // On the pool: a test's own context (PumpContext) is not pumped while this waits.
                Task.Run(() => _host.StartAsync()).Wait();
            }

            /// <summary>
            /// The server is stopped before the provider is disposed and the folder is deleted
            /// recursively, uploaded files included.
            /// </summary>
            public void Dispose()
            {
                Task.Run(() => _host.StopAsync()).Wait();
                _provider.Dispose();
                Directory.Delete(Root, true);
            }

            private class Membership : IMembershipProvider
            {
                public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
                {
                    // Only the exact User and Password pair is accepted; it gets a principal named
                    // after the user, and any other pair is an invalid login.
                    return Task.FromResult(username == User && password == Password
                        ? new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, username) }, "local")))
                        : new MemberValidationResult(MemberValidationStatus.InvalidLogin));
                }
            }
        }
    }
}
