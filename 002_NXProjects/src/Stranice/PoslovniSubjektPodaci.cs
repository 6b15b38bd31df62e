/*
 * A wizard page for a company's basic data. Only OIB and name are checked. On success the OIB
 * becomes StaticVariables.TvrtkaID and MainDBScript.OIB, and name, place and e-mail go to the
 * tvrtka fields of StaticVariables.
 */
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    public class PoslovniSubjektPodaci : StranicaOsnova, UCBasic
    {
        private readonly TextBox txtOIB, txtNaziv, txtMjesto, txtEmail;

        public PoslovniSubjektPodaci() : this("Podaci tvrtke", "Upišite osnovne podatke tvrtke. Baza tvrtke nosi njezin OIB.")
        {
        }

        /// <summary>
        /// Protected so that subclasses such as NewCompany can supply their own title and
        /// description while keeping the same fields.
        /// </summary>
        protected PoslovniSubjektPodaci(string naslov, string opis) : base(naslov, opis)
        {
            txtOIB = Tekst("OIB tvrtke:", "txtOIB");
            txtNaziv = Tekst("Naziv tvrtke:", "txtNaziv");
            txtMjesto = Tekst("Mjesto:", "txtMjesto");
            txtEmail = Tekst("E-mail:", "txtEmail");
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            if (!JeOIB(txtOIB.Text.Trim()))
            {
                greskaPoruka.AppendLine("OIB tvrtke mora imati 11 znamenki!");
            }
            if (txtNaziv.Text.Trim() == "")
            {
                greskaPoruka.AppendLine("Potrebno je upisati naziv tvrtke!");
            }
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.TvrtkaID = txtOIB.Text.Trim();
            MainDBScript.OIB = StaticVariables.TvrtkaID;
            StaticVariables.tvrtkaNaziv = txtNaziv.Text.Trim();
            // Place and e-mail are optional and are stored as trimmed text, possibly empty.
            StaticVariables.tvrtkaMjesto = txtMjesto.Text.Trim();
            StaticVariables.tvrtkaEmail = txtEmail.Text.Trim();
            return true;
        }
    }
}
