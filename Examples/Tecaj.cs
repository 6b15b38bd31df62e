/*
 * Reads a currency code, a date and an optional server address from the arguments, then points
 * HNBAPIRoutes.Server at either that address or a local HnbPosluzitelj it starts. It asks
 * RefreshTecajnaLista.GetHnbListOnDate for the day's list and prints the buying, middle and
 * selling rates of the matching currency. The finally block disposes the local server in all three
 * cases: when a rate is printed, when nothing is found, and when the lookup throws.
 */
using System;
using System.Linq;
using HnbStandIn;
using NXDeviznoPoslovanje;

namespace Examples
{
    /// <summary>tecaj [VALUTA] [yyyy-MM-dd] [HNB adresa]: HNB tečaj valute na dan, kako ga NXDeviznoPoslovanje preuzima
    /// (v1 do 2022., v3 od 2023.). Bez adrese pokreće HNB stand-in (stubs/Hnb) na 127.0.0.1:18765.</summary>
    public static class Tecaj
    {
        public static void Run(string[] args)
        {
            string valuta = args.Length > 0 ? args[0].ToUpperInvariant() : "USD";
            // DateTime.Parse uses the current culture, and text it cannot read throws here, before
            // the try and before any local server exists.
            DateTime datum = args.Length > 1 ? DateTime.Parse(args[1]) : new DateTime(2022, 12, 31);
            HnbPosluzitelj posluzitelj = null;
            if (args.Length > 2)
                HNBAPIRoutes.Server = args[2];
            else
            {
                posluzitelj = new HnbPosluzitelj(18765);
                posluzitelj.Pokreni();
                HNBAPIRoutes.Server = posluzitelj.Adresa;
            }
            try
            {
                var lista = RefreshTecajnaLista.GetHnbListOnDate(datum);
                // A null list leaves tecaj null through the ?. operator, and that case takes the
                // not-found branch. The code is matched exactly, and it is already upper-cased.
                var tecaj = lista?.FirstOrDefault(x => x.valuta == valuta);
                if (tecaj == null)
                {
                    Console.WriteLine("Nema HNB tečaja za " + valuta + " na " + datum.ToString("dd.MM.yyyy") + " (" + HNBAPIRoutes.GetTecajbyDatum(datum.ToString("yyyy-MM-dd")) + ")");
                    return;
                }
                // For Datum.Year above 2022 the rate reads as units of the currency per 1 EUR. Up
                // to 2022 it reads as HRK per tecaj.jedinica units, so a jedinica of 100 gives
                // "HRK za 100 ...".
                string domaca = datum.Year > 2022 ? valuta + " za 1 EUR" : "HRK za " + tecaj.jedinica + " " + valuta;
                Console.WriteLine("HNB tečajnica br. " + tecaj.broj_tecajnice + " na " + tecaj.DatumUtvrde?.ToString("dd.MM.yyyy") + ", " + valuta + " (" + tecaj.drzava + "): kupovni " + tecaj.kupovni_tecaj
                    + ", srednji " + tecaj.srednji_tecaj + ", prodajni " + tecaj.prodajni_tecaj + " " + domaca);
            }
            finally
            {
                posluzitelj?.Dispose();
            }
        }
    }
}
