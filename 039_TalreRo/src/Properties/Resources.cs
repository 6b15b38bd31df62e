using System.Drawing;

namespace TalreRo.Properties
{
    /// <summary>Slike stanja prava u PravaKorisnika: yes (dopušteno), no (zabranjeno), none (različito po objektima)</summary>
    internal static class Resources
    {
        private static Bitmap Slika(string naziv)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("TalreRo.Properties." + naziv + ".png"));
        }

        internal static Bitmap yes { get { return Slika("yes"); } }
        internal static Bitmap no { get { return Slika("no"); } }
        internal static Bitmap none { get { return Slika("none"); } }
    }
}
