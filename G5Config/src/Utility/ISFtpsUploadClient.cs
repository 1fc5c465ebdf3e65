/*
 * Lists the connection methods a client can use and the client contract. Its members cover host,
 * port, passive and binary modes and credentials, plus connecting, changing directory, uploading a
 * file and disconnecting. The contract extends IDisposable.
 */
using System;
using System.Net;

namespace G5Config.Utility
{
    /// <summary>
    /// Enumeration describing the FTP Method to use how to connect.
    /// </summary>
    public enum FtpMethod
    {
        None,
        Normal,
        SshFtp,
        ImplicitTlsFtp,
        ExplicitTlsFtp
    }

    public interface ISFtpsUploadClient : IDisposable
    {
        FtpMethod Method { get; set; }
        string Host { get; set; }
        bool Passive { get; set; }
        bool TransferModeBinary { get; set; }
        int Port { get; set; }
        NetworkCredential Credentials { get; set; }
        void Connect();
        void ChangeDir(string dir);
        void Disconnect();
        void UploadFile(string file);
    }
}
