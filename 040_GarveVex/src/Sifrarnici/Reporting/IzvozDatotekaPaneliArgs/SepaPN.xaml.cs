/*
 * A WPF user control that builds SEPA payment rows for travel orders and shows them in a grid. The
 * constructor fills the company-account combo and preselects an account. It also builds the
 * recipient payment reference from the company OIB, reads the next "SEPA" sequence number for
 * today and sets the date range to the whole previous month. The fetch handler rebuilds
 * listaTransakcija from travel-order headers. For each order it sums advances, per diems, travel
 * costs and local-drive costs, keeps the rows with a positive amount and binds the list to the
 * grid.
 */
using DataServiceVizit;
using DevExpress.XtraReports.UI;
using DataEvvarenMain;
using NXControlLibrary.UserControls;
using BriviTra;
using DataEvvarenReports;
using DataServicePutniNalozi;
using DataServiceMaticni;
using PutniNalozi.Reporting.IzvozDatotekaPaneliArgs;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;


namespace GarveVex.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Interaction logic for SepaPN.xaml
    /// </summary>
    public partial class SepaPN : UserControl
    {
        /// <summary>
        /// Each fetch assigns a new list here instead of clearing the old one, and the grid is then
        /// bound to that new instance.
        /// </summary>
        public List<SepaClass> listaTransakcija = new List<SepaClass>();
        private List<PoslovniSubjektRacun> listaRacuna = new List<PoslovniSubjektRacun>();

        public SepaPN()
        {
            InitializeComponent();

            try
            {
                #region Punjenje racuna
                // Any failure while loading accounts or preselecting one is swallowed, which
                // leaves the combo empty or with nothing selected.
                listaRacuna = DSPoslovniSubjektRacuni.GetAll().ToList(); 
                txtRacuniTvrtke.ItemsSource = listaRacuna;
                txtRacuniTvrtke.DisplayMemberPath = "RacunExp";
                txtRacuniTvrtke.SelectedValuePath = "IBAN";
                #endregion

                // Takes the first account that is both active and primary. If there is none,
                // nothing is selected. The combo shows RacunExp and its value is the IBAN.
                PoslovniSubjektRacun pos = listaRacuna.Where(x => x.Aktivan && x.Osnovni).FirstOrDefault();
                if (pos != null)
                {
                    txtRacuniTvrtke.SelectedValue = pos.IBAN;
                }
            }
            catch { }

            try
            {
                #region Punjenje tvrtke
                // If the company lookup throws, or returns null so that reading OIB fails, the
                // exception is swallowed and the reference text stays unchanged.
                PoslovniSubjekt tvrtka = DSPoslovniSubjekti.GetPoslovniSubjekt();
                // An OIB of 12345678901 gives the reference "40002-12345678901-200".
                txtPozivNaBrojPrimatelja.Text = "40002-" + tvrtka.OIB + "-200";
                #endregion
            }
            catch {
                
            }

            #region Redni broj 
            // This call is outside any try block, so a failure here escapes the constructor.
            txtRedniBrojSepa.ValueAsI32 = DSSystem_DataCounter.GetNextBrojSystem_DataCounterByDatumAndNaziv("SEPA", DateTime.Today);
            #endregion

            #region Odabir datuma
            // Steps back one month, and January wraps to December of the previous year. With today
            // in March, the range becomes 1 February to the last day of February, 28 or 29, taken
            // from DaysInMonth.
            int mj = DateTime.Today.Month;
            int gd = DateTime.Today.Year;
            if (mj == 1)
            { gd -= 1; mj = 12; }
            else
                mj -= 1;

            txtDatumOd.SelectedDate = new DateTime(gd, mj, 1);
            txtDatumDo.SelectedDate = new DateTime(gd, mj, DateTime.DaysInMonth(gd, mj));
            #endregion

            #region Dogadjaji

            // The fetch handler casts this grid to DGPripremaSepa to reach the dgcDatumObracuna
            // column. With any other type the cast gives null and the handler throws.
            dgPlacanjaGrid.CustDataGrid = new DGPripremaSepa();

            #endregion
        }

        private void btnDohvatPodataka_Click(object sender, RoutedEventArgs e)
        {
            #region prikaz podataka
            try
            {
                // The loading overlay is hidden on every exit: the early return, success and the
                // catch.
                NXLoad.Show("Dohvat podataka...Pričekajte molim...", false, false, false);
                listaTransakcija = new List<SepaClass>();

                // Both dates are required even in the mode for unclosed orders, which ignores the
                // range.
                if(!txtDatumOd.SelectedDate.HasValue || !txtDatumDo.SelectedDate.HasValue)
                {
                    NXLoad.Hide();
                    NXMsgBox.Show("Potrebno je odabrati datum od i datum do !", "Odabir!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                List<PutniNaloziZaglavlje> lista = null;
                // Closed mode keeps closed orders whose settlement date falls in the range, both
                // ends included and compared by date only. They are sorted by newest settlement
                // first, then higher Id. Otherwise all unclosed orders are taken by descending Id,
                // whatever the dates.
                if(txtIsplataPutnihNalogaRad.IsChecked.Value)
                {
                    lista = DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavlje(true).Where(x => x.Zatvoren && x.DatumObracuna != null ).Where(x => x.DatumObracuna.Value.Date >= txtDatumOd.SelectedDate.Value.Date && x.DatumObracuna.Value.Date <= txtDatumDo.SelectedDate.Value.Date).OrderByDescending( x => x.DatumObracuna).ThenByDescending(x => x.Id).ToList();
                    (dgPlacanjaGrid.CustDataGrid as DGPripremaSepa).dgcDatumObracuna.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    lista = DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavlje(true).Where(x => !x.Zatvoren).OrderByDescending(x => x.Id).ToList();
                    (dgPlacanjaGrid.CustDataGrid as DGPripremaSepa).dgcDatumObracuna.Visibility = System.Windows.Visibility.Visible;
                }

                foreach (PutniNaloziZaglavlje nalog in lista)
                {
                    
                        SepaClass transaction = new SepaClass();

                    // Each of the first three sums counts only entries whose payment method is not
                    // company-owned and whose PoreznaOznaka is "1" or "2". The catch rethrows, so
                    // any failure aborts the whole fetch and ends in the message box below.
                    decimal? putniNalogUkupanIznosPredujma = 0;
                    try
                    {
                        putniNalogUkupanIznosPredujma =  DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacijeByZaglavljeId(nalog.Id, true).ToList().Where(x => x.PutniNaloziNaciniPlacanja.VlasnistvoTvrtke == false && (x.PutniNaloziNaciniPlacanja.PoreznaOznaka == "1" || x.PutniNaloziNaciniPlacanja.PoreznaOznaka == "2")).Sum(x => x.Iznos);
                    }
                    catch { throw; }

                    decimal? putniNalogUkupanIznosDnevnica = 0;
                    try
                    {
                        // The null-conditional makes a header without a payment method compare as
                        // null, not false, so its per diems are excluded.
                        putniNalogUkupanIznosDnevnica = DSPutniNaloziDnevniceObracun.GetAllPutniNaloziDnevniceObracunByZaglavljeId(nalog.Id, true).ToList().Where(x => x.PutniNaloziZaglavlje.PutniNaloziNaciniPlacanja?.VlasnistvoTvrtke == false && (x.PutniNaloziZaglavlje.PutniNaloziNaciniPlacanja.PoreznaOznaka == "1" || x.PutniNaloziZaglavlje.PutniNaloziNaciniPlacanja.PoreznaOznaka == "2")).Sum(x => x.IznosKunski);
                    }
                    catch { throw; }

                    decimal? ukupanPutniNalogIznosTroskovi = 0;
                    try
                    {
                        ukupanPutniNalogIznosTroskovi = DSPutniNaloziPutniTroskovi.GetAllPutniNaloziPutniTroskoviByZaglavljeId(nalog.Id, true).ToList().Where(x => x.PutniNaloziNaciniPlacanja.VlasnistvoTvrtke == false && (x.PutniNaloziNaciniPlacanja.PoreznaOznaka == "1" || x.PutniNaloziNaciniPlacanja.PoreznaOznaka == "2")).Sum(x => x.Iznos);
                    }
                    catch { throw; }

                    decimal? ukupanIznosTroskoviPrijevoza = 0;
                    try
                    {
                        // Unlike the other sums, local-drive totals are not filtered by payment
                        // method.
                        ukupanIznosTroskoviPrijevoza = DSPutniNaloziLokoVoznja.GetPutniNaloziLokoVoznjaByPutniNalogId(nalog.Id).ToList().Sum(x => x.UkupanIznos);
                    }
                    catch { throw; }

                    decimal? iznosIsplate = 0;
                    // In advance mode the payout is the advance sum alone. Otherwise it is costs
                    // plus transport plus per diems minus advances. For example, 100 + 50 + 200 -
                    // 120 = 230.
                    if (txtIsplataPredujmaRad.IsChecked != null && txtIsplataPredujmaRad.IsChecked.Value == true)
                    {
                        iznosIsplate = putniNalogUkupanIznosPredujma;
                        transaction.DatumObracuna = nalog.DatumObracuna;
                        transaction.Opis = "ISPLATA PREDUJMA";
                    }
                    else
                    {
                        transaction.DatumObracuna = nalog.DatumObracuna;
                        transaction.Opis = "PN " + nalog.Broj.ToString() + "/" + nalog.Godina.ToString();
                        iznosIsplate = (ukupanPutniNalogIznosTroskovi + ukupanIznosTroskoviPrijevoza + putniNalogUkupanIznosDnevnica) - putniNalogUkupanIznosPredujma;
                    }
                    transaction.SveukupanIznosIsplate = iznosIsplate.Value;


                    DjelatnikInfo djInfo = DSDjelatnikInfo.GetDjelatnikInfoByDjelatnikId(nalog.Djelatnik_Id);
                    transaction.OibDjelatnika = nalog.Djelatnik_Id;
                    transaction.NazivDjelatnika = nalog.Djelatnik.ImePrezime;
                    // Without an info record IbanDjelatnika is left unset, and a null Iban becomes
                    // an empty string.
                    if (djInfo != null)
                    {
                        transaction.IbanDjelatnika = djInfo.Iban == null ? "" : djInfo.Iban;
                    }

                    transaction.PutniNalogId = nalog.Id;
                    transaction.UkupanIznosDnevnica = putniNalogUkupanIznosDnevnica.HasValue ? putniNalogUkupanIznosDnevnica.Value : 0;
                    transaction.UkupanIznosPutniTroskovi = ukupanPutniNalogIznosTroskovi == null ? 0 : ukupanPutniNalogIznosTroskovi.Value;
                    transaction.UkupanIznosTroskoviPrijevoza = ukupanIznosTroskoviPrijevoza.HasValue ? ukupanIznosTroskoviPrijevoza.Value : 0;

                    // Rows with a zero or negative payout are dropped, which includes orders whose
                    // advances cover the costs.
                    if (iznosIsplate > 0)
                        listaTransakcija.Add(transaction);

                }

                dgPlacanjaGrid.ReloadData = true;
                // ItemsSource is cleared before it is reassigned, so the grid rebinds to the new
                // list.
                dgPlacanjaGrid.CustDataGrid.ItemsSource = null;
                dgPlacanjaGrid.CustDataGrid.ItemsSource = listaTransakcija;
                NXLoad.Hide();
            }
            catch (Exception Ex)
            {
                // On error listaTransakcija may hold a partial list, while the grid keeps showing
                // the previous binding.
                Console.WriteLine(Ex.Message);
                NXLoad.Hide();
                NXMsgBox.Show(Ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
            #endregion
    }
}
