// Stand-in for the metering gateway unit, which is a device and is not rebuilt here. It keeps the unit's file system
// in a folder (first argument) and answers on a loopback address (second argument) what the program sends a unit.
// Each part lives in its own file and is started below.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Device
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : "/srv/g5device";
            string address = args.Length > 1 ? args[1] : "127.0.0.2";
            // parts of the stand-in, one line each
            ModbusServer.Start(root, address);
            Discovery.Start(root, address);
            Updates.Start(root);
            Commands.Start(root);
            Telnet.Start(root, address);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Accepts TCP connections on address:port, each served by serve on a thread of its own.</summary>
        public static void Listen(string address, int port, Action<TcpClient> serve)
        {
            var listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
