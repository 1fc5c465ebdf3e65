// Part of the unit stand-in: the unit's telnet console on port 23. It answers the line the program sends there
// (DiscoveryInfoExtended.SetNewPassword): "Util_Pwd <user> <current password> <new password>" puts the new password
// in force for the user utility and replies "OK" (also when it is in force already, e.g. from the Util_Pwd update);
// a wrong current password gets "access denied", anything else "unknown command".
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Device
{
    public static class Telnet
    {
        public static void Start(string root, string address)
        {
            Program.Listen(address, 23, client => Serve(client, root));
        }

        static void Serve(TcpClient client, string root)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true })
            {
                try
                {
                    for (string line; (line = reader.ReadLine()) != null;)
                        writer.Write(Answer(line.Split(' '), root));
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        static string Answer(string[] words, string root)
        {
            if (words.Length != 4 || words[0] != "Util_Pwd")
                return "unknown command\r\n";
            return Commands.IsPassword(words[3]) || Commands.IsPassword(words[2]) && Commands.SetPassword(root, words[3]) ? "OK\r\n" : "access denied\r\n";
        }
    }
}
