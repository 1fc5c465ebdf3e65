/*
 * Uploads files to a remote server, chosen by Method: SFTP goes through a WinSCP session, and
 * plain, explicit-TLS or implicit-TLS FTP goes through FluentFTP. Callers set Method, Host, Port
 * and Credentials, call Connect, optionally ChangeDir, then UploadFile, and finish with Disconnect
 * or Dispose. Every public operation first runs Validate. For SFTP, the server's SHA-256 host key
 * is checked against a host-to-fingerprint list kept in application settings, and the user is
 * asked to accept new or changed keys. FtpClientService registers FtpClient with a
 * dependency-injection container as the ISFtpsUploadClient implementation.
 */
using log4net;
using System.Net;
using System.Security.Authentication;
using System;
using WinSCP;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace G5Config.Utility
{
    public class FtpClientService
    {
        [Flags]
        public enum Require
        {
            FtpUpload = 0x00,
            SftpUpload = 0x01,
            FtpsUpload = 0x02
        }

        /// <summary>
        /// Adds FtpClient as a scoped ISFtpsUploadClient; a provider built from this collection
        /// constructs the instance.
        /// </summary>
        public static void AddService(IServiceCollection services, Require require= Require.SftpUpload | Require.FtpsUpload)
        {
            if (require.HasFlag(Require.FtpUpload) || require.HasFlag(Require.FtpsUpload) || require.HasFlag(Require.SftpUpload))
            {
                services.Add(new ServiceDescriptor(typeof(ISFtpsUploadClient), typeof(FtpClient), ServiceLifetime.Scoped));
            }
        }
    }

    public class FtpClient : ISFtpsUploadClient, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(FtpClient));

        // SFTP
        private WinSCP.Session _sftp;
        /// <summary>
        /// Remote directory saved by a successful SFTP ChangeDir; UploadFile puts it in front of
        /// the uploaded file's name.
        /// </summary>
        private string _sftpDir;

        // FTP & FTPS
        private FluentFTP.FtpClient _ftp;

        public void Dispose()
        {
            // Clears both connections and the SFTP directory, so the same object can be configured
            // again and reopened by Connect.
            _sftp?.Dispose();
            _sftp = null;
            _sftpDir = null;
            _ftp?.Dispose();
            _ftp = null;
        }

        private WinSCP.SessionOptions Options { get; set; }

        public FtpMethod Method { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public NetworkCredential Credentials { get; set; }
        /// <summary>
        /// Passive and TransferModeBinary are read only on the FTP path of Connect; SFTP uploads
        /// always use binary mode.
        /// </summary>
        public bool Passive { get; set; } = true;
        public bool TransferModeBinary { get; set; } = true;

        public void Connect()
        {
            Validate();
            if (Method == FtpMethod.SshFtp)
            {
                // GetAcceptedHostKeyFingerprint may show a dialog, and it throws
                // AuthenticationException if the user refuses the key, in which case no session is
                // opened.
                Options = new SessionOptions
                {
                    HostName = Host,
                    Protocol = WinSCP.Protocol.Sftp,
                    UserName = Credentials.UserName,
                    Password = Credentials.Password,
                    PortNumber = Port,
                    SshHostKeyFingerprint = GetAcceptedHostKeyFingerprint()
                };

                _sftp = new Session();
                _sftp.Open(Options);
            }
            else if (Method == FtpMethod.Normal || Method == FtpMethod.ExplicitTlsFtp || Method == FtpMethod.ImplicitTlsFtp)
            {
                var config = new FluentFTP.FtpConfig();
                switch (Method)
                {
                    case FtpMethod.ImplicitTlsFtp:
                        config.EncryptionMode = FluentFTP.FtpEncryptionMode.Implicit;
                        break;
                    case FtpMethod.ExplicitTlsFtp:
                        config.EncryptionMode = FluentFTP.FtpEncryptionMode.Explicit;
                        break;
                    default:
                        config.EncryptionMode = FluentFTP.FtpEncryptionMode.None;
                        break;
                }
                // When Passive is false this uses AutoActive, which tries the active modes.
                config.DataConnectionType = Passive ? FluentFTP.FtpDataConnectionType.PASV : FluentFTP.FtpDataConnectionType.AutoActive;
                config.FXPDataType = TransferModeBinary ? FluentFTP.FtpDataType.Binary : FluentFTP.FtpDataType.ASCII;
                config.DownloadDataType = TransferModeBinary ? FluentFTP.FtpDataType.Binary : FluentFTP.FtpDataType.ASCII;
                config.UploadDataType = TransferModeBinary ? FluentFTP.FtpDataType.Binary : FluentFTP.FtpDataType.ASCII;

                _ftp = new FluentFTP.FtpClient(new Uri("ftp://" + Host.Replace("ftp://", string.Empty).Replace("http://", string.Empty).Replace("https://", string.Empty)).Authority, Port, config);
                _ftp.Credentials = Credentials;

                try
                {
                    _ftp.Connect();

                }
                catch (AuthenticationException exc) // SSL DECRYPTION FAILURE
                {
                    Log.Warn($"FTPS connect and long failed. {exc}");
                    throw;
                }


            }

        }

        /// <summary>
        /// Needs a prior Connect. The FTP path sets the server's working directory; the SFTP path
        /// only checks the directory with a shell cd and remembers it.
        /// </summary>
        public void ChangeDir(string dir)
        {
            Validate();
            if (_ftp != null)
            {
                _ftp.SetWorkingDirectory(dir);
            }
            else
            {
                // Wraps the path in single quotes and escapes inner quotes as '\'' so that the
                // shell reads it as one word. That shell's cd does not change the session's
                // directory, so the directory is kept and UploadFile puts files into it.
                var r = _sftp.ExecuteCommand("cd '" + (dir ?? string.Empty).Replace("'", "'\\''") + "'");
                // A failed cd throws with the command output and leaves any earlier _sftpDir
                // unchanged.
                if (!r.IsSuccess)
                {
                    throw new ApplicationException(r.Output);
                }
                _sftpDir = dir;
            }
        }

        public void Disconnect()
        {
            Validate();
            if (_ftp != null)
            {
                _ftp.Disconnect();
            }
            else
            {
                // Null when Connect failed before the session was made.
                _sftp?.Close();
            }
        }

        /// <summary>
        /// The FTP path writes the file under its own name into the current working directory,
        /// replacing any remote file of that name.
        /// </summary>
        public void UploadFile(string file)
        {
            Validate();
            if (_ftp != null)
            {
                _ftp.UploadFile(file, Path.GetFileName(file), FluentFTP.FtpRemoteExists.Overwrite);
            }
            else
            {
                // A closed SFTP session is reopened through Connect, which runs the host key check
                // again and may prompt the user.
                if (!_sftp.Opened) Connect();
                var options = new TransferOptions
                {
                    TransferMode = WinSCP.TransferMode.Binary,
                    PreserveTimestamp = false,
                    FilePermissions = null,
                    ResumeSupport = { State = WinSCP.TransferResumeSupportState.Off }
                };

                // Example: _sftpDir "/data/" and file "C:\tmp\a.txt" give "/data/a.txt"; with no
                // directory set, the bare name "a.txt" is used.
                var r = _sftp.PutFiles(file, string.IsNullOrEmpty(_sftpDir) ? Path.GetFileName(file) : $"{_sftpDir.TrimEnd('/')}/{Path.GetFileName(file)}", false, options);
                if (!r.IsSuccess)
                {
                    throw new ApplicationException("Failed to put file: " + file + "\n" + string.Join(Environment.NewLine, _sftp.Output));
                }
            }
        }

        /// <summary>
        /// Scans the host's SHA-256 key with a throwaway session, then looks it up in the
        /// SSHHostFingerPrints setting, which stores "host,fingerprint" pairs separated by ';'. A
        /// matching key is returned at once without saving. A changed or unknown key is saved and
        /// returned only after the user answers Yes; otherwise AuthenticationException is thrown.
        /// </summary>
        internal string GetAcceptedHostKeyFingerprint()
        {
            string fingerprint;
            using (var scan = new Session())
            {
                fingerprint = scan.ScanFingerprint(new SessionOptions
                {
                    HostName = Host,
                    Protocol = WinSCP.Protocol.Sftp,
                    PortNumber = Port
                }, "SHA-256");
            }

            var entries = Properties.Settings.Default.SSHHostFingerPrints
                ?.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                .ToList();
            // Only the first entry whose first field equals Host exactly is used. A null setting
            // leaves entries null, which leads to the new-host branch.
            var saved = entries?.FirstOrDefault(k => k != null && k.Length > 1 && k[0] == Host);

            if (saved != null)
            {
                if (saved[1] == fingerprint)
                    return fingerprint;

                if (SysDialog.WarnYesNo($"Security warning: Remote host {Host} fingerprint {fingerprint} does not match saved one. Save this fingerprint instead: {saved[1]}?") != DialogResult.Yes)
                    throw new AuthenticationException($"Host key of {Host} was not accepted.");

                saved[1] = fingerprint;
                // The array inside the list is edited in place, so rejoining the list writes the
                // new fingerprint back at the same position.
                Properties.Settings.Default.SSHHostFingerPrints = string.Join(";", entries.Select(k => string.Join(",", k)));
            }
            else
            {
                if (SysDialog.InfoYesNo($"Accept remote host {Host} finger print of: {fingerprint}") != DialogResult.Yes)
                    throw new AuthenticationException($"Host key of {Host} was not accepted.");

                // Appending to an empty or null setting gives a leading ';', as in ";host1,fp1",
                // which the RemoveEmptyEntries split skips on the next read.
                Properties.Settings.Default.SSHHostFingerPrints += $";{Host},{fingerprint}";
            }
            Properties.Settings.Default.Save();
            return fingerprint;
        }

        /// <summary>
        /// Runs before any network work; Port and the connection state are not checked here.
        /// </summary>
        private void Validate()
        {
            if (Method == FtpMethod.None)
            {
                throw new ArgumentException("FtpMethod must be initialized to the desired connection type.");
            }
            if (string.IsNullOrEmpty(Host))
            {
                throw new ArgumentException("Host must be initialized to a valid network address");
            }
            if (Credentials == null)
            {
                throw new ArgumentException("FTP requires network credentials.");
            }
        }

    }
}
