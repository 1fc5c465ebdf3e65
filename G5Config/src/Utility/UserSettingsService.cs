namespace G5Config.Utility
{
    /// <summary>
    /// The user's preferences for this run of the program.
    /// </summary>
    public static class UserSettingsService
    {
        public static UserSettings Settings { get; } = new UserSettings();
    }

    public class UserSettings
    {
        /// <summary>
        /// When true, sending the configuration to the unit shows no messages and skips reading back its result.
        /// </summary>
        public bool F5NoMessages { get; set; }
    }
}
