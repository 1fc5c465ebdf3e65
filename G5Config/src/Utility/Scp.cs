using System;
using System.Security.Authentication;
using WinSCP;

namespace G5Config.Utility
{
    /// <summary>
    /// SSH file transfer to and from a unit through a WinSCP session (SFTP, which the unit's server offers). The host key
    /// is pinned through the SSHHostFingerPrints setting by FtpClient's check: the user accepts a new or changed key.
    /// </summary>
    public class Scp : IDisposable
    {
        private readonly Session _session = new Session();

        public bool Connected => _session.Opened;

        /// <summary>
        /// Returns false when the user refuses the host key; a refused login or an unreachable host throws
        /// SessionRemoteException.
        /// </summary>
        public bool Connect(string ip, string user, string password, int port)
        {
            string fingerprint;
            try
            {
                fingerprint = new FtpClient { Host = ip, Port = port }.GetAcceptedHostKeyFingerprint();
            }
            catch (AuthenticationException)
            {
                return false;
            }
            _session.Open(new SessionOptions
            {
                Protocol = Protocol.Sftp,
                HostName = ip,
                PortNumber = port,
                UserName = user,
                Password = password,
                SshHostKeyFingerprint = fingerprint
            });
            return true;
        }

        public void UploadFile(string localPath, string remotePath)
        {
            _session.PutFiles(localPath, remotePath).Check();
        }

        /// <summary>Throws ScpFileNotExistsException when the unit has no such file.</summary>
        public void DownloadFile(string remotePath, string localPath)
        {
            if (!_session.FileExists(remotePath))
                throw new ScpFileNotExistsException(remotePath);
            _session.GetFiles(remotePath, localPath).Check();
        }

        public void Close()
        {
            _session.Close();
        }

        public void Dispose()
        {
            _session.Dispose();
        }
    }
}
