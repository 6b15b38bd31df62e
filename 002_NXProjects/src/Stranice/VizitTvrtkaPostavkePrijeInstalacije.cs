/*
 * A wizard page for settings needed before installation: the default cost-centre place, which
 * catalogues to import and, optionally, the company whose catalogue data is used. The place list
 * comes from RestExe. The company list comes from the master context and is loaded only when the
 * page is created with selTvrtka true. Validacija checks the selections, then writes the choices
 * into StaticVariables and, if a company was picked, into MainDBScript.OIB.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataEvvarenMaster;

namespace NXFirstRunWizard
{
    public class VizitTvrtkaPostavkePrijeInstalacije : StranicaOsnova, UCBasic
    {
        private readonly ComboBox txtMjesto, cboTvrtka;
        private readonly CheckBox chkUvozDrzava, chkUvozMjesta, chkPreskociKataloge;
        private readonly bool selectTvrtka;

        public VizitTvrtkaPostavkePrijeInstalacije(bool selTvrtka = false)
            : base("Osnovne postavke", "Postavke tvrtke prije instalacije i uvoz kataloga.")
        {
            selectTvrtka = selTvrtka;
            // The flag is written globally in the constructor, before the page is ever validated.
            StaticVariables.SelectTvrtka = selTvrtka;

            txtMjesto = Dodaj("Osnovno mjesto troška:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "txtMjesto");
            var mjesta = RestExe.GetGradoviMjesta();
            // Stored even when null; in that case the combo stays empty and Validacija cannot
            // pass, because no place can be selected.
            StaticVariables.listaMjesta = mjesta;
            if (mjesta != null)
            {
                txtMjesto.DisplayMember = "NazivPU";
                txtMjesto.DataSource = mjesta;
            }
            chkUvozDrzava = Kvacica("Uvoz država iz infos kataloga", "chkUvozDrzava", StaticVariables.UveziDrzave);
            chkUvozMjesta = Kvacica("Uvoz mjesta iz infos kataloga", "chkUvozMjesta", StaticVariables.UveziMjesta);
            chkPreskociKataloge = Kvacica("Preskoči uvoz kataloga", "chkPreskociKataloge", StaticVariables.PreskociKataloge);

            // Hidden unless selTvrtka is true, and Dodaj hides its label along with it.
            cboTvrtka = Dodaj("Tvrtka za uvoz kataloga:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = selTvrtka }, "cboTvrtka");
            if (selTvrtka)
            {
                // Any failure while reading companies is ignored and leaves the combo empty;
                // Validacija then asks for a company unless catalogue import is skipped.
                try
                {
                    using (var ctx = new EvvarenMasterContext(true))
                    {
                        cboTvrtka.DisplayMember = nameof(Tvrtka.Naziv);
                        cboTvrtka.ValueMember = nameof(Tvrtka.Id);
                        // Only active companies are listed.
                        cboTvrtka.DataSource = ctx.Tvrtka.Where(x => x.Aktivan).ToList();
                        cboTvrtka.SelectedIndex = -1;
                    }
                }
                catch
                {
                }
            }
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            // A company is demanded only when it can be selected and catalogues are not skipped.
            if (!chkPreskociKataloge.Checked && selectTvrtka && cboTvrtka.SelectedItem == null)
            {
                greskaPoruka.AppendLine("Potrebno je odabrati tvrtku!");
            }
            if (txtMjesto.SelectedItem == null)
            {
                greskaPoruka.AppendLine("Potrebno je odabrati osnovno mjesto troška!");
            }
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.selectedMjestoTroska = (txtMjesto.SelectedItem as REST.GradoviMjesta).NazivPU;
            StaticVariables.UveziDrzave = chkUvozDrzava.Checked;
            StaticVariables.UveziMjesta = chkUvozMjesta.Checked;
            StaticVariables.PreskociKataloge = chkPreskociKataloge.Checked;
            // A selected company is stored even when catalogues are skipped; SelectedValue is its
            // Id through ValueMember.
            if (selectTvrtka && cboTvrtka.SelectedItem != null)
            {
                StaticVariables.TvrtkaID = cboTvrtka.SelectedValue.ToString();
                MainDBScript.OIB = StaticVariables.TvrtkaID;
            }
            return true;
        }
    }
}
