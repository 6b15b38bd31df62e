/*
 * Opens on the previous calendar month and keeps the end date tied to the start's month. The
 * constructor attaches the start-date handler and then sets the start to the first of last month.
 * That assignment fires the handler, which fills the end picker. Validacija checks that both
 * pickers are filled.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Evvaren.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Interaction logic for ZP.xaml
    /// </summary>
    public partial class ZP : UserControl
    {
        public ZP()
        {
            this.InitializeComponent();

            // Must come before the start date is assigned below; otherwise that first assignment
            // would not fill the end picker with the last day of the previous month.
            txtDatumOD.SelectedDateChanged += this.txtDatumOD_SelectedDateChanged;

            try
            {
                int mjesec = DateTime.Today.Month;
                int godina = DateTime.Today.Year;
                // In January the start becomes 1 December of the previous year, because month
                // minus one would be 0 and invalid for DateTime.
                if (mjesec == 1)
                {
                    godina = godina - 1;
                    mjesec = 12;
                }
                else
                {
                    mjesec = mjesec - 1;
                }

                this.txtDatumOD.SelectedDate = new DateTime(godina, mjesec, 1);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Moves the end picker to the month's last day, e.g. a start in April gives the 30th; if
        /// the start is null, reading Value throws and the end is reset to null.
        /// </summary>
        private void txtDatumOD_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int mjesec = (int)this.txtDatumOD.SelectedDate.Value.Month;
                int godina = (int)this.txtDatumOD.SelectedDate.Value.Year;
                int lastDayOfMonth = DateTime.DaysInMonth(godina, mjesec);
                this.txtDatumDO.SelectedDate = new DateTime(godina, mjesec, lastDayOfMonth);
            }
            catch
            {
                this.txtDatumDO.SelectedDate = null;
            }
        }

        /// <summary>
        /// Builds one message covering every empty picker and shows it before returning false;
        /// returns true when both dates are set, false on any exception.
        /// </summary>
        internal bool Validacija()
        {
            try
            {
                StringBuilder msgErr = new StringBuilder();
                if (this.txtDatumOD.SelectedDate == null)
                {
                    msgErr.AppendLine("Potrebno je odabrati datum od!");
                }

                if (this.txtDatumDO.SelectedDate == null)
                {
                    msgErr.AppendLine("Potrebno je odabrati datum do!");
                }

                if (msgErr.Length > 0)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Neki od podataka nisu ispravni! " + msgErr.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
