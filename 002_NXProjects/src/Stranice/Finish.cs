/*
 * The last wizard page, which summarises what the chosen finish action will use: server, company,
 * user and whether catalogue import is skipped. It only displays values that earlier pages stored
 * in StaticVariables, and Validacija always returns true.
 */
using System;

namespace NXFirstRunWizard
{
    public class Finish : StranicaOsnova, UCBasic
    {
        private readonly FinishType finishType;

        public Finish(FinishType finishType)
            : base("Završetak", "")
        {
            this.finishType = finishType;
            lblOpis.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// The text is built whenever the parent changes rather than in the constructor, so it
        /// reflects values saved by earlier pages' Validacija by the time the page is shown.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The company and user lines are left out when TvrtkaID or korisnikEmail equals the
            // empty string.
            lblOpis.Text = "Odabirom \"Završi\" izvršit će se: " + finishType + "\r\n\r\n"
                + "SQL Server: " + StaticVariables.serverName + "\r\n"
                + (StaticVariables.TvrtkaID != "" ? "Tvrtka: " + StaticVariables.TvrtkaID + " " + StaticVariables.tvrtkaNaziv + "\r\n" : "")
                + (StaticVariables.korisnikEmail != "" ? "Korisnik: " + StaticVariables.korisnikIme + " " + StaticVariables.korisnikPrezime + " (" + StaticVariables.korisnikEmail + ")\r\n" : "")
                + (StaticVariables.PreskociKataloge ? "Uvoz kataloga se preskače.\r\n" : "");
        }

        public bool Validacija()
        {
            return true;
        }
    }
}
