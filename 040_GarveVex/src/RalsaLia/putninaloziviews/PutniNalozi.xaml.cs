/*
 * Event handlers for a travel-order screen that adjust per-diem amounts when meal options are
 * toggled, fill per-diem fields from a chosen country, build a destination text from combo picks
 * and toggle the order's JOPPD sent flag. The meal handlers read and rewrite the foreign-currency
 * and local amount fields, scaling by 70 percent for lunch and 40 percent for lunch plus dinner,
 * and use the exchange rate field to keep the two consistent. Most handlers first check focus so
 * that only user actions, not changes set from code, trigger recalculation. The per-diem
 * calculation buttons show and hide a small group of option controls together.
 */
using DataEvvarenMain;
using DataEvvarenReports;
using NXControlLibrary.UserControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        /// <summary>
        /// Reverses the lunch reduction by dividing the amount by 0.70, for example 70.00 becomes
        /// 100.00, while 33.33 becomes 47.61 after rounding.
        /// </summary>
        private void txtUkljucenRucakDnevnice_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The focus check matters because the dinner handler clears this box from code;
                // without it the reversal would run on top of the dinner recalculation.
                if (!txtUkljucenRucakDnevnice.IsFocused)
                    return;

                decimal brojDnevnica = txtBrojDnevnica.ValueAsDcm;
                decimal tecaj = txtTecajVrijednost.ValueAsDcm;

                decimal iznosDnevnice = txtIznosDnevnice.ValueAsDcm;
                decimal iznosValuta = txtIznosUValuti.ValueAsDcm;
                decimal iznosKune = txtIznosKunski.ValueAsDcm;

                // A positive foreign amount drives the result and the local amount is recomputed
                // from it at the current rate; otherwise only the local amount is scaled.
                if (iznosValuta > 0)
                {
                    decimal iznosValutaNetto = Math.Round(100 * iznosValuta / 70, 2);
                    txtIznosUValuti.ValueAsDcm = iznosValutaNetto;
                    txtIznosKunski.ValueAsDcm = Math.Round(iznosValutaNetto * tecaj, 2);
                }
                else
                {
                    txtIznosKunski.ValueAsDcm = Math.Round(100 * iznosKune / 70, 2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the amount to 40 percent of the full per-diem, first undoing a 70 percent lunch
        /// reduction if lunch was ticked, so 70.00 becomes 100.00 and then 40.00.
        /// </summary>
        private void txtUkljucenaVeceraDnevnice_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!txtUkljucenaVeceraDnevnice.IsFocused)
                    return;
                // The lunch state is read before it is cleared, because it decides whether the
                // current amount still carries the lunch reduction.
                bool odbijRucak = txtUkljucenRucakDnevnice.IsChecked.Value;
                // Clearing lunch here fires its Unchecked handler, but that handler returns early
                // since focus is on the dinner box.
                txtUkljucenRucakDnevnice.IsChecked = false;

                decimal brojDnevnica = txtBrojDnevnica.ValueAsDcm;
                decimal tecaj = txtTecajVrijednost.ValueAsDcm;

                decimal iznosDnevnice = txtIznosDnevnice.ValueAsDcm;
                decimal iznosValuta = txtIznosUValuti.ValueAsDcm;
                decimal iznosKune = txtIznosKunski.ValueAsDcm;

                if (iznosValuta > 0)
                {
                    decimal iznosValutaNetto = 0;
                    if (odbijRucak)
                        iznosValuta = (Math.Round(100 * iznosValuta / 70, 2));
                    iznosValutaNetto = Math.Round(iznosValuta * 0.4m, 2);
                    txtIznosUValuti.ValueAsDcm = iznosValutaNetto;
                    txtIznosKunski.ValueAsDcm = Math.Round(iznosValutaNetto * tecaj, 2);
                }
                else
                {
                    if (odbijRucak)
                        iznosKune = (Math.Round(100 * iznosKune / 70, 2));
                    txtIznosKunski.ValueAsDcm = Math.Round(iznosKune * 0.4m, 2);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Restores the full per-diem by dividing by 0.40, for example 40.00 becomes 100.00; the
        /// amount is assumed to hold the dinner reduction and not a lunch one.
        /// </summary>
        private void txtUkljucenaVeceraDnevnice_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!txtUkljucenaVeceraDnevnice.IsFocused)
                    return;

                decimal brojDnevnica = txtBrojDnevnica.ValueAsDcm;
                decimal tecaj = txtTecajVrijednost.ValueAsDcm;

                decimal iznosDnevnice = txtIznosDnevnice.ValueAsDcm;
                decimal iznosValuta = txtIznosUValuti.ValueAsDcm;
                decimal iznosKune = txtIznosKunski.ValueAsDcm;

                if (iznosValuta > 0)
                {
                    decimal iznosValutaNetto = Math.Round(100 * iznosValuta / 40, 2);
                    txtIznosUValuti.ValueAsDcm = iznosValutaNetto;
                    txtIznosKunski.ValueAsDcm = Math.Round(iznosValutaNetto * tecaj, 2);
                }
                else
                {
                    txtIznosKunski.ValueAsDcm = Math.Round(100 * iznosKune / 40, 2);
                }
            }
            catch
            {
            }
        }

        private void txtDrzaveDnevnica_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Runs only for user selection, so filling this combo from code does not overwrite
                // the amount and currency.
                if (!txtDrzaveDnevnica.IsKeyboardFocusWithin)
                    return;

                PutniNaloziDnevnice dnevnica = txtDrzaveDnevnica.SelectedItem as PutniNaloziDnevnice;
                if (dnevnica == null)
                    return;
                // Copies the selected country's per-diem amount and currency into the form fields.
                txtIznosDnevnice.ValueAsDcm = dnevnica.Iznos;
                txtValutaDnevnice.SelectedValue = dnevnica.Valuta_Id;
                txtDrzaveDnevnica.SelectedValue = dnevnica.Drzava_Id;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private void btnObracunDnevnica_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The option controls appear only when ZatvorenNalog() returns true.
                if (!ZatvorenNalog())
                    return;
                this.txtOdabirRucakDnevnica.Visibility = Visibility.Visible;
                this.txtOdabirRucakIVeceraDnevnica.Visibility = Visibility.Visible;
                this.btnPotvrdiObracunDnevnica.Visibility = Visibility.Visible;
                this.btnOdustaniObracunDnevnica.Visibility = Visibility.Visible;
            }
            catch
            {
            }
        }

        /// <summary>
        /// This and the next handler keep the two meal choices mutually exclusive, so at most one
        /// is ticked.
        /// </summary>
        private void txtOdabirRucakDnevnica_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtOdabirRucakIVeceraDnevnica.IsChecked = false;
            }
            catch
            {
            }
        }

        private void txtOdabirRucakIVeceraDnevnica_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtOdabirRucakDnevnica.IsChecked = false;
            }
            catch
            {
            }
        }

        private void btnOdustaniObracunDnevnica_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hides the same four controls the calculation button shows.
                this.txtOdabirRucakDnevnica.Visibility = Visibility.Hidden;
                this.txtOdabirRucakIVeceraDnevnica.Visibility = Visibility.Hidden;
                this.btnPotvrdiObracunDnevnica.Visibility = Visibility.Hidden;
                this.btnOdustaniObracunDnevnica.Visibility = Visibility.Hidden;
                //DA SE ODABIR V RUČAK I ČAK RUČAK U VEČERA DNEVNICE PONIŠTE
                this.txtOdabirRucakIVeceraDnevnica.IsChecked = false;
                this.txtOdabirRucakDnevnica.IsChecked = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends the picked destination name to the free text, separated by "; ", so picking
        /// Split after Zagreb gives "Zagreb; Split".
        /// </summary>
        private void txtMjestoOdredistaZaglavlje_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!txtMjestoOdredistaZaglavlje.IsKeyboardFocusWithin)
                    return;

                string tekst = txtPutniNaloziOdredisteText.Text;
                var comboInput = txtMjestoOdredistaZaglavlje.SelectedItem;
                if (comboInput == null)
                    return;

                PutniNaloziOdrediste mjestoOdredista = comboInput as PutniNaloziOdrediste;
                // The match is a case-insensitive substring check, so a name found anywhere in the
                // text, even inside a longer name, is not added again.
                if (!tekst.ToLower().Contains(mjestoOdredista.Naziv.ToLower()))
                {
                    tekst = tekst + (tekst.Length > 0 ? "; " : "") + mjestoOdredista.Naziv;
                    this.txtPutniNaloziOdredisteText.Text = tekst;
                }

                // Clearing the selection lets the same destination be picked again; the resulting
                // SelectionChanged finds no selected item and returns at the null check.
                txtMjestoOdredistaZaglavlje.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        private void btnZatvoriOtvoriPutniNalog_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnIspisPutniNalog_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnIspisPutniRacun_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dgPutniNaloziPutniTroskovi_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Flips the JOPPD sent flag on the selected travel order and saves it, with a missing
        /// value treated as not sent, so the first click marks it sent.
        /// </summary>
        private void btnPoslanJoppd_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                var p = GetSelectedItem();
                if (p == null)
                    return;


                if (p.JOPPDPoslanPorezna.HasValue && p.JOPPDPoslanPorezna.Value)
                {
                    p.JOPPDPoslanPorezna = false;
                    NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Putni nalog JOPPD označen kao neposlan!", "JOPPD!");
                }
                else
                {
                    p.JOPPDPoslanPorezna = true;
                    NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Putni nalog JOPPD označen kao poslan!", "JOPPD!");
                }


                // The list is reloaded only when the header update reports success.
                if (DataServicePutniNalozi.DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(p))
                { LoadData(); }



            }
            catch (Exception ex) { }
        }
    }
}
