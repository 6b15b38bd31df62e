/*
 * Opens on the previous calendar quarter. The constructor fills a four-entry quarter table and
 * asks GetTromjesecje for the quarter before today's. It steps back a year when that lookup wraps
 * from quarter 1. It then sets both pickers from the returned bounds. Validacija checks that both
 * pickers hold a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Evvaren.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Interaction logic for PPO.xaml
    /// </summary>
    public partial class PPO : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Quarter table filled in the constructor; GetTromjesecje reads it, so it must be filled
        /// before the lookup.
        /// </summary>
        private List<Tromjesecje> trom = new List<Tromjesecje>();
        public PPO()
        {
            this.InitializeComponent();

            try
            {
                trom.Add(new Tromjesecje(1,31,1,3,"1"));
                trom.Add(new Tromjesecje(1, 30,4,6, "2"));
                trom.Add(new Tromjesecje(1, 30, 7, 9, "3"));
                trom.Add(new Tromjesecje(1, 31, 10, 12, "4"));

                bool oduzmiGodinu = false;
                // Passing today as both dates always matches exactly one quarter; e.g. in February
                // quarter 1 matches, quarter 4 comes back and the flag makes the range 1 October
                // to 31 December of the previous year.
                Tromjesecje t = this.GetTromjesecje(DateTime.Today, DateTime.Today, ref oduzmiGodinu);
                int godina = DateTime.Today.Year;
                if (oduzmiGodinu)
                {
                    godina--;
                }
                if (t != null)
                {                    
                    this.txtDatumOD.SelectedDate = new DateTime(godina, t.MjesecOd,t.DanOd);
                    this.txtDatumDO.SelectedDate = new DateTime(godina, t.MjesecDo, t.DanDo);
                }               
            }
            catch
            {

            }
        }

        /// <summary>
        /// Takes the first quarter whose month range covers both dates' months and returns the one
        /// before it, setting oduzmiGodinu when that wraps from quarter 1 to 4. Returns null when
        /// the months span quarters, e.g. February to May, or on any error. The flag is only ever
        /// set to true, so callers pass it in as false.
        /// </summary>
        private Tromjesecje GetTromjesecje(DateTime odD, DateTime doD, ref bool oduzmiGodinu)
        {
            try
            {                
                int mjesecOd = odD.Month;
                int mjesecDo = doD.Month;
                var t = this.trom.Where(x => x.MjesecOd <= mjesecOd && x.MjesecDo >= mjesecDo).FirstOrDefault();
                if (t != null)
                {
                    int znkTrom = Convert.ToInt32(t.OznakaTromjesecja);
                    int vracTrom = znkTrom;                    
                    if (znkTrom == 1)
                    {
                        vracTrom = 4;
                        oduzmiGodinu = true;
                    }
                    else
                    {
                        vracTrom--;
                    }

                    // Labels are matched as strings, so the number must convert back to exactly
                    // one of "1" to "4".
                    return this.trom.Where(x => x.OznakaTromjesecja == vracTrom.ToString()).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists each empty picker in one message box and returns false; returns true when both are
        /// set, false if anything throws.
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

        /// <summary>
        /// Day bounds are fixed per entry, so DanDo must be a valid day of MjesecDo (31 for March,
        /// 30 for June) or building the end date throws.
        /// </summary>
        private class Tromjesecje
        {
            public int DanOd { get; set; }
            public int DanDo { get; set; }
            public int MjesecOd { get; set; }
            public int MjesecDo { get; set; }
            public string OznakaTromjesecja { get; set;}

            public Tromjesecje(int danOd, int danDo, int mjesecOd, int mjesecDo, string oznaka)
            {
                this.DanOd = danOd;
                this.DanDo = danDo;
                this.MjesecOd = mjesecOd;
                this.MjesecDo = mjesecDo;
                this.OznakaTromjesecja = oznaka;
            }
        }
    }
}
