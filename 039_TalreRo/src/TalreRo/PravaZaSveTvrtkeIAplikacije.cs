using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using DataEvvarenMain;
using DataEvvarenMaster;
using DataServiceKPr;

namespace TalreRo
{
    /// <summary>
    /// Ista grupa prava (po šifri) korisniku u više tvrtki i/ili aplikacija: tvrtkaID "0" = sve tvrtke korisnika
    /// (ili zadane tvrtke), aplikacijaID "0" = sve aplikacije pridružene tvrtki
    /// </summary>
    public class PravaZaSveTvrtkeIAplikacije : Form
    {
        private string korisnikID;
        private string aplikacijaID;
        private List<Tvrtka> tvrtkeZaPrava = new List<Tvrtka>();
        private ComboBox cboRazina = new ComboBox();
        private Button btnPrihvati = new Button();
        private Button btnOdustani = new Button();

        public PravaZaSveTvrtkeIAplikacije(string korisnikID, string aplikacijaID, string tvrtkaID, List<Tvrtka> tvrtke)
        {
            this.korisnikID = korisnikID;
            this.aplikacijaID = aplikacijaID;
            Text = "Prava korisnika za više tvrtki i aplikacija";
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            if (tvrtkaID == "0")
                tvrtkeZaPrava = tvrtke ?? MasterDataService.GetTvrtkeByKorisnikID(korisnikID) ?? new List<Tvrtka>();
            else
            {
                Tvrtka t = MasterDataService.GetTvrtkaByID(tvrtkaID);
                if (t != null) tvrtkeZaPrava.Add(t);
            }

            Controls.Add(new Label() { Text = "Korisnik: " + korisnikID, Bounds = new Rectangle(12, 12, 400, 20) });
            Controls.Add(new Label() { Text = "Tvrtke: " + (tvrtkaID == "0" ? "sve (" + tvrtkeZaPrava.Count + ")" : string.Join(", ", tvrtkeZaPrava.Select(x => x.Naziv))), Bounds = new Rectangle(12, 36, 400, 20) });
            Controls.Add(new Label() { Text = "Aplikacije: " + (aplikacijaID == "0" ? "sve aplikacije tvrtke" : aplikacijaID), Bounds = new Rectangle(12, 60, 400, 20) });
            Controls.Add(new Label() { Text = "Grupa prava:", Bounds = new Rectangle(12, 93, 90, 20) });
            cboRazina.SetBounds(105, 90, 300, 21);
            cboRazina.DropDownStyle = ComboBoxStyle.DropDownList;
            btnPrihvati.Text = "Prihvati";
            btnPrihvati.SetBounds(215, 130, 90, 28);
            btnPrihvati.Click += btnPrihvati_Click;
            btnOdustani.Text = "Odustani";
            btnOdustani.SetBounds(315, 130, 90, 28);
            btnOdustani.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { cboRazina, btnPrihvati, btnOdustani });
            CancelButton = btnOdustani;

            // grupe se biraju po šifri; popis je iz baze prve tvrtke
            if (tvrtkeZaPrava.Count > 0)
            {
                ConnectionStringData.EvvarenData_2part = tvrtkeZaPrava[0].Id;
                cboRazina.DisplayMember = "Naziv";
                cboRazina.ValueMember = "Sifra";
                cboRazina.DataSource = (DSKorisnickaPrava.GetListuRazina() ?? new List<Prava_Razina>()).Where(x => x.Sifra != "0").ToList();
            }
        }

        private void btnPrihvati_Click(object sender, EventArgs e)
        {
            string sifra = cboRazina.SelectedValue as string;
            if (sifra == null)
            {
                MessageBox.Show("Odaberite grupu prava!", "Prava!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int postavljeno = 0, nijePostavljeno = 0;
            Cursor = Cursors.WaitCursor;
            foreach (Tvrtka t in tvrtkeZaPrava)
            {
                ConnectionStringData.EvvarenData_2part = t.Id;
                Prava_Razina razina = DSKorisnickaPrava.GetPravaRazinabyLevelCode(sifra);
                List<int> aplikacije = aplikacijaID == "0"
                    ? (MasterDataService.GetAplikacijeByTvrtkaID(t.Id) ?? new List<Aplikacija>()).Select(x => (int)x.Id).ToList()
                    : new List<int>() { int.Parse(aplikacijaID) };
                foreach (int aplID in aplikacije)
                {
                    if (razina != null && PostaviRazinu(razina.Id, aplID)) postavljeno++;
                    else nijePostavljeno++;
                }
            }
            Cursor = Cursors.Default;
            MessageBox.Show("Grupa prava postavljena: " + postavljeno + "\r\nNije postavljena: " + nijePostavljeno, "Prava!", MessageBoxButtons.OK,
                nijePostavljeno == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation);
            if (nijePostavljeno == 0)
                DialogResult = DialogResult.OK;
        }

        private bool PostaviRazinu(int razinaID, int aplID)
        {
            Prava_Razina_Korisnik novo = new Prava_Razina_Korisnik() { Korisnik_id = korisnikID, Razina_Id = razinaID, Aplikacija_Id = aplID };
            Prava_Razina_Korisnik postojece = DSKorisnickaPrava.GetRazinaItemByKorisnikID(korisnikID, aplID);
            if (postojece == null)
                return DSKorisnickaPrava.ADDPrava_Razina_Korisnik(novo);
            return DSKorisnickaPrava.UpdatePrava_Razina_Korisnik(postojece, novo);
        }
    }
}
