/*
 * Dialog that creates a permission group: it checks the entered code and name, inserts a
 * Prava_Razina row through DSKorisnickaPrava, then links every object of the given application to
 * the new group. It returns OK only after the insert succeeds; Odustani and Esc return Cancel
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataEvvarenMain;
using DataServiceKPr;

namespace TalreRo
{
    /// <summary>Nova grupa prava (Prava_Razina) u bazi tvrtke, s objektima aplikacije bez prava (postavljaju se u PravaKorisnika)</summary>
    public class DodajRazinu : Form
    {
        private string aplikacijaID;
        private TextBox txtSifra = new TextBox();
        private TextBox txtNaziv = new TextBox();
        private Button btnSpremi = new Button();
        private Button btnOdustani = new Button();

        public DodajRazinu(string appId)
        {
            aplikacijaID = appId;
            Text = "Nova grupa prava";
            ClientSize = new Size(340, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            Controls.Add(new Label() { Text = "Šifra:", Bounds = new Rectangle(12, 18, 80, 20) });
            txtSifra.SetBounds(95, 15, 100, 20);
            Controls.Add(new Label() { Text = "Naziv:", Bounds = new Rectangle(12, 48, 80, 20) });
            txtNaziv.SetBounds(95, 45, 230, 20);
            btnSpremi.Text = "Spremi";
            btnSpremi.SetBounds(135, 80, 90, 28);
            // Spremi has no DialogResult of its own, so the dialog stays open after a failed check
            // and closes only when the handler sets OK.
            btnSpremi.Click += btnSpremi_Click;
            btnOdustani.Text = "Odustani";
            btnOdustani.SetBounds(235, 80, 90, 28);
            btnOdustani.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtSifra, txtNaziv, btnSpremi, btnOdustani });
            CancelButton = btnOdustani;
        }

        private void btnSpremi_Click(object sender, EventArgs e)
        {
            // Inputs are trimmed in every check and in the insert, so " 10 " is stored and
            // compared as "10".
            if (txtSifra.Text.Trim() == "" || txtNaziv.Text.Trim() == "")
            {
                MessageBox.Show("Upišite šifru i naziv grupe!", "Grupa!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A non-null result means the code is taken; a code that differs only in surrounding
            // spaces counts as taken.
            if (DSKorisnickaPrava.GetPravaRazinabyLevelCode(txtSifra.Text.Trim()) != null)
            {
                MessageBox.Show("Grupa s tom šifrom već postoji!", "Grupa!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int? razinaID = DSKorisnickaPrava.AddPravaRazinaWithReturnRazinID(new Prava_Razina() { Sifra = txtSifra.Text.Trim(), Naziv = txtNaziv.Text.Trim(), Aktivan = 1 });
            if (razinaID == null)
            {
                MessageBox.Show("Grupa nije dodana!", "Grupa!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A null list is treated as empty, so the group is still created with no linked
            // objects.
            List<Prava_Objekt> objekti = DSKorisnickaPrava.GetListuPravaByAppID(aplikacijaID) ?? new List<Prava_Objekt>();
            foreach (Prava_Objekt o in objekti)
                DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt() { Razina_id = razinaID.Value, Objekt_id = o.Objekt_id });
            DialogResult = DialogResult.OK;
        }
    }
}
