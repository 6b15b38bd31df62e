using System.Drawing;

namespace DataEvvarenReports.Properties
{
    /// <summary>
    /// Resursi biblioteke (Resources.resx nije u repozitoriju): ikone da/ne i slika dijaloga sinkronizacije
    /// crtaju se ovdje; predložak BankeSWIFT.repx nije sačuvan pa je prazan (offline zagrijavanje tada ne otvara ništa).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Krug(Color boja, int velicina)
        {
            Bitmap b = new Bitmap(velicina, velicina);
            using (Graphics g = Graphics.FromImage(b))
            using (Brush br = new SolidBrush(boja))
                g.FillEllipse(br, 1, 1, velicina - 2, velicina - 2);
            return b;
        }

        internal static Bitmap yes2 => Krug(Color.ForestGreen, 16);
        internal static Bitmap no2 => Krug(Color.Firebrick, 16);
        internal static Bitmap reportes => Krug(Color.SteelBlue, 64);
        internal static string BankeSWIFT_repx => "";
    }
}
