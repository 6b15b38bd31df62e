/*
 * Downloads exchange rate lists over HTTP along two paths and turns them into objects.
 * GetContentFromLink reads a fixed-width text list from any URL and parses it row by row into
 * TecRazlikaParseClass. GetHnbListOnDate downloads JSON for one date through NXWebClient, renames
 * its Croatian keys and deserializes it into HNBJsonFormat. The static RefreshTecajnaLista wrapper
 * creates a new RefreshTecLista for each call. Both paths return null on any failure instead of
 * throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace NXDeviznoPoslovanje
{
    /// <summary>
    /// WebClient calls GetWebRequest for every download. The override sets the request's Timeout in
    /// milliseconds to this client's value, which is 3000 unless changed.
    /// </summary>
    public class NXWebClient:WebClient
    {
        int _timeout = 3000;
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var r = base.GetWebRequest(address);

            r.Timeout = this.Timeout;

            return r;
        }
    }
    /// <summary>
    /// Statička klasa koja služi za parsiranje i dobivanje tecajne liste u slučaju nemogućeg dobivanja iz mrežne usluge
    /// </summary>
    static class RefreshTecajnaLista
    {
        /// <summary>
        /// Dobiva tečajnu listu sa nekog url-a i puni class koji nju modelira spremanje se vrši u odvojenoj metodi
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        internal static List<TecRazlikaParseClass> GetContentFromLink(string link)
        {
            // RefreshTecLista keeps no fields, so building a new one per call shares no state
            // between calls.
            RefreshTecLista rtl = new RefreshTecLista();
            return rtl.GetContentFromLink(link);
        }
        /// <summary>
        /// Dobićemo tecaj 
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        internal static List<HNBJsonFormat> GetHnbListOnDate(DateTime date)
        {
            RefreshTecLista rtl = new RefreshTecLista();
            return rtl.GetHnbListOnDate(date);
        }
    }
    /// <summary>
    /// Refresh tecajne liste klasa
    /// </summary>
    class RefreshTecLista
    {

        /// <summary>
        /// Vraća JSON od dohvatnog linka
        /// </summary>
        /// <param name="link">URL adresa od koje se dohvaća</param>
        /// <returns></returns>
        public List<TecRazlikaParseClass> GetContentFromLink(string link)
        {
            try
            {
                // This path uses WebRequest directly, so it runs with the platform default
                // timeout, not NXWebClient's 3000 ms.
                WebRequest request = WebRequest.Create(link);
                using (WebResponse response = request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            string result = reader.ReadToEnd();
                            // An error in the request, in reading or in parsing ends in null, as
                            // does a parse failure. Callers therefore cannot tell a network error
                            // from malformed text.
                            var parsedList = ParseResultsToTecRazlikeClassHNB(result);
                            return parsedList;
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        internal List<HNBJsonFormat> GetHnbListOnDate(DateTime date)
        {
            try
            {
                string contents = string.Empty;

                using (NXWebClient web = new NXWebClient())
                {
                    // UTF-8 decoding lets letters such as č, Š and ž in the keys match the literal
                    // strings that ParseHNBExchangeList replaces.
                    web.Encoding = Encoding.UTF8;
                    // The date is passed as a four-digit year, month and day joined by hyphens.
                    contents = web.DownloadString(HNBAPIRoutes.GetTecajbyDatum(date.ToString("yyyy-MM-dd")));
                    
                }

                // The keys are renamed before deserializing into HNBJsonFormat.
                contents = ParseHNBExchangeList(contents);
                var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<HNBJsonFormat>>(contents);

                return list;
            }
            catch(Exception e)
            {
                // Any failure, including a timeout, is written to the console and turned into
                // null.
                System.Console.WriteLine(e.Message);
                return null;
            }
        }


        /// <summary>
        /// This is plain, case-sensitive substring replacement over the whole text, values
        /// included. "Datum primjene" and "datum_primjene" both become "datum", so either spelling
        /// produces the same key.
        /// </summary>
        public static string ParseHNBExchangeList(string json)
        {
            string parsed = string.Empty;
            json = json.Replace("Broj tečajnice", "broj_tecajnice");
            json = json.Replace("Datum primjene", "datum");
            json = json.Replace("datum_primjene", "datum");
            json = json.Replace("Država", "drzava");
            json = json.Replace("Šifra valute", "sifra_valute");
            json = json.Replace("Valuta", "valuta");
            json = json.Replace("Jedinica", "jedinica");
            json = json.Replace("Kupovni za devize", "kupovni_tecaj");
            json = json.Replace("Srednji za devize", "srednji_tecaj");
            json = json.Replace("Prodajni za devize", "prodajni_tecaj");

            return json;
        }
                               
        //dobiverno string listu u vraaćamo u class list 
        private List<TecRazlikaParseClass> ParseResultsToTecRazlikeClassHNB(string result)
        {
            try
            {
                // Rows are split on the running platform's newline. Row 0 is the header and each
                // later row holds one currency.
                string[] rows = result.Split(new string[] { Environment.NewLine },
                               StringSplitOptions.None);

                List<TecRazlikaParseClass> list = new List<TecRazlikaParseClass>();
                string tecajBrojLista = string.Empty;
                string datumUtvrde = string.Empty;
                string vrijemeUtvrde = string.Empty;

                try
                {
                    // The header layout is characters 0–2 for the list number, 3–10 for the date
                    // as eight digits and 11–18 for the time. A shorter header throws here. The
                    // exception is swallowed and leaves the remaining fields empty, and an empty
                    // date gives every row a null DatumUtvrde.
                    var s = rows[0];
                    tecajBrojLista = s.Substring(0, 3);
                    datumUtvrde = s.Substring(3, 8);
                    vrijemeUtvrde = s.Substring(11, 8);
                }
                catch
                {
                    //ignore
                }

                for (int i = 1; i < rows.Count(); i++)
                {
                    // Blank rows, such as the one produced by a trailing newline, are skipped.
                    if (string.IsNullOrWhiteSpace(rows[i]))
                        continue;
                    // Columns are separated by two or more whitespace characters, so a single
                    // space inside a field does not split it. For example, "111AAA001   x   y   z"
                    // gives four columns.
                    var columns = System.Text.RegularExpressions.Regex.Split(rows[i], @"\s{2,}");
                    var tecaj = new TecRazlikaParseClass();
                    tecaj.BrojTecListe = tecajBrojLista;
                    tecaj.SetDatumUtvrdeBystring(datumUtvrde);

                    for (int j = 0; j < columns.Count(); j++)
                    {
                        // The first column must have at least nine characters, split into three
                        // blocks of three. For "111AAA001" that is SifraValute "111", NazivValute
                        // "AAA" and FaktorValute "001". A shorter column throws, and the outer
                        // catch discards the whole list. Columns past index 3 are ignored, and
                        // missing ones leave their properties null.
                        if (j == 0)
                        {
                            tecaj.SifraValute = columns[j].Substring(0, 3);
                            tecaj.NazivValute = columns[j].Substring(3, 3);
                            tecaj.FaktorValute = columns[j].Substring(6, 3);
                        }
                        if (j == 1)
                        {
                            tecaj.KupovniTecaj = columns[j];
                        }
                        if (j == 2)
                        {
                            tecaj.SrednjiTecaj = columns[j];
                        }
                        if (j == 3)
                        {
                            tecaj.ProdajniTecaj = columns[j];
                        }
                    }

                    list.Add(tecaj);
                }
                return list;
            }
            catch
            {

                return null;
            }
        }
    }
    /// <summary>
    /// Klasa tecajne razlike
    /// </summary>
    class TecRazlikaParseClass
    {
        /// <summary>
        /// Šifra valute broj
        /// </summary>
        public string SifraValute { get; set; }
        /// <summary>
        /// Naziv valute
        /// </summary>
        public string NazivValute { get; set; }
        /// <summary>
        /// faktor valute
        /// </summary>
        public string FaktorValute { get; set; }
        /// <summary>
        /// Prodajni tecaj
        /// </summary>
        public string ProdajniTecaj { get; set; }
        /// <summary>
        /// Srednji tecaj
        /// </summary>
        public string SrednjiTecaj { get; set; }
        /// <summary>
        /// Kupovni tecaj
        /// </summary>
        public string KupovniTecaj { get; set; }

        public string BrojTecListe { get; set; }

        public DateTime? DatumUtvrde { get; set; }

        /// <summary>
        /// Konstruktor koji nema nikakvu logiku
        /// </summary>
        public TecRazlikaParseClass()
        {
            this.DatumUtvrde = null;
        }

        public void SetDatumUtvrdeBystring(string datumUtvrde)
        {
            // The string is read as ddMMyyyy from its first eight characters. Non-digits, a string
            // that is too short or an impossible date are caught and give null, as does an empty
            // string.
            if (datumUtvrde != string.Empty)
            {
                try
                {
                    int dan = Convert.ToInt32(datumUtvrde.Substring(0, 2));
                    int mjesec = Convert.ToInt32(datumUtvrde.Substring(2, 2));
                    int godina = Convert.ToInt32(datumUtvrde.Substring(4, 4));

                    DateTime date = new DateTime(godina, mjesec, dan);
                    this.DatumUtvrde = date;
                }
                catch
                {
                    this.DatumUtvrde = null;
                }
            }
            else
            {
                this.DatumUtvrde = null;
            }
        }
        /// <summary>
        /// Konstruktor sa parametrima
        /// </summary>
        /// <param name="sifra"></param>
        /// <param name="naziv"></param>
        /// <param name="faktor"></param>
        /// <param name="prodajniTecaj"></param>
        /// <param name="srednjiTecaj"></param>
        /// <param name="kupovniTecaj"></param>
        public TecRazlikaParseClass(string sifra, string naziv, string faktor, string prodajniTecaj, string srednjiTecaj, string kupovniTecaj,string brojTecListe="",string datumUtvrde="")
        {
            this.SifraValute = sifra;
            this.NazivValute = naziv;
            this.FaktorValute = faktor;
            this.ProdajniTecaj = prodajniTecaj;
            this.KupovniTecaj = kupovniTecaj;
            this.SrednjiTecaj = srednjiTecaj;

            this.BrojTecListe = brojTecListe;
            // TryParse uses the current culture's date formats. An empty datumUtvrde, which is the
            // default, leaves DatumUtvrde null.
            try
            {
                if (datumUtvrde != string.Empty)
                {
                    DateTime _datumUtvrde;
                    DateTime.TryParse(datumUtvrde, out  _datumUtvrde);
                    this.DatumUtvrde = _datumUtvrde;
                }
                else
                {
                    this.DatumUtvrde = null;
                }
            }
            catch
            {
                this.DatumUtvrde = null;
            }
        }
    }
}
