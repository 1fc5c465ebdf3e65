/*
 * Defines a fixed set of named foreground and background color pairs as static fields, each built
 * once from System.Drawing named colors and shared by every caller. Names read foreground first,
 * then background: WhitePurple is white text on BlueViolet, and PurpleWhite is the reverse.
 */
using System.Drawing;

namespace G5Config.Utility
{
    public class ColorBlindPalette
    {
        /// <summary>
        /// Each entry is a single shared ColorSet instance, so every read of the same field gets
        /// the same object.
        /// </summary>
        public static readonly ColorSet WhiteBlack = new ColorSet { ForeGround = System.Drawing.Color.White, BackGround = System.Drawing.Color.Black };
        public static readonly ColorSet WhitePurple = new ColorSet { ForeGround = System.Drawing.Color.White, BackGround = System.Drawing.Color.BlueViolet };
        public static readonly ColorSet PurpleLightGray = new ColorSet { ForeGround = System.Drawing.Color.BlueViolet, BackGround = System.Drawing.Color.LightGray };
        public static readonly ColorSet BlackKhaki = new ColorSet { ForeGround = System.Drawing.Color.Black, BackGround = System.Drawing.Color.Khaki };
        public static readonly ColorSet WhiteDarkKhaki = new ColorSet { ForeGround = System.Drawing.Color.White, BackGround = System.Drawing.Color.DarkKhaki };
        public static readonly ColorSet WhiteGray = new ColorSet { ForeGround = System.Drawing.Color.White, BackGround = System.Drawing.Color.Gray };
        public static readonly ColorSet KhakiBlack = new ColorSet { ForeGround = System.Drawing.Color.Khaki, BackGround = System.Drawing.Color.Black };
        public static readonly ColorSet PurpleWhite = new ColorSet { ForeGround = System.Drawing.Color.BlueViolet, BackGround = System.Drawing.Color.White };
    }
}
