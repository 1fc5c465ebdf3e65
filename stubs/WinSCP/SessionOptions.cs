// Stands in for WinSCP's SessionOptions, Protocol and SshHostKeyPolicy (WinSCPnet.dll): how Session reaches a host.
namespace WinSCP
{
    public enum Protocol { Sftp, Scp }

    public enum SshHostKeyPolicy { Check, GiveUpSecurityAndAcceptAny }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        /// <summary>0 means the SSH default, 22.</summary>
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>The SHA-256 host key fingerprint (unpadded base64) the host must present, as ScanFingerprint returns it.</summary>
        public string SshHostKeyFingerprint { get; set; }
        public SshHostKeyPolicy SshHostKeyPolicy { get; set; }
    }
}
