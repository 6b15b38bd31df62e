/*
 * Parses the bank statement file named by the argument and prints the bank label. For each account
 * group it then prints the leading record, every item, and the debit and credit totals from the
 * closing record, followed by the overall item count.
 */
using System;
using System.Globalization;

namespace Examples
{
    /// <summary>izvadak DATOTEKA: čita datoteku bankovnog izvatka (FINA 1000 ili stari 250 znakova) i ispisuje grupe i stavke.</summary>
    public static class Izvadak
    {
        public static void Run(string[] args)
        {
            // Without a file argument, it prints usage and returns.
            if (args.Length == 0)
            {
                Console.WriteLine("Upotreba: izvadak <datoteka>");
                return;
            }
            try
            {
                // Parsing happens in the constructor, so a malformed file throws here and is
                // reported by the catch below.
                var izvadak = new DataServiceFinancijsko.Izvadak(args[0]);
                CultureInfo hr = CultureInfo.GetCultureInfo("hr-HR");
                Console.WriteLine("Banka: " + izvadak.Labela.IZ900NAZBAN + " (" + izvadak.Labela.IZ900DATUM.ToString("dd.MM.yyyy") + ")");
                foreach (var grupa in izvadak.GrupeSlogova)
                {
                    Console.WriteLine("Račun " + grupa.VodeciSlog.IZ903RACUN + " " + grupa.VodeciSlog.IZ903VLRN + ", izvadak br. " + grupa.VodeciSlog.IZ903RBIZV
                        + " od " + grupa.VodeciSlog.IZ903DATUM.ToString("dd.MM.yyyy") + ", " + grupa.VodeciSlog.IZ903NAZKLI);
                    foreach (var s in grupa)
                        Console.WriteLine("  " + (s.IsUKorist ? "u korist " : "na teret ") + s.IZ905IZNOS.ToString("N2", hr).PadLeft(12) + "  "
                            + s.IZ905NAZPRPL + " " + s.BrojRacunaAsIBAN + " " + s.ModelPrim + " " + s.PozivPrim + " " + s.IZ905OPISPL);
                    Console.WriteLine("  ukupno duguje " + grupa.ZakljucniSlog.IZ907KDUGU.ToString("N2", hr) + ", potražuje " + grupa.ZakljucniSlog.IZ907KPOTR.ToString("N2", hr));
                }
                Console.WriteLine("Stavki: " + izvadak.BrojStavki);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Izvadak nije ispravan: " + ex.Message);
            }
        }
    }
}
