// Stands in for WinSCP's Session (WinSCPnet.dll). It hands on to SSH.NET: an SftpClient for both protocols (the unit's
// server offers SFTP only), an SshClient for commands and for scanning host key fingerprints. Errors from the remote
// side or the connection become SessionRemoteException, as WinSCP raises them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace WinSCP
{
    public sealed class Session : IDisposable
    {
        private SessionOptions _options;
        private SftpClient _sftp;

        /// <summary>Messages of failed operations.</summary>
        public List<string> Output { get; } = new List<string>();

        public bool Opened => _sftp?.IsConnected == true;

        /// <summary>The open session's client: as WinSCP does, a call on a session that is not open is refused.</summary>
        private SftpClient Sftp => Opened ? _sftp : throw new InvalidOperationException("Session is not opened");

        public void Open(SessionOptions options)
        {
            _options = options;
            _sftp = Connect(new SftpClient(ConnectionInfo(options)));
        }

        public void Close()
        {
            _sftp?.Dispose();
            _sftp = null;
        }

        public void Dispose() => Close();

        /// <summary>Returns the host key's SHA-256 fingerprint (unpadded base64) without logging in.</summary>
        public string ScanFingerprint(SessionOptions options, string algorithm)
        {
            string fingerprint = null;
            using var ssh = new SshClient(new ConnectionInfo(options.HostName, Port(options), "scan", new NoneAuthenticationMethod("scan")));
            ssh.HostKeyReceived += (sender, e) => { fingerprint = e.FingerPrintSHA256; e.CanTrust = false; };
            try
            {
                Remote(() => { ssh.Connect(); return true; });
            }
            catch (SessionRemoteException) when (fingerprint != null)
            {
                // Refusing the key ends the connection once the key is known.
            }
            return fingerprint;
        }

        /// <summary>Runs a command in a shell of its own, as WinSCP does for SFTP sessions.</summary>
        public CommandExecutionResult ExecuteCommand(string command)
        {
            _ = Sftp;
            using var ssh = Connect(new SshClient(ConnectionInfo(_options)));
            var run = Remote(() => ssh.RunCommand(command));
            var result = new CommandExecutionResult { Output = run.Result };
            if (run.ExitStatus != 0)
                Fail(result, new SessionRemoteException(run.Error));
            return result;
        }

        /// <summary>A remote path ending in '/' or naming a directory receives the file under its local name.</summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            return Transfer(() =>
            {
                if (remotePath.EndsWith("/") || (Sftp.Exists(remotePath) && Sftp.GetAttributes(remotePath).IsDirectory))
                    remotePath = remotePath.TrimEnd('/') + "/" + Path.GetFileName(localPath);
                using (var stream = File.OpenRead(localPath))
                    Sftp.UploadFile(stream, remotePath);
                if (remove)
                    File.Delete(localPath);
            });
        }

        /// <summary>A local path naming a directory receives the file under its remote name.</summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath)
        {
            return Transfer(() =>
            {
                if (Directory.Exists(localPath))
                    localPath = Path.Combine(localPath, Path.GetFileName(remotePath));
                File.WriteAllBytes(localPath, Sftp.ReadAllBytes(remotePath));
            });
        }

        public bool FileExists(string path) => Remote(() => Sftp.Exists(path));

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            var info = new RemoteDirectoryInfo();
            info.Files.AddRange(Remote(() => Sftp.ListDirectory(path).Select(f => new RemoteFileInfo { FullName = f.FullName }).ToList()));
            return info;
        }

        private static int Port(SessionOptions options) => options.PortNumber == 0 ? 22 : options.PortNumber;

        private static ConnectionInfo ConnectionInfo(SessionOptions options) =>
            new ConnectionInfo(options.HostName, Port(options), options.UserName, new PasswordAuthenticationMethod(options.UserName, options.Password));

        /// <summary>Connects, trusting only the pinned host key unless the options give up that check.</summary>
        private T Connect<T>(T client) where T : BaseClient
        {
            client.HostKeyReceived += (sender, e) => e.CanTrust =
                _options.SshHostKeyPolicy == SshHostKeyPolicy.GiveUpSecurityAndAcceptAny || e.FingerPrintSHA256 == _options.SshHostKeyFingerprint;
            try
            {
                Remote(() => { client.Connect(); return true; });
            }
            catch
            {
                client.Dispose();
                throw;
            }
            return client;
        }

        private static T Remote<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (Exception ex) when (ex is SshException || ex is SocketException)
            {
                throw new SessionRemoteException(ex.Message, ex);
            }
        }

        /// <summary>Failed transfers are reported in the result and in Output, not thrown.</summary>
        private TransferOperationResult Transfer(Action transfer)
        {
            var result = new TransferOperationResult();
            try
            {
                Remote(() => { transfer(); return true; });
            }
            catch (SessionRemoteException ex)
            {
                Fail(result, ex);
            }
            return result;
        }

        private void Fail(OperationResultBase result, SessionRemoteException failure)
        {
            Output.Add(failure.Message);
            result.Failures.Add(failure);
        }
    }
}
