/*
 * A wizard page that lists the balance-sheet position templates read from the catalogue and asks
 * whether to import them. The constructor fetches the list once and binds it to a read-only grid.
 * Validacija rejects an import only when that fetch gave null. On success it records the checkbox
 * state in StaticVariables.UveziBilancne for later steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataEvvarenMain;

namespace NXFirstRunWizard
{
    public class BilancnePozicije : StranicaOsnova, UCBasic
    {
        private readonly CheckBox chkUveziBilancne;
        private readonly DataGridView dgvPredlosci;
        public readonly List<BilancnePozicijePredlozakZaglavlje> listaPredlozaka;

        public BilancnePozicije()
            : base("Bilančne pozicije", "Predlošci bilančnih pozicija iz kataloga. Odaberite želite li ih uvesti u bazu tvrtke.")
        {
            chkUveziBilancne = Kvacica("Uvezi bilančne pozicije iz kataloga", "chkUveziBilancne", true);
            dgvPredlosci = Tablica("Predlošci u katalogu:", "dgvPredlosci");
            listaPredlozaka = RestExe.GetBilancnePozicijePredlozakZaglavlje();
            if (listaPredlozaka != null)
            {
                // Projects each template to Naziv and Opis, so the grid shows only those two
                // columns; when the list is null the grid stays unbound.
                dgvPredlosci.DataSource = listaPredlozaka.Select(x => new { x.Naziv, x.Opis }).ToList();
            }
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            if (chkUveziBilancne.Checked && listaPredlozaka == null)
            {
                greskaPoruka.AppendLine("Katalog bilančnih pozicija nije dostupan! Isključite uvoz ili pokušajte kasnije.");
            }
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.UveziBilancne = chkUveziBilancne.Checked;
            return true;
        }
    }
}
