/*
 * Supplies twelve preset four-color schemes for a left and right pair of display areas, each
 * scheme giving a background and a text color per side. The presets exist both as individual
 * static fields and, in order, in the CtPairColorSets array, which holds references to those same
 * objects. Callers can therefore pick a scheme by name or by index.
 */
using System.Drawing;

namespace G5Config.Utility
{
    /// <summary>
    /// Left and Right are background colors, and LeftForeColor and RightForeColor are the text
    /// colors meant to be drawn over them.
    /// </summary>
    public class CtPairColorSet
    {
        public Color Left { get; set; }
        public Color LeftForeColor { get; set; }
        public Color Right { get; set; }
        public Color RightForeColor { get; set; }
    }

    public class G5CtPairColors
    {
        /// <summary>
        /// Ct1 to Ct7 share a black left side with white text and vary only the right side, while
        /// Ct8 to Ct12 use a red left side with black text. Text on the right is black over light
        /// backgrounds (Red, White, Yellow, Orange) and white over dark ones (Green, Blue, Brown).
        /// </summary>
        public static readonly CtPairColorSet Ct1 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Red, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct2 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.White, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct3 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Green, RightForeColor = System.Drawing.Color.White };
        public static readonly CtPairColorSet Ct4 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Blue, RightForeColor = System.Drawing.Color.White };
        public static readonly CtPairColorSet Ct5 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Yellow, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct6 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Brown, RightForeColor = System.Drawing.Color.White };
        public static readonly CtPairColorSet Ct7 = new CtPairColorSet { Left = System.Drawing.Color.Black, LeftForeColor = System.Drawing.Color.White, Right = System.Drawing.Color.Orange, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct8 = new CtPairColorSet { Left = System.Drawing.Color.Red, LeftForeColor = System.Drawing.Color.Black, Right = System.Drawing.Color.White, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct9 = new CtPairColorSet { Left = System.Drawing.Color.Red, LeftForeColor = System.Drawing.Color.Black, Right = System.Drawing.Color.Green, RightForeColor = System.Drawing.Color.White };
        public static readonly CtPairColorSet Ct10 = new CtPairColorSet { Left = System.Drawing.Color.Red, LeftForeColor = System.Drawing.Color.Black, Right = System.Drawing.Color.Blue, RightForeColor = System.Drawing.Color.White };
        public static readonly CtPairColorSet Ct11 = new CtPairColorSet { Left = System.Drawing.Color.Red, LeftForeColor = System.Drawing.Color.Black, Right = System.Drawing.Color.Yellow, RightForeColor = System.Drawing.Color.Black };
        public static readonly CtPairColorSet Ct12 = new CtPairColorSet { Left = System.Drawing.Color.Red, LeftForeColor = System.Drawing.Color.Black, Right = System.Drawing.Color.Brown, RightForeColor = System.Drawing.Color.White };

        /// <summary>
        /// Ct n sits at index n - 1, so Ct8 is at index 7. The properties have public setters and
        /// the array shares the field instances, so changing a color through one path changes it
        /// for the other too.
        /// </summary>
        public static CtPairColorSet[] CtPairColorSets = new[]{
            Ct1,
            Ct2,
            Ct3,
            Ct4,
            Ct5,
            Ct6,
            Ct7,
            Ct8,
            Ct9,
            Ct10,
            Ct11,
            Ct12
        };
    }
}
