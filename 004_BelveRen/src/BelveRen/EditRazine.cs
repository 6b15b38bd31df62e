using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataEvvarenMain;
using DataServiceKPr;

namespace BelveRen
{
    /// <summary>
    /// Uređivanje grupa (razina) prava: naziv i aktivnost; brisanje grupe uz prebacivanje njenih korisnika na odabranu grupu
    /// </summary>
    public class EditRazine : Form
    {
        private DataGridView dgvRazine = new DataGridView();
        private ComboBox cboZamjena = new ComboBox();
        private Button btnSpremi = new Button();
        private Button btnObrisi = new Button();
        private Button btnZatvori = new Button();
        private List<Prava_Razina> listaRazina = new List<Prava_Razina>();

        public EditRazine()
        {
            Text = "Uređivanje grupa";
            Width = 520;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;

            dgvRazine.Dock = DockStyle.Top;
            dgvRazine.Height = 300;
            dgvRazine.AutoGenerateColumns = false;
            dgvRazine.AllowUserToAddRows = false;
            dgvRazine.AllowUserToDeleteRows = false;
            dgvRazine.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Sifra", HeaderText = "Šifra", ReadOnly = true });
            dgvRazine.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Naziv", HeaderText = "Naziv", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRazine.Columns.Add(new DataGridViewCheckBoxColumn() { DataPropertyName = "Aktivan", HeaderText = "Aktivna", TrueValue = 1L, FalseValue = 0L });

            cboZamjena.SetBounds(10, 310, 200, 24);
            cboZamjena.DropDownStyle = ComboBoxStyle.DropDownList;
            btnObrisi.SetBounds(220, 309, 90, 26);
            btnObrisi.Text = "Obriši";
            btnSpremi.SetBounds(10, 345, 90, 26);
            btnSpremi.Text = "Spremi";
            btnZatvori.SetBounds(400, 345, 90, 26);
            btnZatvori.Text = "Zatvori";
            btnSpremi.Click += btnSpremi_Click;
            btnObrisi.Click += btnObrisi_Click;
            btnZatvori.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { dgvRazine, cboZamjena, btnObrisi, btnSpremi, btnZatvori });
            LoadRazine();
        }

        private void LoadRazine()
        {
            try
            {
                listaRazina = (DSKorisnickaPrava.GetListuRazina() ?? new List<Prava_Razina>()).Where(x => x.Sifra != "0").ToList();
                dgvRazine.DataSource = null;
                dgvRazine.DataSource = listaRazina;
                cboZamjena.DataSource = null;
                cboZamjena.DataSource = listaRazina.ToList();
                cboZamjena.DisplayMember = "Naziv";
                cboZamjena.ValueMember = "Sifra";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSpremi_Click(object sender, EventArgs e)
        {
            dgvRazine.EndEdit();
            bool uspjeh = true;
            foreach (var razina in listaRazina)
            {
                uspjeh &= DSKorisnickaPrava.UpdatePravaRazina(razina);
            }
            if (uspjeh)
                MessageBox.Show("Grupe uspješno izmijenjene!", "Uspjeh!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Greška prilikom spremanja grupa!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            LoadRazine();
        }

        private void btnObrisi_Click(object sender, EventArgs e)
        {
            var razina = dgvRazine.CurrentRow?.DataBoundItem as Prava_Razina;
            var zamjena = cboZamjena.SelectedItem as Prava_Razina;
            if (razina == null)
                return;
            if (zamjena == null)
            {
                MessageBox.Show("Odaberite grupu na koju se prebacuju korisnici!", "Grupe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Obrisati grupu " + razina.Naziv + "? Korisnici prelaze u grupu " + zamjena.Naziv + ".", "Brisanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (!DSKorisnickaPrava.RemoveRazinaWithAllHandles(razina, zamjena.Sifra))
                MessageBox.Show("Greška prilikom brisanja grupe!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            LoadRazine();
        }
    }
}
