using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnitDiscovery2
{
    /// <summary>
    /// IP Discovery information
    /// </summary>
    public class DiscoveryInfo
    {
        /// <summary>
        /// The IP reply received from the remote ip
        /// </summary>
        public IPAddress RemoteIp { get; set; }

        /// <summary>
        /// The response to the query from the remote ip
        /// </summary>
        public string Response { get; set; }
    }

    /// <summary>
    /// Used for device discovery
    /// </summary>
    public class UnitUdpDiscovery
    {
        /// <summary>
        /// The time in milliseconds to discover
        /// </summary>
        public int TimeoutMs { get; set; }

        /// <summary>
        /// Interface override
        /// </summary>
        public NetworkInterface NetIF { get; set; }

        /// <summary>
        /// Last socket exception if any
        /// </summary>
        public SocketException LastSocketException { get; protected set; }

        /// <summary>
        /// Where the discovery broadcast is sent (the limited broadcast address unless set)
        /// </summary>
        public IPAddress BroadcastAddress { get; set; } = IPAddress.Broadcast;

        /// <summary>
        /// Broadcast UDP discovery message to the network
        /// and collect the replies until no reply arrives within the timeout
        /// </summary>
        /// <returns></returns>
        public Task<List<DiscoveryInfo>> Broadcast()
        {
            // The whole send and receive loop runs on a pool thread, so the blocking Receive calls
            // never run on the UI thread.
            return Task.Run(() =>
                {
                    var results = new List<DiscoveryInfo>();

                    try
                    {
                        // common binary that is sent to trigger unit discovery
                        var toSend = new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                        // create an endpoint to use for the call
                        IPEndPoint ep = new IPEndPoint(BroadcastAddress, 2000);

                        // send a message out
                        UdpClient broadcast = GetUdpBroadcastClient();
                        // If GetUdpBroadcastClient returned null, this throws, the outer catch
                        // swallows it, and an empty list is returned.
                        broadcast.Send(toSend, toSend.Length, ep); // fire and forget 

                        // A quiet period of TimeoutMs ends the collection; each reply restarts the
                        // timer, so the total wait has no upper bound while devices keep
                        // answering.
                        System.Timers.Timer timer = new System.Timers.Timer(TimeoutMs);
                        // Fires once; Reset() after each reply arms it again.
                        timer.AutoReset = false;
                        timer.Enabled = false;
                        bool finished = false;

                        // The handler runs on a timer thread. Closing the socket is what
                        // interrupts the blocking Receive below, because setting finished alone
                        // cannot wake it.
                        timer.Elapsed += (ot, arg) => 
                        { 
                            finished = true; 
                            
                            try
                            {
                                // kill the socket
                                broadcast.Close();
                            }
                            catch (SocketException sex)
                            {
                                // Recorded for the caller, as no exception leaves the task.
                                LastSocketException = sex;
                            }
                        };
                        timer.Start();

                        // start listening for answers, and wait until
                        // the reply gap is greater than the intialize 
                        // timeout
                        while (!finished)
                        {
                            try
                            {
                                // The bound socket listens on local port 2000, so replies are
                                // taken only if devices answer to the sender's port.
                                var receiveEp = new IPEndPoint(IPAddress.Any, 2000);

                                // receive frames back from the units
                                var data = broadcast.Receive(ref receiveEp);

                                // reset timeout
                                timer.Reset();

                                // send the received data back to the caller
                                var answer = Encoding.ASCII.GetString(data).Trim("\0 \r\n\t".ToCharArray());
                                // Replies are kept in arrival order, and one device that answers
                                // twice is added twice.
                                results.Add(new DiscoveryInfo() { RemoteIp = receiveEp.Address, Response = answer });
                            }
                            catch (SocketException sex)
                            {
                                // SocketError.Interrupted (WSAEINTR) is raised when Close() interrupts a blocking
                                // call; that is the normal end of the loop after the timer fires.
                                if (sex.ErrorCode == (int)SocketError.Interrupted)
                                {
                                    // eg. socket was closed
                                    break;
                                }
                                else if (sex.SocketErrorCode == SocketError.TimedOut)
                                {
                                    // Reached only if a receive timeout was set on the socket;
                                    // this method sets none.
                                    break;
                                }
                                else
                                {
                                    // Any other socket error ends discovery early and keeps the
                                    // results already gathered.
                                    LastSocketException = sex;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // eating all exceptions...
                    }

                    // require a response
                    return results.Where(fnd => !string.IsNullOrEmpty(fnd.Response)).ToList();
                });
        }

        /// <summary>
        /// There's probably a more direct way to resolve the correct interface but
        /// .net's reply capability seems weak when it comes to binding devices.
        /// Binds to the first IPv4 address of the selected interface, retrying a few times.
        /// </summary>
        /// <returns></returns>
        private UdpClient GetUdpBroadcastClient()
        {
            // Allows five retries after the first try, 100 ms apart, before giving up with null.
            int attempt = 0;

            while (true)
            {
                var udpc = new UdpClient();
                try
                {
                    // ReuseAddress lets this bind succeed while another socket already holds port
                    // 2000 on the same address.
                    udpc.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

                    if (NetIF == null)
                    {
                        // The chosen interface is stored in NetIF, so later calls reuse it instead
                        // of searching again.
                        NetIF = UnitDiscovery2.Utility.AdapterInfo.GetFirstLivePhysicalInterface();
                    }

                    // IPAddress.Broadcast is IPv4, so this picks the first IPv4 unicast address of
                    // the interface.
                    var iface = NetIF?.GetIPProperties().UnicastAddresses
                        .FirstOrDefault(ip => ip.Address.AddressFamily == IPAddress.Broadcast.AddressFamily);

                    // no network on the machine, or broadcast on the ip pool
                    // are two connected
                    if (iface != null)
                    {
                        var ep = new IPEndPoint(iface.Address, 2000);

                        udpc.Client.Bind(ep);
                        return udpc;
                    }
                    else
                    {
                        // This shows a modal box from a pool thread when called from Broadcast;
                        // the caller then gets null and an empty result.
                        MessageBox.Show(
                            "Failed to find an interface to bind to", 
                            "Network error", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);

                        // The new UdpClient is disposed before this return leaves the method.
                        udpc.Dispose();
                        return null;
                    }
                }
                catch
                {
                    // Each failed attempt disposes its UdpClient before a new one is made.
                    udpc.Dispose();
                    if (attempt++ < 5)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    else return null;
                }
            }
        }
            
        /// <summary>
        /// async void: exceptions from the send are not seen by any caller.
        /// </summary>
        private static async void _SendAsync(UdpClient client, IPEndPoint ep, byte[] datagram, int size)
        { 
            await client.SendAsync(datagram, size, ep);
        }

        /// <summary>
        /// Send a packet to each ip in turn and collect the response.
        /// </summary>
        /// <param name="addresses"></param>
        /// <returns></returns>
        public async Task<List<DiscoveryInfo>> UdpProbe(IEnumerable<IPAddress> addresses)
        {
            var results = new List<DiscoveryInfo>();

            // All addresses are probed at once; only adding to results is serialized, because List
            // is not thread-safe.
            await addresses.ForEachAsync(
                async (IPAddress ip) =>
                    await Task.Run(() =>
                        {
                            // Each probe uses its own socket on an ephemeral local port, so
                            // replies to different probes cannot mix.
                            IPEndPoint gate = new IPEndPoint(ip, 2000);

                            // using a ReusaPort makes sure it's finished 
                            using (var sender = new UdpClient())
                            {
                                try
                                {
                                    sender.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

                                    // Set the timeout
                                    sender.Client.SendTimeout = TimeoutMs;
                                    // A device that does not answer within TimeoutMs throws here,
                                    // and the catch turns that into a null response.
                                    sender.Client.ReceiveTimeout = TimeoutMs;

                                    var toSend = new byte[] { 0x1, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                                    {
                                        // send the request
                                        if (sender.Send(toSend, toSend.Length, gate) > 1)
                                        {
                                            // Port 0 accepts whatever address replies; the result
                                            // is still credited to ip, not to receiveEp.
                                            var receiveEp = new IPEndPoint(IPAddress.Any, 0);
                                            var data = sender.Receive(ref receiveEp);

                                            // Unlike Broadcast, nulls and whitespace are not
                                            // trimmed, so an empty reply passes the filter below.
                                            var answer = Encoding.ASCII.GetString(data);

                                            return answer;
                                        }
                                        else
                                        {
                                            return null;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // Eating everything
                                    return null;
                                }
                            }
                        }), 
                (ip, response) => 
                    results.Add(new DiscoveryInfo() 
                    { 
                        RemoteIp = ip, 
                        Response = response
                    })
            );

            // only give good results out
            return results.Where(t => t.Response != null).ToList();
        }
    }
}
