using System.Drawing;

namespace G5Config.Utility
{
    /// <summary>
    /// A text colour and the background it is shown on.
    /// </summary>
    public class ColorSet
    {
        public Color ForeGround { get; set; }
        public Color BackGround { get; set; }
    }
}
