using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace G5Config.Utility
{
    /// <summary>
    /// Optional site-specific behaviour, read from CustomBehaviour.json beside the program (e.g.
    /// <c>{ "IsPasswordCheckRequired": false }</c>).
    /// </summary>
    public class CustomBehaviour
    {
        public const string FileName = "CustomBehaviour.json";

        /// <summary>
        /// Whether a unit still using the default password must have it changed before its configuration is loaded.
        /// </summary>
        [JsonProperty]
        public bool IsPasswordCheckRequired { get; private set; } = true;

        /// <summary>
        /// The custom behaviour, or null when the program has none.
        /// </summary>
        public static CustomBehaviour GetCustomBehaviour()
        {
            var path = Path.Combine(Application.StartupPath, FileName);
            return File.Exists(path) ? JsonConvert.DeserializeObject<CustomBehaviour>(File.ReadAllText(path)) : null;
        }
    }
}
