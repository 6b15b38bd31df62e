using System;
using System.Drawing;
using System.Windows.Forms;
using LanroRix;

namespace GarveVex
{
    /// <summary>
    /// Registracija programa: prikazuje serijski broj instalacije; upisani registracijski ključ provjerava se prema
    /// serijskom broju (LanroRix RegV1Validation) i tek ispravan sprema u registry. Ključ izdaje proizvođač.
    /// </summary>
    public class Registration : Form
    {
        private readonly string serijskiBroj;
        private readonly TextBox txtKljuc = new TextBox();

        public Registration(string serijskiBroj, string naslov, bool samoPrikaz)
        {
            this.serijskiBroj = serijskiBroj;
            Text = naslov + " - registracija";
            ClientSize = new Size(420, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            Label lblSerijski = new Label { Text = "Serijski broj:", Bounds = new Rectangle(12, 15, 110, 20) };
            TextBox txtSerijski = new TextBox { Text = serijskiBroj, ReadOnly = true, Bounds = new Rectangle(125, 12, 280, 20) };
            Label lblKljuc = new Label { Text = "Registracijski ključ:", Bounds = new Rectangle(12, 48, 110, 20) };
            txtKljuc.Bounds = new Rectangle(125, 45, 280, 20);
            txtKljuc.ReadOnly = samoPrikaz;
            Button btnRegistriraj = new Button { Text = "Registriraj", Bounds = new Rectangle(205, 85, 95, 28), Enabled = !samoPrikaz };
            Button btnOdustani = new Button { Text = "Odustani", Bounds = new Rectangle(310, 85, 95, 28), DialogResult = DialogResult.Cancel };
            btnRegistriraj.Click += btnRegistriraj_Click;
            Controls.AddRange(new Control[] { lblSerijski, txtSerijski, lblKljuc, txtKljuc, btnRegistriraj, btnOdustani });
            AcceptButton = btnRegistriraj;
            CancelButton = btnOdustani;
        }

        private void btnRegistriraj_Click(object sender, EventArgs e)
        {
            string kljuc = txtKljuc.Text.Trim();
            bool ispravan;
            try
            {
                ispravan = kljuc != "" && new RegV1Validation().IsRegKeyValid(serijskiBroj, kljuc);
            }
            catch
            {
                ispravan = false;
            }
            if (!ispravan)
            {
                MessageBox.Show("Registracijski ključ nije ispravan za ovaj serijski broj!", "Registracija", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            GetSetRegistryValues.SetLicenceKey(kljuc);
            DialogResult = DialogResult.OK;
        }
    }
}
