// Stands in for the maker's manufacturing database API (G5MfgDbApi.dll): the one IG5ConfigUpdate that G5Config's MainForm
// looks for beside the program. The "database" is a folder "MfgDb" beside this dll holding one <serial>.json per unit.
using System.IO;
using MiraVik.Configuration;
using Newtonsoft.Json;

namespace G5MfgDbApi
{
    public class MfgDbConfigUpdate : IG5ConfigUpdate
    {
        /// <summary>The folder that keeps the configurations: "MfgDb" beside this assembly.</summary>
        public static string Folder => Path.Combine(Path.GetDirectoryName(typeof(MfgDbConfigUpdate).Assembly.Location), "MfgDb");

        /// <summary>Returns the configuration JSON kept for the serial number, or null when none is kept.</summary>
        public string GetJsonConfigForSerialNumber(object token, string serialNumber)
        {
            var path = PathFor(serialNumber);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>
        /// Keeps the configuration carried by the token (a JSON string, or an object such as a UnitConfig that is
        /// serialized) for the serial number; returns the path of the file written.
        /// </summary>
        public object SetJsonConfigForSerialNumber(object token, string serialNumber)
        {
            Directory.CreateDirectory(Folder);
            var path = PathFor(serialNumber);
            File.WriteAllText(path, token as string ?? JsonConvert.SerializeObject(token, Formatting.Indented));
            return path;
        }

        private static string PathFor(string serialNumber) => Path.Combine(Folder, serialNumber + ".json");
    }
}
