/*
 * A wizard page for choosing which chart of accounts to import into the company database, shown
 * next to a read-only grid of the accounts fetched from the catalogue. The two choices are fixed
 * in code. Validacija requires one of them and stores its Id in
 * StaticVariables.OdabraniKontniPlan, where -1 means no import.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using static NXFirstRunWizard.VizitTvrtkaPostavkePrijeInstalacijePN;

namespace NXFirstRunWizard
{
    public class KontniPlanUvoz : StranicaOsnova, UCBasic
    {
        private readonly ComboBox cboKontniPlan;
        private readonly DataGridView dgvKonta;
        public readonly List<REST.KontniPlanRRIF> listaKonta;

        public KontniPlanUvoz()
            : base("Kontni plan", "Odaberite kontni plan koji će se uvesti u bazu tvrtke.")
        {
            cboKontniPlan = Dodaj("Kontni plan:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cboKontniPlan");
            cboKontniPlan.DisplayMember = nameof(KontniPlanVrste.Naziv);
            cboKontniPlan.ValueMember = nameof(KontniPlanVrste.Id);
            // Id -1 is the "no import" choice, so only a positive Id later demands a non-empty
            // catalogue.
            cboKontniPlan.DataSource = new List<KontniPlanVrste> { new KontniPlanVrste(-1, "Bez uvoza kontnog plana"), new KontniPlanVrste(1, "RRIF kontni plan 2018") };
            cboKontniPlan.SelectedIndex = -1;
            dgvKonta = Tablica("Konta u katalogu:", "dgvKonta");
            listaKonta = RestExe.GetKontniPlanRRIF();
            dgvKonta.DataSource = listaKonta;
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            KontniPlanVrste odabrani = cboKontniPlan.SelectedItem as KontniPlanVrste;
            if (odabrani == null)
            {
                greskaPoruka.AppendLine("Potrebno je odabrati kontni plan!");
            }
            else if (odabrani.Id > 0 && (listaKonta == null || listaKonta.Count == 0))
            {
                // Reached only for a real plan (Id > 0) whose catalogue list is null or empty;
                // choosing -1 skips this check, so the wizard can go on without the catalogue.
                greskaPoruka.AppendLine("Katalog kontnog plana nije dostupan!");
            }
            if (!Provjera(greskaPoruka)) return false;

            // odabrani cannot be null here, since a missing choice already failed Provjera.
            StaticVariables.OdabraniKontniPlan = odabrani.Id;
            return true;
        }
    }
}
