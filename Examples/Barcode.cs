/*
 * Fills a HUB-3 payment slip, generates its PDF417 barcode as BMP bytes, and prints the byte
 * count. If a first argument is given, the image is also written to that file.
 */
using System;
using System.IO;
using GBarcode;

namespace Examples
{
    /// <summary>barcode [datoteka.bmp]: HUB-3 PDF417 uplatnica; ispisuje veličinu slike i sprema je u datoteku.</summary>
    public static class Barcode
    {
        public static void Run(string[] args)
        {
            var uplatnica = new GBarcode.Barcode
            {
                OznakaValute = "EUR", Iznos = "150", NazivPlatitelja = "Ivo Ivić", AdresaPlatitelja1 = "Ilica 1",
                AdresaPlatitelja2 = "10000 Zagreb", NazivPrimatelja = "Tvrtka d.o.o.", AdresaPrimatelja1 = "Vukovarska 2",
                AdresaPrimatelja2 = "21000 Split", IBANPrimatelja = "HR1210010051863000160", Model = "HR01",
                PozivNaBroj = "123-456", SifraNamjene = "COST", OpisPlacanja = "Račun 1/2024"
            };
            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(uplatnica);
            // A generation error is printed and the example returns, so no file is written.
            if (odg.error.isErrorDetected)
            {
                Console.WriteLine(odg.error.errorMessage);
                return;
            }
            Console.WriteLine("HUB-3 PDF417 (BMP): " + odg.barkod.Length + " bajtova");
            if (args.Length > 0)
            {
                // Overwrites the named file if it already exists.
                File.WriteAllBytes(args[0], odg.barkod);
                Console.WriteLine("Spremljeno u " + args[0]);
            }
        }
    }
}
