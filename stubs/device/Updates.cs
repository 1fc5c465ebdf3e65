// Part of the unit stand-in: applies each uploaded /tmp/dorsaro/updates/system_config_updates.json. A whole
// configuration (it carries the unit's serial) replaces system_state.json; any other key is a command, run by the
// handler registered for it in Commands. It then writes /mnt/data/status/config_result.json in the form the program
// reads (MainForm.GatewayJsonResult) and removes the updates file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Device
{
    public static class Updates
    {
        /// <summary>Command handlers by key (e.g. "Meter_Reset"), given the unit's root folder and the key's value.</summary>
        public static readonly Dictionary<string, Action<string, JsonNode>> Commands = new();

        public static void Start(string root)
        {
            string updates = Path.Combine(root, "tmp/dorsaro/updates/system_config_updates.json");
            new Thread(() =>
            {
                while (true)
                {
                    // Waits until the upload has been quiet for half a second, so a file still being written is not read.
                    if (File.Exists(updates) && File.GetLastWriteTimeUtc(updates) < DateTime.UtcNow.AddMilliseconds(-500))
                        Apply(root, updates);
                    Thread.Sleep(200);
                }
            }) { IsBackground = true }.Start();
        }

        private static void Apply(string root, string updates)
        {
            var errors = new List<string>();
            try
            {
                string text = File.ReadAllText(updates);
                var update = JsonNode.Parse(text).AsObject();
                if (update.ContainsKey("UnitSerial"))
                {
                    // The unit takes a password saved in the configuration, as its console does, and keeps the
                    // configuration without the one-time request.
                    if (update["ChangePassword"]?.GetValue<bool>() == true)
                        Device.Commands.SetPassword(root, update["Util_Pwd"].GetValue<string>());
                    update["ChangePassword"] = false;
                    update.Remove("Util_Pwd");
                    File.WriteAllText(Path.Combine(root, "mnt/data/status/system_state.json"), update.ToJsonString());
                }
                else
                    foreach (var (key, value) in update)
                    {
                        if (Commands.TryGetValue(key, out var command))
                            command(root, value);
                        else
                            errors.Add($"Unknown setting {key}.");
                    }
            }
            catch (Exception ex) when (ex is JsonException || ex is InvalidOperationException || ex is IOException)
            {
                errors.Add(ex.Message);
            }
            File.Delete(updates);
            var now = DateTimeOffset.UtcNow;
            File.WriteAllText(Path.Combine(root, "mnt/data/status/config_result.json"), JsonSerializer.Serialize(new
            {
                result = errors.Count == 0,
                errors,
                timestamp = now.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                @int = now.ToUnixTimeSeconds(),
                message = errors.Count == 0 ? "Configuration applied." : "The configuration was not applied."
            }));
        }
    }
}
