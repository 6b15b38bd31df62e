/*
 * Exposes two logo images embedded in the assembly; each property read creates a new Bitmap from
 * the manifest resource named by the file name, with nothing cached.
 */
using System.Drawing;

namespace NXFirstRunWizard.Properties
{
    /// <summary>Slike stranica čarobnjaka (ugrađene datoteke Properties/*.png; .resx prvog izdanja nema).</summary>
    internal static class Resources
    {
        internal static Bitmap vizitLogoTekst
        {
            get { return Ucitaj("vizitLogoTekst.png"); }
        }

        internal static Bitmap zalnotecLogoTekst
        {
            get { return Ucitaj("zalnotecLogoTekst.png"); }
        }

        private static Bitmap Ucitaj(string ime)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream(ime));
        }
    }
}
