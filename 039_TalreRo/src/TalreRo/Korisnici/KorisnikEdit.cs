using System;
using System.Drawing;
using System.Windows.Forms;
using DataEvvarenMaster;

namespace TalreRo
{
    /// <summary>Uređivanje imena, prezimena i e-maila korisnika master baze (OIB se ne mijenja)</summary>
    public class KorisnikEdit : Form
    {
        private Korisnik korisnik;
        private TextBox txtIme = new TextBox();
        private TextBox txtPrezime = new TextBox();
        private TextBox txtEmail = new TextBox();
        private Button btnSpremi = new Button();
        private Button btnOdustani = new Button();

        public KorisnikEdit(Korisnik k)
        {
            korisnik = k;
            Text = "Korisnik " + k.Id;
            ClientSize = new Size(340, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            string[] oznake = { "Ime:", "Prezime:", "Email:" };
            TextBox[] polja = { txtIme, txtPrezime, txtEmail };
            for (int i = 0; i < polja.Length; i++)
            {
                Controls.Add(new Label() { Text = oznake[i], Bounds = new Rectangle(12, 18 + i * 30, 80, 20) });
                polja[i].SetBounds(95, 15 + i * 30, 230, 20);
                Controls.Add(polja[i]);
            }
            txtIme.Text = k.Ime;
            txtPrezime.Text = k.Prezime;
            txtEmail.Text = k.Email;

            btnSpremi.Text = "Spremi";
            btnSpremi.SetBounds(135, 115, 90, 28);
            btnSpremi.Click += btnSpremi_Click;
            btnOdustani.Text = "Odustani";
            btnOdustani.SetBounds(235, 115, 90, 28);
            btnOdustani.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { btnSpremi, btnOdustani });
            CancelButton = btnOdustani;
        }

        private void btnSpremi_Click(object sender, EventArgs e)
        {
            if (txtIme.Text.Trim() == "" || txtPrezime.Text.Trim() == "" || txtEmail.Text.Trim() == "")
            {
                MessageBox.Show("Upišite ime, prezime i email!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            korisnik.Ime = txtIme.Text.Trim();
            korisnik.Prezime = txtPrezime.Text.Trim();
            korisnik.Email = txtEmail.Text.Trim();
            if (MasterDataService.UpdateKorisnik(korisnik))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show("Korisnik nije spremljen!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
