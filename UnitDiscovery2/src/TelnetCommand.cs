using System.Net;
using System.Net.Sockets;
using System.Text;
using System;

namespace UnitDiscovery2
{
    /// <summary>
    /// Keeps one telnet (port 23) connection per instance. A failed connect is remembered, and
    /// later calls return "BLOCKED" without trying again.
    /// </summary>
    public class TelnetCommand : IDisposable
    {
        /// <summary>
        /// True if the connection failed and we should blow it out
        /// </summary>
        private bool ConnectionFailed { get; set; }

        // Connection stream
        protected TcpClient Client { get; set; }


        /// <summary>
        /// The current IP, mutually exclusive
        /// </summary>
        protected IPAddress Ip { get; set; }


        /// <summary>
        /// Timeouts
        /// </summary>
        public int TimeoutMs { get; set; } = 350;


        /// <summary>
        /// Initialize the telnet client
        /// </summary>
        /// <param name="ip"></param>
        public TelnetCommand(IPAddress ip)
        {
            if (ip == null)
                throw new ArgumentException("The IP address cannot be null.");

            Ip = ip;

            Client = new TcpClient();
        }

        /// <summary>
        /// Check for an error reply
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsErrorRepy(string msg)
        {
            // err messages
            msg = msg.ToLower();
            // Matching substrings means any reply that contains one of these words, even inside
            // normal text, counts as an error. A null msg throws.
            return msg.Contains("unknown") || msg.Contains("error") || msg.Contains("access denied");
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsConnectionBlocked(string msg)
        {
            // A device that has hit its session limit reports it in text after the connection
            // opens, not by refusing the connection.
            return msg.ToLower().Contains("connections exceeded");
        }

        /// <summary>
        /// Send a receive one iteration from the remote server
        /// </summary>
        /// <param name="command"></param>
        public string SendReceive(string command)
        {
            // these are both internal errors, maintain singleton model for connection state
            if (Client == null)
            {
                // This is thrown only for a null Client; Dispose() does not set Client to null, so
                // a disposed instance fails later instead.
                throw new NullReferenceException("Operation failed because the TcpClient object is null.");
            }

            // connect the socket
            if (!Client.Connected)
            {
                try
                {
                    if (ConnectionFailed)
                    {
                        // Sticky: the flag is set only on failure and is never cleared.
                        return "BLOCKED";
                    }

                    Client.SendTimeout = TimeoutMs;
                    // The read timeout is 100 ms longer than the send timeout, which gives the
                    // device time to answer after the write. With the default, 350 ms becomes 450
                    // ms.
                    Client.ReceiveTimeout = TimeoutMs + 100;

                    // Connect has no timeout of its own; the two timeouts above apply only to
                    // later stream reads and writes.
                    Client.Connect(Ip, 23);
                    ConnectionFailed = false;
                }
                catch(Exception)
                {
                    ConnectionFailed = true;
                    return "BLOCKED";
                }
            }

            // 'telnet' mode
            if (!command.EndsWith("\r\n"))
            {
                // Trim applies only here, so a command that already ends in CRLF is sent
                // unchanged.
                command = command.Trim() + "\r\n";    
            }

            // serialize the bits
            var data = Encoding.ASCII.GetBytes(command);
            // ns is not disposed, because disposing it would close the shared connection.
            NetworkStream ns = Client.GetStream();
            ns.Write(data, 0, data.Length);
            
            // A read that times out before any data arrives returns this empty string, the same as
            // an error reply.
            string contents = string.Empty;

            try
            {
                // build up the response string
                var buffer = new byte[1024];
                // The checks below run on the text gathered so far, so a marker split across two
                // reads is still found.
                int size = ns.Read(buffer, 0, 1024);
                while (size > 0)
                {
                    // concat
                    contents += Encoding.ASCII.GetString(buffer, 0, size);

                    // device is already connected
                    if (IsConnectionBlocked(contents))
                    {
                        // "BUSY" and "BLOCKED" are sentinel strings; callers tell them apart from
                        // device output by value.
                        contents = "BUSY";
                        break;
                    }

                    // return empty on error
                    if (IsErrorRepy(contents))
                    {
                        contents = string.Empty;
                        break;
                    }

                    // not 100% sure this is bullet proof
                    if (buffer[size - 1] == 0x0a || buffer[size - 1] == 0x0d)
                    {
                        // A chunk that ends in LF or CR is taken as the end of the reply. A reply
                        // whose chunk happens to end on a line break mid-stream is cut short.
                        break;
                    }

                    size = ns.Read(buffer, 0, 1024);
                }
            }
            catch (System.IO.IOException)
            {
            }
            catch (SocketException socex)
            {
                // this just means no more data to read
                if (socex.SocketErrorCode != SocketError.TimedOut)
                {
                    // A timeout keeps the partial contents; other socket errors give null. Both
                    // IOException (the usual wrapper from NetworkStream) and this socket error
                    // skip the marker checks for data not yet read.
                    return null;
                }
            }
            catch (Exception)
            {
                // this shouldn't happen, but let's not take it out if it does
                return null;
            }

            // response value
            return contents;
        }

        /// <summary>
        /// IDisposable impl
        /// </summary>
        public void Dispose()
        {
            // Safe to call more than once; Client stays non-null, so SendReceive afterwards throws
            // from the closed client rather than reconnecting.
            Client?.Close();
        }
    }
}
