using System.Runtime.InteropServices;

namespace HelpManager
{
    /// <summary>
    /// Uključuje/isključuje prečace Windows pristupačnosti (Sticky, Toggle i Filter keys) dok je aplikacija otvorena
    /// </summary>
    public static class WindowsHelperAccessibilityKeys
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SKEY
        {
            public uint cbSize;
            public uint dwFlags;
            public uint iWaitMSec, iDelayMSec, iRepeatMSec, iBounceMSec; // samo FILTERKEYS
        }

        [DllImport("user32.dll", SetLastError = false)]
        private static extern bool SystemParametersInfo(uint action, uint param, ref SKEY vparam, uint init);

        private const uint SPI_GETFILTERKEYS = 0x0032, SPI_GETTOGGLEKEYS = 0x0034, SPI_GETSTICKYKEYS = 0x003A;
        private const uint KEYSON = 0x1, HOTKEYACTIVE = 0x4, CONFIRMHOTKEY = 0x8;

        private static readonly uint[] akcije = { SPI_GETSTICKYKEYS, SPI_GETTOGGLEKEYS, SPI_GETFILTERKEYS };
        private static SKEY[] pocetneVrijednosti;

        public static void AllowAccessibilityShortcutKeys(bool allowKeys)
        {
            if (pocetneVrijednosti == null)
            {
                pocetneVrijednosti = new SKEY[akcije.Length];
                for (int i = 0; i < akcije.Length; i++)
                {
                    pocetneVrijednosti[i].cbSize = akcije[i] == SPI_GETFILTERKEYS ? 24u : 8u;
                    SystemParametersInfo(akcije[i], pocetneVrijednosti[i].cbSize, ref pocetneVrijednosti[i], 0);
                }
            }

            for (int i = 0; i < akcije.Length; i++)
            {
                SKEY key = pocetneVrijednosti[i];
                if (!allowKeys)
                {
                    if ((key.dwFlags & KEYSON) != 0)
                        continue; // korisnik koristi tu opciju, prečac ostaje
                    key.dwFlags &= ~(HOTKEYACTIVE | CONFIRMHOTKEY);
                }
                SystemParametersInfo(akcije[i] + 1, key.cbSize, ref key, 0); // SPI_SET* = SPI_GET* + 1
            }
        }
    }
}
