/*
 * Converts QuadConfigMode values to and from display text. StringMode reads and writes Mode
 * through these two conversions.
 */
using UnitDiscovery2.Utility;

namespace G5Config.Configuration
{
    public enum QuadConfigMode
    {
        INVALID = -1,
        Q3P4,
        Q3P3W_2CT,
        Q3P3W_3CT,
        Q2P3W_2CT
    }
    
    public class QuadConfig
    {
        public static string ModeToString(QuadConfigMode mode)
        {
            // Strips the leading Q and turns underscores into hyphens, so Q3P3W_2CT becomes
            // 3P3W-2CT. StringToMode rebuilds the name the opposite way and passes INVALID to
            // Var.Parse as the fallback.
            return mode.ToString().TrimStart('Q').Replace('_', '-');
        }

        public static QuadConfigMode StringToMode(string mode)
        {
            return Var.Parse("Q" + mode.Replace('-', '_'), 
                                         System.Enum.TryParse, 
                                         QuadConfigMode.INVALID);
        }

        public string StringMode
        {
            get { return ModeToString(Mode); }
            set { Mode = StringToMode(value); }
        }
        
        public QuadConfigMode Mode { get; set; }
    }
}
