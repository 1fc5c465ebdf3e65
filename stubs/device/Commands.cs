// Part of the unit stand-in: the commands an uploaded updates file can carry (run by Updates through its Commands
// table). Meter_Reset, Demand_Reset and Time are recorded in /mnt/data/status/meter_state.json (the Unix time each
// reset was applied at, and the clock value set); Generate_Dump writes /mnt/data/status/meter_<serial>.dump;
// Util_Pwd sets the password of the user utility. The unit logs each one to its /var/log/syslog.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json.Nodes;

namespace Device
{
    public static class Commands
    {
        public static void Start(string root)
        {
            Directory.CreateDirectory(Path.Combine(root, "var/log"));
            Log(root, "stand-in started");
            Updates.Commands["Meter_Reset"] = (root, value) => Record(root, "Meter_Reset", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            Updates.Commands["Demand_Reset"] = (root, value) => Record(root, "Demand_Reset", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            Updates.Commands["Time"] = (root, value) => Record(root, "Time", value.GetValue<long>());
            Updates.Commands["Generate_Dump"] = (root, value) => Dump(root);
            Updates.Commands["Util_Pwd"] = (root, value) => SetPassword(root, value.GetValue<string>());
        }

        /// <summary>True if password is the utility user's password now (checked as PAM does).</summary>
        public static bool IsPassword(string password)
        {
            using var check = Process.Start(new ProcessStartInfo("/usr/sbin/unix_chkpwd", "utility nullok") { RedirectStandardInput = true });
            check.StandardInput.Write(password + "\0");
            check.StandardInput.Close();
            check.WaitForExit();
            return check.ExitCode == 0;
        }

        public static bool SetPassword(string root, string password)
        {
            using var chpasswd = Process.Start(new ProcessStartInfo("chpasswd") { RedirectStandardInput = true });
            chpasswd.StandardInput.WriteLine($"utility:{password}");
            chpasswd.StandardInput.Close();
            chpasswd.WaitForExit();
            Log(root, chpasswd.ExitCode == 0 ? "password of utility changed" : "password of utility not changed");
            return chpasswd.ExitCode == 0;
        }

        static void Record(string root, string key, long value)
        {
            string path = Path.Combine(root, "mnt/data/status/meter_state.json");
            var state = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
            state[key] = value;
            File.WriteAllText(path + ".new", state.ToJsonString());
            File.Move(path + ".new", path, true);
            Log(root, $"{key} {value}");
        }

        /// <summary>The meter dump: the meter state and the unit's configuration as they are now.</summary>
        static void Dump(string root)
        {
            string status = Path.Combine(root, "mnt/data/status");
            string serial = JsonNode.Parse(File.ReadAllText(Path.Combine(status, "system_state.json")))["UnitSerial"]?.ToString();
            string meterState = Path.Combine(status, "meter_state.json");
            File.WriteAllText(Path.Combine(status, $"meter_{serial}.dump"),
                $"meter dump {DateTimeOffset.UtcNow:O}\n{(File.Exists(meterState) ? File.ReadAllText(meterState) : "{}")}\n{File.ReadAllText(Path.Combine(status, "system_state.json"))}");
            Log(root, $"meter_{serial}.dump written");
        }

        static void Log(string root, string message)
        {
            lock (typeof(Commands))
                File.AppendAllText(Path.Combine(root, "var/log/syslog"), $"{DateTime.UtcNow:MMM dd HH:mm:ss} g5unit g5services: {message}\n");
        }
    }
}
