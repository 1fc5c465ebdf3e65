using System.Drawing;
using System.Globalization;
using System.Resources;

namespace G5Config.Properties
{
    /// <summary>
    ///   A strongly-typed resource class over Resources.resx (this file's name makes the build embed it as
    ///   G5Config.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("G5Config.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   48x48 image shown beside an OK message in the status bar.
        /// </summary>
        internal static Bitmap OK_48x48 => (Bitmap)ResourceManager.GetObject("OK_48x48", Culture);

        /// <summary>
        ///   48x48 image shown beside an error message in the status bar.
        /// </summary>
        internal static Bitmap Error_48x48 => (Bitmap)ResourceManager.GetObject("Error_48x48", Culture);
    }
}
