using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    /// <summary>Zajednički izgled stranica čarobnjaka: naslov, opis i redovi "oznaka: kontrola".</summary>
    public class StranicaOsnova : UserControl
    {
        protected readonly TableLayoutPanel tablica = new TableLayoutPanel();
        protected readonly Label lblOpis = new Label();

        public StranicaOsnova(string naslov, string opis)
        {
            BackColor = Color.White;
            Size = new Size(779, 468);
            tablica.Dock = DockStyle.Top;
            tablica.AutoSize = true;
            tablica.ColumnCount = 2;
            tablica.Padding = new Padding(15, 5, 15, 5);
            tablica.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
            tablica.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            lblOpis.Text = opis;
            lblOpis.Dock = DockStyle.Top;
            lblOpis.Height = 50;
            lblOpis.Padding = new Padding(15, 10, 15, 0);
            Label lblNaslov = new Label();
            lblNaslov.Text = naslov;
            lblNaslov.Dock = DockStyle.Top;
            lblNaslov.Height = 55;
            lblNaslov.Padding = new Padding(15, 0, 0, 0);
            lblNaslov.TextAlign = ContentAlignment.MiddleLeft;
            lblNaslov.BackColor = Color.SteelBlue;
            lblNaslov.ForeColor = Color.White;
            lblNaslov.Font = new Font("Microsoft Sans Serif", 14F);
            Controls.Add(tablica);
            Controls.Add(lblOpis);
            Controls.Add(lblNaslov);
        }

        protected T Dodaj<T>(string oznaka, T kontrola, string ime) where T : Control
        {
            kontrola.Name = ime;
            if (kontrola.Width < 380) kontrola.Width = 380;
            tablica.Controls.Add(new Label { Text = oznaka, AutoSize = true, Anchor = AnchorStyles.Left, Visible = kontrola.Visible });
            tablica.Controls.Add(kontrola);
            return kontrola;
        }

        protected TextBox Tekst(string oznaka, string ime, string vrijednost = "", bool lozinka = false)
        {
            TextBox txt = Dodaj(oznaka, new TextBox { Text = vrijednost, UseSystemPasswordChar = lozinka }, ime);
            txt.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) SendKeys.Send("{TAB}"); };
            return txt;
        }

        protected CheckBox Kvacica(string tekst, string ime, bool vrijednost)
        {
            return Dodaj("", new CheckBox { Text = tekst, Checked = vrijednost, AutoSize = true }, ime);
        }

        protected DataGridView Tablica(string oznaka, string ime)
        {
            return Dodaj(oznaka, new DataGridView { Height = 220, Width = 500, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill }, ime);
        }

        protected static bool Provjera(StringBuilder greskaPoruka)
        {
            if (greskaPoruka.Length > 0)
            {
                MessageBox.Show("Podaci nisu ispravni:\r\n " + greskaPoruka.ToString(), "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        protected static bool JeOIB(string oib)
        {
            if (oib == null || oib.Length != 11) return false;
            foreach (char c in oib)
            {
                if (!char.IsDigit(c)) return false;
            }
            return true;
        }
    }
}
