/*
 * A wizard page for choosing an existing company from the master database. Validacija requires a
 * selection, then copies its Id into both StaticVariables.TvrtkaID and MainDBScript.OIB, and its
 * Naziv into StaticVariables.tvrtkaNaziv.
 */
using System.Text;
using System.Windows.Forms;
using DataEvvarenMaster;

namespace NXFirstRunWizard
{
    public class CompanyInfo : StranicaOsnova, UCBasic
    {
        private readonly ComboBox cboTvrtka;

        public CompanyInfo()
            : base("Tvrtka", "Odaberite tvrtku iz master baze za koju se aplikacija priprema.")
        {
            cboTvrtka = Dodaj("Tvrtka:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cboTvrtka");
            cboTvrtka.DisplayMember = nameof(Tvrtka.Naziv);
            cboTvrtka.ValueMember = nameof(Tvrtka.Id);
            cboTvrtka.DataSource = MasterDataService.GetAllTvrtke();
            // Index -1 leaves nothing preselected, so the user must pick a company explicitly.
            cboTvrtka.SelectedIndex = -1;
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            Tvrtka tvrtka = cboTvrtka.SelectedItem as Tvrtka;
            if (tvrtka == null) greskaPoruka.AppendLine("Potrebno je odabrati tvrtku!");
            if (!Provjera(greskaPoruka)) return false;

            // tvrtka is non-null here because a null selection adds an error and Provjera then
            // returns false.
            StaticVariables.TvrtkaID = tvrtka.Id;
            MainDBScript.OIB = tvrtka.Id;
            StaticVariables.tvrtkaNaziv = tvrtka.Naziv;
            return true;
        }
    }
}
