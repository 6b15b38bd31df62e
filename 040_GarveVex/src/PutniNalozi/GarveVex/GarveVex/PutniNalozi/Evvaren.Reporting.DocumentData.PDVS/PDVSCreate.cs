/*
 * Builds the arguments for the PDV-S form, which reports goods and services bought from other EU
 * member states, and passes them to ObrazacPDVS to produce the output under the given path and
 * file name. CreateObrazac fills the header from the company record returned by
 * DSPoslovniSubjekti, from its own parameters and from fixed texts. It then fetches per-partner
 * totals for the period from PDVSObrazacQuery and adds each row to the form as a numbered line.
 * The sums of all rows become the form's totals.
 */
using Evvaren.Reporting.DocumentData.PDVS;
using System;
using System.Data;
using System.Globalization;

namespace Evvaren.Reporting.DocumentData.PDVS
{
    public class PDVSCreate
    {
        public PDVSCreate()
        { }

        public void CreateObrazac(string path, DateTime datumOD, DateTime datumDO, string filename, 
            string kreatorIme = "", string kreatorPrezime = "", string adresant = "",
              string telefon = "", string fax = "", string email = "") 
        {
            try
            {
               

                ObrazacPDVSArgs arg = new ObrazacPDVSArgs();
                var firma = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

                arg.Adresa = firma.Adresa;
                arg.BrojUlice = firma.AdresaBroj;

                arg.Datum = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

                arg.Ulica = firma.Adresa;
                arg.Autor = kreatorIme + " " + kreatorPrezime;
                arg.DatumOd = datumOD.ToString("yyyy-MM-dd");
                arg.DatumDo = datumDO.ToString("yyyy-MM-dd");
                arg.Identifikator = Guid.NewGuid().ToString();
                arg.Naslov = "Prijava za stjecanje dobara i primljene usluge iz drugih država članica Europske unije";
                arg.Prezime = kreatorPrezime;
                arg.Ime = kreatorIme;
                arg.OIB = firma.OIB;  
                arg.Naziv = firma.Naziv;
                arg.Mjesto = firma.Mjesto.Naziv;
                arg.Telefon = telefon;
                arg.Fax = fax;
                arg.Format = "text/xml";
                arg.Ispostava = (firma.PoreznoMjesto != null
                    ? firma.PoreznoMjesto.Sifra
                      : "");
                arg.Jezik = "hr-HR";
                arg.Tip = "Elektronički obrazac";
                arg.Adresant = "Ministarstvo Financija, Porezna uprava, Zagreb";
                arg.Uskladjenost = "ObrazacPDVS-v1-0";
                arg.Email = email;

              
                // Only an exactly empty string falls back to the PDV form addressee from the user
                // settings; a null argument is not equal to string.Empty, so it goes to the else
                // branch.
                if (adresant == string.Empty)
                {
                    arg.Adresant = VizitUserData.EvvarenStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
                }
                else
                {
                    arg.Adresant = adresant;
                }

                arg.Ispostava = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjektSifraIspostave();
                
                DataTable tbl = PDVSObrazacQuery.ExecuteScalar(datumOD, datumDO);
                decimal i1, i2;
                i1 = 0;
                i2 = 0;
                int redBr = 0;
                if (tbl != null)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        IsporukeClass isporuka = new IsporukeClass("", "", "", "", "");
                        // A NULL column becomes an empty string, so TryParse below fails and
                        // leaves 0. For example, a partner with no services amount contributes 0
                        // to I2 and still gets a line.
                        string drzava = row.IsNull("KodDrzave") ? "" : row["KodDrzave"].ToString();
                        string pdvid = row.IsNull("PDVID") ? "" : row["PDVID"].ToString();
                        var i1_temp = row.IsNull("I1") ? "" : row["I1"].ToString();
                        var i2_temp = row.IsNull("I2") ? "" : row["I2"].ToString();

                        decimal i1Dec = 0;
                        decimal i2Dec = 0;

                        decimal.TryParse(i1_temp, out i1Dec);
                        decimal.TryParse(i2_temp, out i2Dec);
                        
                        // Invariant culture writes a dot as the decimal separator whatever the
                        // user's locale, so 1234.50 is written as "1234.50", never "1234,50".
                        isporuka.I1 = i1Dec.ToString(CultureInfo.InvariantCulture);
                        isporuka.I2 = i2Dec.ToString(CultureInfo.InvariantCulture);

                        // These running totals include every row, so the form's I1 and I2 equal
                        // the sums of the line amounts already formatted above.
                        i1 = i1 + i1Dec;
                        i2 = i2 + i2Dec;

                        isporuka.KodDrzave = drzava;
                        isporuka.PDVID = pdvid;
                        // The pre-increment numbers the lines from 1, so the first row gets "1",
                        // the second "2", and so on.
                        isporuka.RedBr = (++redBr).ToString();
                        arg.DodajIsporuku(isporuka);
                    }

                    
                }


                // If the query returns no rows, both totals stay 0 and the form is still created
                // with no lines.
                arg.I1 = i1.ToString(CultureInfo.InvariantCulture);
                arg.I2 = i2.ToString(CultureInfo.InvariantCulture);

                ObrazacPDVS report = new ObrazacPDVS(arg);
                report.CreateObrazacPDVS(path, filename);
            }
            catch(Exception ex)
            {
                // Any failure, including a database error passed up by PDVSObrazacQuery, ends up
                // here as a message prefixed with "4588 -". Nothing is rethrown, so the caller
                // cannot tell that no form was produced.
                NXControlLibrary.UserControls.NXMsgBox.Show("4588 -" + ex.Message);
            }
        }




        /// <summary>
        /// Holds a year, month, OIB and amount. The amount string is parsed with TryParse, so
        /// unparsable text gives an amount of 0.
        /// </summary>
        class PPOClass
        {
            public string Godina { get; set; }
            public string Mjesec { get; set; }
            public string OIB { get; set; }
            public decimal Iznos { get; set; }
            public PPOClass(string godina, string mjesec, string oib, string iznos)
            {
                this.Godina = godina;
                this.OIB = oib;
                this.Mjesec = mjesec;
                decimal iznosDec = 0;
                decimal.TryParse(iznos, out iznosDec);
                this.Iznos = iznosDec;
            }
        }
    }
}
