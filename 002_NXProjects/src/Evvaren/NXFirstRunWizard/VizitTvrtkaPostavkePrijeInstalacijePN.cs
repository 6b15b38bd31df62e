/*
 * Collects the settings needed before installation: an optional company, catalog import flags and
 * a default cost location. Each choice is copied into StaticVariables fields that other wizard
 * code reads. The constructor fills the location combo from RestExe.GetGradoviMjesta and the
 * company combo from active Tvrtka rows. The checkbox and combo handlers copy the current state
 * into StaticVariables as the user changes it. Validacija checks the required selections and
 * reports every problem at once.
 */
using DataEvvarenMaster;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static NXFirstRunWizard.VizitTvrtkaPostavkePrijeInstalacije;

namespace NXFirstRunWizard
{
    public partial class VizitTvrtkaPostavkePrijeInstalacijePN : UserControl, UCBasic
    {
        bool selectTvrtka;
        /// <summary>
        /// The setter also shows or hides the company combo and its label, so their visibility
        /// follows the flag.
        /// </summary>
        public bool SelectTvrtka
        {
            get => selectTvrtka;
            set
            {
                selectTvrtka = value;
                cboTvrtka.Visible = selectTvrtka;
                lblSelectTvrtka.Visible = selectTvrtka;
            }
        }

        public VizitTvrtkaPostavkePrijeInstalacijePN(bool selTvrtka = false)
        {
            InitializeComponent();

            SelectTvrtka = selTvrtka;
            StaticVariables.SelectTvrtka = selTvrtka;

            var mjesta = RestExe.GetGradoviMjesta();

            StaticVariables.listaMjesta = mjesta;
            // Attached before binding so that a selection made by the data source also updates
            // selectedMjestoTroska. The explicit call below covers the case where index 0 raises
            // no change event.
            txtMjesto.SelectedIndexChanged += TxtMjesto_SelectedIndexChanged;
            if (mjesta != null)
            {
                txtMjesto.DisplayMember = "NazivPU";
                txtMjesto.DataSource = mjesta;
                try
                {
                    // On an empty list, setting index 0 throws; the catch leaves no location
                    // selected.
                    txtMjesto.SelectedIndex = 0;
                    TxtMjesto_SelectedIndexChanged(null, null);
                }
                catch
                {

                }
            }

            try
            {
                // Restores an earlier choice by its display text. If no item matches that text,
                // SelectedItem stays null and the text is cleared, so Validacija rejects it.
                if (StaticVariables.selectedMjesto != "")
                {
                    txtMjesto.Text = StaticVariables.selectedMjesto;
                }
                if (txtMjesto.SelectedItem == null)
                {
                    txtMjesto.Text = "";
                }
            }
            catch
            {
                txtMjesto.Text = "";
            }

            //Postavljanje tvrtka u cbo
            try
            {
                using (var ctx = new EvvarenMasterContext(true))
                {
                    var lista = ctx.Tvrtka.Where(x => x.Aktivan).ToList();
                    cboTvrtka.DisplayMember = nameof(Tvrtka.Naziv);
                    cboTvrtka.ValueMember = nameof(Tvrtka.Id);
                    cboTvrtka.DataSource = lista;
                    // Index -1 leaves no company chosen, so the user must pick one. The change
                    // handler then finds a null SelectedValue and sets TvrtkaID to an empty
                    // string.
                    cboTvrtka.SelectedIndex = -1;
                }
            }
            catch
            {

            }
        }


        private void TxtMjesto_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null or non-GradoviMjesta item makes the cast null; the exception is swallowed
                // and the previous value is kept.
                StaticVariables.selectedMjestoTroska = (txtMjesto.SelectedItem as REST.GradoviMjesta).NazivPU;
            }
            catch
            {
            }
        }



        //Validacija podataka
        public bool Validacija()
        {
            try
            {
                StringBuilder GreskaPoruka = new StringBuilder();
                // A company is required only when the selector is shown and catalog import is not
                // skipped.
                if (!chkPreskociKataloge.Checked && SelectTvrtka)
                {
                    if (cboTvrtka.SelectedItem == null || cboTvrtka.Text == "")
                    {
                        GreskaPoruka.AppendLine("Potrebno je odabrati tvrtku!");
                    }
                }


                //Validacija MJESTA
                if (txtMjesto.SelectedItem == null || txtMjesto.Text == "")
                {
                    GreskaPoruka.AppendLine("Potrebno je odabrati osnovno mjesto troška!");
                }
                // Any exception above also counts as invalid, returning false without a message.
                if (GreskaPoruka.Length > 0)
                {
                    MessageBox.Show("Podaci nisu ispravni:\r\n " + GreskaPoruka.ToString(), "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void chkUvozBilPozicija_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkUvozMjesta_CheckedChanged(object sender, EventArgs e)
        {
            // The designer sets Checked before attaching this handler, so the initial checked
            // state is not copied here.
            StaticVariables.UveziMjesta = chkUvozMjesta.Checked;
        }

        private void chkUvozDrzava_CheckedChanged(object sender, EventArgs e)
        {
            StaticVariables.UveziDrzave = chkUvozDrzava.Checked;
        }

        private void chkPreskociKataloge_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group keeps UveziMjesta and UveziDrzave at their last values.
            grpBox.Enabled = !chkPreskociKataloge.Checked;
            StaticVariables.PreskociKataloge = chkPreskociKataloge.Checked;
        }

        /// <summary>
        /// Simple id and name pair for a display list.
        /// </summary>
        public class KontniPlanVrste
        {
            public int Id
            {
                get;
                set;
            }
            public string Naziv
            {
                get;
                set;
            }
            public KontniPlanVrste(int id, string naziv)
            {
                Id = id;
                Naziv = naziv;
            }
        }

        private void cboTvrtka_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is the Tvrtka.Id named by ValueMember, stored as a string.
                StaticVariables.TvrtkaID = cboTvrtka.SelectedValue.ToString();
            }
            catch
            {
                StaticVariables.TvrtkaID = "";
            }
        }
    }
}
