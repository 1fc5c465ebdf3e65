// Stands in for WinSCP's TransferOptions and the types it holds (WinSCPnet.dll). SFTP through SSH.NET always
// transfers binary without resume, so the values are kept but change nothing.
namespace WinSCP
{
    public enum TransferMode { Binary }

    public enum TransferResumeSupportState { Off }

    public sealed class FilePermissions
    {
    }

    public sealed class TransferResumeSupport
    {
        public TransferResumeSupportState State { get; set; }
    }

    public sealed class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
        public bool PreserveTimestamp { get; set; }
        public FilePermissions FilePermissions { get; set; }
        public TransferResumeSupport ResumeSupport { get; } = new TransferResumeSupport();
    }
}
