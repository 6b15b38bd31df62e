/*
 * Checks, as this panel's only logic, that its three date pickers (from, to and on-day) each hold
 * a date before the form is used.
 */
using System.Text;
using System.Windows;

namespace Evvaren.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Interaction logic for OPZStat.xaml
    /// </summary>
    public partial class OPZStat : System.Windows.Controls.UserControl
    {
        public OPZStat()
        {
            this.InitializeComponent();            
        }

        /// <summary>
        /// Collects one message line per empty picker, so the user sees every missing date in a
        /// single box; returns false after showing it, true when all three are set, and false with
        /// no message if anything throws.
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

                if (this.txtNaDan.SelectedDate == null)
                {
                    msgErr.AppendLine("Potrebno je odabrati datum na dan!");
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
