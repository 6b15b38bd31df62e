// Stand-in for the HNB exchange-rate API (https://api.hnb.hr), as NXDeviznoPoslovanje (026) calls it:
// GET /tecajn/v1?datum-primjene=yyyy-MM-dd (HRK lists, up to 2022) and /tecajn-eur/v3?datum-primjene=yyyy-MM-dd
// (EUR lists, from 2023). It serves the rate lists held in Podaci/*.csv (the stand-in's own sample figures,
// not HNB's published rates): for the date, the latest list on or before it within that API's period, shaped as
// HNB sends them (v1 with HNB's Croatian keys, v3 with snake_case keys, date "datum_primjene"; dates as yyyy-MM-dd);
// [] when there is none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace HnbStandIn
{
    public class HnbPosluzitelj : IDisposable
    {
        private class Tecaj
        {
            public string Sifra, Valuta, Drzava, DrzavaIso, Kupovni, Srednji, Prodajni;
            public int Jedinica;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly SortedDictionary<DateTime, KeyValuePair<string, List<Tecaj>>> liste = new SortedDictionary<DateTime, KeyValuePair<string, List<Tecaj>>>();

        public string Adresa { get; private set; }

        public HnbPosluzitelj(int port)
        {
            Adresa = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Adresa + "/");
            var asm = typeof(HnbPosluzitelj).Assembly;
            foreach (string ime in asm.GetManifestResourceNames().Where(x => x.EndsWith(".csv")))
            {
                using (var reader = new StreamReader(asm.GetManifestResourceStream(ime), Encoding.UTF8))
                {
                    string broj = reader.ReadLine().Split(';')[1];
                    var tecajevi = new List<Tecaj>();
                    string red;
                    while ((red = reader.ReadLine()) != null)
                    {
                        if (red.Trim() == "")
                            continue;
                        string[] s = red.Split(';');
                        tecajevi.Add(new Tecaj { Sifra = s[0], Valuta = s[1], Drzava = s[2], DrzavaIso = s[3], Jedinica = int.Parse(s[4]), Kupovni = s[5], Srednji = s[6], Prodajni = s[7] });
                    }
                    liste.Add(DateTime.ParseExact(ime.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture), new KeyValuePair<string, List<Tecaj>>(broj, tecajevi));
                }
            }
        }

        public void Pokreni()
        {
            listener.Start();
            nit = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; } // zaustavljen
                    try
                    {
                        Obradi(ctx);
                    }
                    catch (Exception)
                    {
                        // klijent je prekinuo vezu
                    }
                }
            });
            nit.IsBackground = true;
            nit.Start();
        }

        private Thread nit;

        /// <summary>Zaustavlja slušanje i čeka da nit poslužitelja završi.</summary>
        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
            if (nit != null)
                nit.Join(TimeSpan.FromSeconds(30));
        }

        private void Obradi(HttpListenerContext ctx)
        {
            string put = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            bool v3 = put == "/tecajn-eur/v3";
            int status = 200;
            string odgovor;
            DateTime datum;
            string d = ctx.Request.QueryString["datum-primjene"];
            if (!v3 && put != "/tecajn/v1")
            {
                status = 404;
                odgovor = "{\"message\":\"Nepoznata putanja\"}";
            }
            else if (d != null && !DateTime.TryParseExact(d.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
            {
                status = 400;
                odgovor = "{\"message\":\"Neispravan datum-primjene\"}";
            }
            else
            {
                datum = d == null ? DateTime.Today : DateTime.ParseExact(d.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                var lista = (datum.Year >= 2023) == v3 ? liste.Where(x => x.Key <= datum && (x.Key.Year >= 2023) == v3).Select(x => x.Value).LastOrDefault() : default(KeyValuePair<string, List<Tecaj>>);
                odgovor = "[" + string.Join(",", (lista.Value ?? new List<Tecaj>()).Select(t => v3 ? StavkaV3(lista.Key, datum, t) : StavkaV1(lista.Key, datum, t))) + "]";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(odgovor);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static string StavkaV1(string broj, DateTime datum, Tecaj t)
        {
            return "{\"Broj tečajnice\":\"" + broj + "\",\"Datum primjene\":\"" + datum.ToString("yyyy-MM-dd") + "\",\"Država\":\"" + t.Drzava + "\",\"Šifra valute\":\"" + t.Sifra + "\",\"Valuta\":\"" + t.Valuta + "\",\"Jedinica\":" + t.Jedinica
                + ",\"Kupovni za devize\":\"" + t.Kupovni + "\",\"Srednji za devize\":\"" + t.Srednji + "\",\"Prodajni za devize\":\"" + t.Prodajni + "\"}";
        }

        private static string StavkaV3(string broj, DateTime datum, Tecaj t)
        {
            return "{\"broj_tecajnice\":\"" + broj + "\",\"datum_primjene\":\"" + datum.ToString("yyyy-MM-dd") + "\",\"drzava\":\"" + t.Drzava + "\",\"drzava_iso\":\"" + t.DrzavaIso + "\",\"sifra_valute\":\"" + t.Sifra + "\",\"valuta\":\"" + t.Valuta
                + "\",\"kupovni_tecaj\":\"" + t.Kupovni + "\",\"srednji_tecaj\":\"" + t.Srednji + "\",\"prodajni_tecaj\":\"" + t.Prodajni + "\"}";
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8088;
            var posluzitelj = new HnbPosluzitelj(port);
            posluzitelj.Pokreni();
            Console.WriteLine("HNB stand-in sluša na " + posluzitelj.Adresa + " (Ctrl+C za kraj)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
