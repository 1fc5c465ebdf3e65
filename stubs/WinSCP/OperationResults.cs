// Stands in for WinSCP's operation results and remote listings (WinSCPnet.dll): OperationResultBase,
// TransferOperationResult, CommandExecutionResult, RemoteDirectoryInfo and RemoteFileInfo.
using System.Collections.Generic;
using System.Linq;

namespace WinSCP
{
    public class OperationResultBase
    {
        internal List<SessionRemoteException> Failures { get; } = new List<SessionRemoteException>();

        public bool IsSuccess => !Failures.Any();

        /// <summary>Throws the first failure, if any.</summary>
        public void Check()
        {
            if (!IsSuccess) throw Failures[0];
        }
    }

    public sealed class TransferOperationResult : OperationResultBase
    {
    }

    public sealed class CommandExecutionResult : OperationResultBase
    {
        public string Output { get; internal set; }
    }

    public sealed class RemoteDirectoryInfo
    {
        public List<RemoteFileInfo> Files { get; } = new List<RemoteFileInfo>();
    }

    public sealed class RemoteFileInfo
    {
        public string FullName { get; internal set; }
    }
}
