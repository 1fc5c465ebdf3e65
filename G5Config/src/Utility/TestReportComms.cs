/*
 * Checks a report's FTP settings by actually connecting and uploading a small temporary file.
 * TestFTPCoordinates maps the report's method to an FtpMethod and sets host, credentials and port
 * on a client taken from a lazily built static service provider. It then connects, changes
 * directory and uploads. The result is a success flag and a message; failures during the attempt
 * are caught and returned, and finally cleans up the client and the temp file.
 */
using System;
using System.IO;
using static MiraVik.Configuration.UnitConfig;
using MiraVik.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Net;

namespace G5Config.Utility
{
    /// <summary>
    /// Test a report's server host-name, path, and login credentials to ensure they match when programming the device.
    /// </summary>
    public class TestReportComms
    {
        public static (bool, string) TestFTPCoordinates(Report report)
        {
            string message = string.Empty;
            if (report == null)
                return new(false, "Cannot process null report.");

            Init();

            ReportMethod method = Var.Eval<ReportMethod>(report.Method);
            // The scoped registration resolved from the root provider gives the same FtpClient on
            // each call, so it is reset after every test. This null check throws outside the try,
            // so that error reaches the caller.
            ISFtpsUploadClient client = _provider.GetService<ISFtpsUploadClient>();
            if (client == null)
            {
                message = "The service provider failed to return an FTP Client.";
                throw new InvalidOperationException(message);
            }
            string file = null;
            try
            {
                // Only FTP and FTPS (explicit TLS) reach a connection, both passive. Every other
                // value throws inside the try and comes back as (false, message).
                switch (method)
                {
                    case ReportMethod.None:
                        message = "Unsupported FTP method in report";
                        throw new ArgumentException(message);
                    case ReportMethod.FTP:
                        client.Method = FtpMethod.Normal;
                        client.Passive = true;
                        break;
                    case ReportMethod.FTPE:
                        message = "Unsupported FTP method in report";
                        throw new ArgumentException(message);
                    case ReportMethod.FTPS:
                        client.Method = FtpMethod.ExplicitTlsFtp;
                        client.Passive = true;
                        break;
                    case ReportMethod.SFTP:
                        message = "Unsupported FTP method in report";
                        throw new ArgumentException(message);
                    case ReportMethod.GEO:
                        message = "Unsupported FTP method in report";
                        throw new ArgumentException(message);
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                Uri uri;
                try
                {
                    uri = new Uri(report.Remote_Host);
                }
                catch (UriFormatException)
                {
                    uri = new Uri("ftp://" + report.Remote_Host);
                }

                client.Host = uri.Host;
                client.Credentials = new NetworkCredential(report.Username, report.Password);
                client.TransferModeBinary = true;
                // Port falls back to 21 when the report has none.
                client.Port = report.Port ?? 21;
                client.Connect();
                if (!string.IsNullOrEmpty(report.Data_Path))
                {
                    client.ChangeDir(report.Data_Path);
                }

                // A GUID in the name keeps repeated tests from overwriting each other's files. The
                // local temp file is removed at the end.
                file = Path.Combine(Path.GetTempPath(), $"TEST FILE TO DELETE {Guid.NewGuid()}.TXT");
                File.WriteAllText(file, "This is a test file that is safe to delete.");
                client.UploadFile(file);
                // Returning from the try still runs finally, so the client is disposed and the
                // temp file deleted on success too.
                return (true, "Report communications parameters worked.");
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            finally
            {
                // Closes the shared client's connection; its next Connect opens a new one.
                client.Dispose();
                // file stays null when the attempt fails before the temp file is written, so there
                // is nothing to delete.
                if (file != null)
                    File.Delete(file);
            }
            return (false, message);
        }

        private static ServiceCollection _services;
        private static IServiceProvider _provider;

        /// <summary>
        /// Builds the collection and provider once, on first use, and reuses them for later calls.
        /// </summary>
        private static void Init()
        {
            if (_services == null)
            {
                _services = new ServiceCollection();
                FtpClientService.AddService(_services);
                _provider = _services.BuildServiceProvider();
            }
        }
    }
}
