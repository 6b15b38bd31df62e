/*
 * Builds the ZP form (deliveries to other EU member states) for a date range and writes it to a
 * file. Header data comes from the business entity and the caller, and each row from
 * ZPObrazacQuery becomes one numbered delivery with four amounts. Running sums of those four
 * amounts become the form totals. Any exception is shown in a message box instead of being
 * rethrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;

namespace Evvaren.Reporting.DocumentData.ZPObrazac
{
    public class ZPObrazacCreate
    {
        public ZPObrazacCreate()
        {

        }

        public void CreateObrazac(string path, DateTime datumOD, DateTime datumDO, string filename, 
            string kreatorIme = "", string kreatorPrezime = "", string adresant = "", string telefon= "",
            string email="")
        {
            try
            {
                Vizit.ObrazacZPArgs ZPArgs = new Vizit.ObrazacZPArgs();
                DataEvvarenMain.PoslovniSubjekt poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

                // The header is assembled the same way as the PPO form, with phone and email
                // added.
                ZPArgs.Adresa = poslovniSubjekt.Adresa;
                ZPArgs.BrojUlice = poslovniSubjekt.AdresaBroj;
                ZPArgs.Datum = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                ZPArgs.Ulica = poslovniSubjekt.Adresa;
                ZPArgs.Autor = kreatorIme + " " + kreatorPrezime;
                ZPArgs.DatumOd = datumOD.ToString("yyyy-MM-dd"); // od kad 
                ZPArgs.DatumDo = datumDO.ToString("yyyy-MM-dd"); // do kad  
                ZPArgs.Identifikator = Guid.NewGuid().ToString();
                ZPArgs.Naslov = "Zbirna prijava za isporuke dobara i usluga u druge države članice Europske unije";
                ZPArgs.Prezime = kreatorPrezime;
                ZPArgs.Ime = kreatorIme;
                ZPArgs.OIB = poslovniSubjekt.OIB;
                ZPArgs.Naziv = poslovniSubjekt.Naziv;
                ZPArgs.Mjesto = poslovniSubjekt.Mjesto.Naziv;
                ZPArgs.Format = "text/xml";
                // This value is replaced further down by GetPoslovniSubjektSifraIspostave.
                ZPArgs.Ispostava = poslovniSubjekt.PoreznoMjesto != null ? poslovniSubjekt.PoreznoMjesto.Sifra : "";
                ZPArgs.Jezik = "hr-HR";
                ZPArgs.Tip = "Elektronički obrazac";
                // This fixed addressee is always replaced below, either by the caller's value or
                // by the user setting.
                ZPArgs.Adresant = "Ministarstvo Financija, Porezna uprava, Zagreb";
                ZPArgs.Uskladjenost = "ObrazacZP-v1-0";

                ZPArgs.Telefon = telefon;
                ZPArgs.Email = email;

                // Only an exact empty string uses the user setting; a null argument is stored as
                // null.
                if (adresant == String.Empty)
                {
                    ZPArgs.Adresant = VizitUserData.EvvarenStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
                }
                else
                {
                    ZPArgs.Adresant = adresant;
                }
                

                ZPArgs.Ispostava = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjektSifraIspostave();

                // punjenje parametara
                DataTable ZPObrazacData = ZPObrazacQuery.ExecuteScalar(datumOD, datumDO);
                // The delivery number runs across all rows, starting at 1, in the order the query
                // returns them.
                int j = 0;
                decimal result1ukupno;
                decimal result2ukupno;
                decimal result3ukupno;
                decimal result4ukupno;
                // The totals start at 0, so an empty or null table still produces totals of "0".
                result1ukupno = 0;
                result2ukupno = 0;
                result3ukupno = 0;
                result4ukupno = 0;
                if (ZPObrazacData != null) {
                    foreach (DataRow dt in ZPObrazacData.Rows)
                    {
                        Vizit.IsporukeZPClass I = new Vizit.IsporukeZPClass("", "", "", "", "", "", "");

                        // NULL columns become empty strings. For the amount columns, TryParse then
                        // fails and leaves 0.
                        string KodDrzave = dt.IsNull("KodDrzave") ? "" : dt["KodDrzave"].ToString();
                        string pdvid = dt.IsNull("PDVID") ? "" : dt["PDVID"].ToString();
                        string i1 = dt.IsNull("I1") ? "" : dt["I1"].ToString();
                        string i2 = dt.IsNull("I2") ? "" : dt["I2"].ToString();
                        string i3 = dt.IsNull("I3") ? "" : dt["I3"].ToString();
                        string i4 = dt.IsNull("I4") ? "" : dt["I4"].ToString();

                        decimal result1;
                        decimal result2;
                        decimal result3;
                        decimal result4;
                        result1 = 0;
                        result2 = 0;
                        result3 = 0;
                        result4 = 0;

                        // Parsing uses the current culture, matching how DataRow.ToString rendered
                        // the decimal; any failure leaves the value at 0.
                        decimal.TryParse(i1, out result1);
                        decimal.TryParse(i2, out result2);
                        decimal.TryParse(i3, out result3);
                        decimal.TryParse(i4, out result4);

                        // Totals add the parsed values, so each total equals the sum of the
                        // per-row amounts written below.
                        result1ukupno += result1;
                        result2ukupno += result2;
                        result3ukupno += result3;
                        result4ukupno += result4;

                        I.RedBr = (++j).ToString();
                        I.KodDrzave = KodDrzave;
                        I.PDVID = pdvid;

                        // Invariant culture writes a dot as the decimal separator, for example
                        // 1500.75.
                        I.I1 = result1.ToString(CultureInfo.InvariantCulture);
                        I.I2 = result2.ToString(CultureInfo.InvariantCulture);
                        I.I3 = result3.ToString(CultureInfo.InvariantCulture);
                        I.I4 = result4.ToString(CultureInfo.InvariantCulture);
                        ZPArgs.DodajIsporuku(I);
                    } }

                ZPArgs.I1 = result1ukupno.ToString(CultureInfo.InvariantCulture);
                ZPArgs.I2 = result2ukupno.ToString(CultureInfo.InvariantCulture);
                ZPArgs.I3 = result3ukupno.ToString(CultureInfo.InvariantCulture);
                ZPArgs.I4 = result4ukupno.ToString(CultureInfo.InvariantCulture);
                

                Vizit.ObrazacZP obrazac = new Vizit.ObrazacZP(ZPArgs);

                // Writes the form to path and filename. Failures anywhere above are caught below
                // and only shown to the user.
                obrazac.CreateObrazacZP(path, filename);
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show("4588 -" + ex.Message);
            }
            
        }
    }
}
