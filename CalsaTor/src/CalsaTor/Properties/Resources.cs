/*
 * Loads the fit list dialog's images from PNG streams embedded in the assembly, building a new
 * Bitmap from "CalsaTor.Properties.<name>.png" on every property access.
 */
using System.Drawing;

namespace CalsaTor.Properties
{
    /// <summary>
    /// Bilder des Dialogs Passungsliste, als PNG in die Assembly eingebettet.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Blatt
        {
            get { return Bild("Blatt"); }
        }

        internal static Bitmap oben_nach_unten
        {
            get { return Bild("oben_nach_unten"); }
        }

        internal static Bitmap unten_nach_oben
        {
            get { return Bild("unten_nach_oben"); }
        }

        private static Bitmap Bild(string name)
        {
            // With a wrong name, GetManifestResourceStream returns null and the Bitmap constructor
            // throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CalsaTor.Properties." + name + ".png"));
        }
    }
}
