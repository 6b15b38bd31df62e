/*
 * Builds the PPO form for a quarter and writes it to a file. The business entity supplies the
 * header data, and the date range picks a quarter, which in turn picks three months. Rows from
 * PPOObrazacQuery (one per partner per month) are grouped into one delivery per month, each
 * listing partners by OIB with amounts, and a grand total is added. Any exception is shown in a
 * message box instead of being passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;

namespace Evvaren.Reporting.DocumentData.PPO
{
    public class PPOObrazacCreate
    {
        /// <summary>
        /// Quarter bounds kept as separate day and month numbers, plus the label returned for a
        /// match; GetTromjesecje compares these fields one by one, not as dates.
        /// </summary>
        private class Tromjesecje
        {
            public int DanOd { get; set; }
            public int DanDo { get; set; }
            public int MjesecOd { get; set; }
            public int MjesecDo { get; set; }
            public string OznakaTromjesecja { get; set; }

            public Tromjesecje(int danOd, int danDo, int mjesecOd, int mjesecDo, string oznaka)
            {
                this.DanOd = danOd;
                this.DanDo = danDo;
                this.MjesecOd = mjesecOd;
                this.MjesecDo = mjesecDo;
                this.OznakaTromjesecja = oznaka;
            }
        }

        /// <summary>
        /// One row of the query result, with year and month kept as strings so they can be compared
        /// with MjesecGod.
        /// </summary>
        private class PPOClass
        {
            public string Godina { get; set; }
            public string Mjesec { get; set; }
            public string OIB { get; set; }
            public decimal Iznos { get; set; }

            public PPOClass(string godina, string mjesec, string oib, string iznos) 
            {
                Godina = godina;
                OIB = oib;
                Mjesec = mjesec;
                decimal result;
                result = 0;
                // Parses with the current culture, which is also the culture DataRow.ToString used
                // to build the text; an empty string (a NULL column) or unparsable text leaves
                // Iznos at 0.
                decimal.TryParse(iznos, out result);
                Iznos = result;
            }
        }

        /// <summary>
        /// Year and month key, held as strings to match PPOClass.Godina and PPOClass.Mjesec by
        /// string equality.
        /// </summary>
        private class MjesecGod
        {
            public string Mjesec { get; set; }
            public string Godina { get; set; }

            public MjesecGod(string mjesec, string godina)
            {
                Mjesec = mjesec;
                Godina = godina;
            }
        }

        /// <summary>
        /// List order matters because GetTromjesecje takes the first entry that matches.
        /// </summary>
        private List<Tromjesecje> trom = new List<Tromjesecje>();

        public PPOObrazacCreate()
        {
            trom.Add(new Tromjesecje(1, 31, 1, 3, "1"));
            trom.Add(new Tromjesecje(1, 30, 4, 6, "2"));
            trom.Add(new Tromjesecje(1, 30, 7, 9, "3"));
            trom.Add(new Tromjesecje(1, 31, 10, 12, "4"));
        }

        /// <summary>
        /// Returns the quarter label "1" to "4" whose bounds contain the start and end day and
        /// month, or an empty string when none match or an exception is raised.
        /// </summary>
        private string GetTromjesecje(DateTime odD, DateTime doD)
        {   
            try
            {
                int danOd = odD.Day;
                int mjesecOd = odD.Month;
                int danDo = doD.Day;
                int mjesecDo = doD.Month;


                // The day and month checks are independent. For example, 1 Apr to 30 Jun fails
                // quarter 1 (3 >= 6 is false) and matches quarter 2. A single month such as 1 Jan
                // to 31 Jan also gives "1". 1 Apr to 31 May matches nothing because 31 > 30, and a
                // range crossing quarters, such as Feb to May, matches nothing either.
                Tromjesecje item = trom.Where(x => x.MjesecOd <= mjesecOd && x.MjesecDo >= mjesecDo
                                        && x.DanOd <= danOd && x.DanDo >= danDo)
                                    .FirstOrDefault();

                if (item != null)
                    return item.OznakaTromjesecja;
                else
                    return "";
            }
            catch
            { return ""; }
            
        }


        public void CreateObrazac(string path, DateTime datumOD, DateTime datumDO, string filename,
            string kreatorIme = "", string kreatorPrezime = "", string adresant = "")
        {
            try
            {  
                

                // The header fields are filled from the business entity and the caller's names.
                // Author is first name, a space, then last name, so two empty names give a single
                // space.
                Vizit.ObrazacPPOArgs PPOArgs = new Vizit.ObrazacPPOArgs();
                DataEvvarenMain.PoslovniSubjekt poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

                PPOArgs.Adresa = poslovniSubjekt.Adresa;
                PPOArgs.BrojUlice = poslovniSubjekt.AdresaBroj;
                PPOArgs.Datum = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                PPOArgs.Ulica = poslovniSubjekt.Adresa;
                PPOArgs.Autor = kreatorIme + " " + kreatorPrezime;
                PPOArgs.DatumOd = datumOD.ToString("yyyy-MM-dd"); // od kad 
                PPOArgs.DatumDo = datumDO.ToString("yyyy-MM-dd"); // do kad               
                PPOArgs.Identifikator = Guid.NewGuid().ToString();
                PPOArgs.Naslov = "Prijava prijenosa porezne obveze";
                PPOArgs.Prezime = kreatorPrezime;
                PPOArgs.Ime = kreatorIme;
                PPOArgs.OIB = poslovniSubjekt.OIB;
                PPOArgs.Naziv = poslovniSubjekt.Naziv;
                PPOArgs.Mjesto = poslovniSubjekt.Mjesto.Naziv;
                PPOArgs.Format = "text/xml";
                // This value is replaced further down by GetPoslovniSubjektSifraIspostave.
                PPOArgs.Ispostava = poslovniSubjekt.PoreznoMjesto != null ? poslovniSubjekt.PoreznoMjesto.Sifra : "";
                PPOArgs.Jezik = "hr-HR";
                PPOArgs.Tip = "Elektronički obrazac";
                // This fixed addressee is always replaced below, either by the caller's value or
                // by the user setting.
                PPOArgs.Adresant = "Ministarstvo Financija, Porezna uprava, Zagreb";
                PPOArgs.Uskladjenost = "ObrazacPPO-v1-0";


                // An empty string here means the range matched no quarter.
                PPOArgs.Tromjesecje = GetTromjesecje(datumOD, datumDO);
                // The year comes from the end date, but the month list uses the start year; the
                // query returns rows only when both dates fall in the same year.
                PPOArgs.Godina = datumDO.Year.ToString();

                // Only an exact empty string falls back to the user setting; a null argument goes
                // to the else branch and is stored as null.
                if (adresant == String.Empty)
                {
                    PPOArgs.Adresant = VizitUserData.EvvarenStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
                }
                else
                {
                    PPOArgs.Adresant = adresant;
                }


                PPOArgs.Ispostava = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjektSifraIspostave();

                // punjenje parametara
                DataTable PPOObrazacData = PPOObrazacQuery.ExecuteScalar(datumOD, datumDO);

                List<MjesecGod> mjesecGodina = new List<MjesecGod>();
                List<PPOClass> PPOlist = new List<PPOClass>();
                // Same lookup as above. The label picks three month keys, all stamped with the
                // start date's year.
                string tromjesecje = GetTromjesecje(datumOD, datumDO);

                switch (tromjesecje)
                {
                    case "1":
                        mjesecGodina.Add(new MjesecGod("1", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("2", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("3", datumOD.Year.ToString()));
                        break;
                    case "2":
                        mjesecGodina.Add(new MjesecGod("4", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("5", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("6", datumOD.Year.ToString()));
                        break;

                    case "3":
                        mjesecGodina.Add(new MjesecGod("7", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("8", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("9", datumOD.Year.ToString()));
                        break;

                    case "4":
                        mjesecGodina.Add(new MjesecGod("10", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("11", datumOD.Year.ToString()));
                        mjesecGodina.Add(new MjesecGod("12", datumOD.Year.ToString()));
                        break;

                    // No matching quarter leaves the month list empty, so the form gets no
                    // deliveries and a total of 0.
                    default:

                        break;

                }
                if (PPOObrazacData != null)
                {
                    foreach (DataRow dt in PPOObrazacData.Rows)
                    {   
                        // NULL columns become empty strings, which give an amount of 0 and keys
                        // that match no month.
                        string godina = dt.IsNull("godina") ? "" : dt["godina"].ToString();
                        string mjesec = dt.IsNull("mjesec") ? "" : dt["mjesec"].ToString();
                        string oib = dt.IsNull("OIB") ? "" : dt["OIB"].ToString();
                        string iznos = dt.IsNull("Iznos") ? "" : dt["Iznos"].ToString();

                        // Year and month are trimmed so that SQL integers rendered as "4" compare
                        // equal to the MjesecGod strings.
                        PPOlist.Add(new PPOClass(godina.Trim(), mjesec.Trim(), oib, iznos));
                    }
                }
                decimal iznosUK;
                iznosUK = 0;
                foreach (var M in mjesecGodina)
                {

                    // For example, with the key ("5", "2024") this takes every partner row for May
                    // 2024, in the query's partner-id order.
                    List<PPOClass> forClass = PPOlist.Where(x => x.Godina == M.Godina && x.Mjesec == M.Mjesec).ToList();

                    
                    
                    Vizit.IsporukePPOClass I = new Vizit.IsporukePPOClass("", "", "");
                    I.PodaciList = new List<Vizit.PodaciPPOClass>();

                    // Safe to convert because the switch only produces numeric strings.
                    int year = Convert.ToInt32(M.Godina);


                    int month = Convert.ToInt32(M.Mjesec);
                    I.DatumOd = new DateTime(year, month, 1).ToString("yyyy-MM-dd");
                    // Last day of the month. For example, year 2024 and month 2 give 2024-02-29.
                    I.DatumDo = new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToString("yyyy-MM-dd");
                    decimal ukupnoIznos;
                    ukupnoIznos = 0;
                    // The serial number restarts at 1 in each month's delivery.
                    int jklp = 0;
                    foreach (PPOClass PPO in forClass)
                    {
                        Vizit.PodaciPPOClass Ipodaci = new Vizit.PodaciPPOClass("", "", "");

                        Ipodaci.RedniBroj = (++jklp).ToString();
                        Ipodaci.OIB = PPO.OIB;
                        // Invariant culture writes a dot as the decimal separator, for example
                        // 1234.50, whatever the machine locale.
                        Ipodaci.Iznos = PPO.Iznos.ToString(CultureInfo.InvariantCulture);
                        ukupnoIznos += PPO.Iznos;
                        I.PodaciList.Add(Ipodaci);
                    }
                    // A month with no rows is still added, with an empty list and an amount of
                    // "0".
                    I.Iznos = ukupnoIznos.ToString(CultureInfo.InvariantCulture);
                    iznosUK+=ukupnoIznos;
                    PPOArgs.DodajPPOIsporuku(I);
                }
                

                // Grand total is the sum of the three monthly totals.
                PPOArgs.Ukupno = iznosUK.ToString(CultureInfo.InvariantCulture); ;

                Vizit.ObrazacPPO obrazac = new Vizit.ObrazacPPO(PPOArgs);

                // Writes the form to path and filename. Any failure above ends up in the catch
                // below, and the caller is not told.
                obrazac.CreateObrazacPPO(path, filename);
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show("4588 -" + ex.Message);
            }

        }
    }
}
