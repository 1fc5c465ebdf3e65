// Stands in for WinSCP's SessionRemoteException (WinSCPnet.dll): an error the remote side or the connection reported.
using System;

namespace WinSCP
{
    public sealed class SessionRemoteException : Exception
    {
        internal SessionRemoteException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
