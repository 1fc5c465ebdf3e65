using System;

namespace G5Config.Utility
{
    /// <summary>
    /// Thrown by <c>Scp.DownloadFile</c> when the remote file does not exist on the unit.
    /// </summary>
    public class ScpFileNotExistsException : Exception
    {
        public ScpFileNotExistsException(string remoteFile, Exception innerException = null)
            : base($"The file {remoteFile} does not exist on the unit.", innerException)
        {
        }
    }
}
