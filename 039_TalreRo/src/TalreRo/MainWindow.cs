using System.Drawing;
using System.Windows.Forms;
using NXFirstRunWizard;

namespace TalreRo
{
    /// <summary>
    /// Glavni prozor: korisnici (s pravima po tvrtki i aplikaciji), pridruživanje aplikacija i korisnika tvrtkama
    /// (stranice ChangeCompanyApp / ChangeCompanyUser u čarobnjaku, koji ih na "Završi" sprema u master bazu)
    /// </summary>
    public class MainWindow : Form
    {
        private Button btnKorisnici = new Button();
        private Button btnTvrtkeAplikacije = new Button();
        private Button btnTvrtkeKorisnici = new Button();
        private Button btnIzlaz = new Button();

        public MainWindow()
        {
            Text = "TalreRo - korisnici i prava";
            ClientSize = new Size(300, 200);
            StartPosition = FormStartPosition.CenterScreen;

            btnKorisnici.Text = "Korisnici i prava";
            btnTvrtkeAplikacije.Text = "Tvrtke - aplikacije";
            btnTvrtkeKorisnici.Text = "Tvrtke - korisnici";
            btnIzlaz.Text = "Izlaz";
            Button[] gumbi = { btnKorisnici, btnTvrtkeAplikacije, btnTvrtkeKorisnici, btnIzlaz };
            for (int i = 0; i < gumbi.Length; i++)
                gumbi[i].SetBounds(50, 15 + i * 45, 200, 35);
            Controls.AddRange(gumbi);

            btnKorisnici.Click += (s, e) => new Korisnici().Show(this);
            btnTvrtkeAplikacije.Click += (s, e) => new Main(WizardType.vizitChangeCompanyApplication, false).ShowDialog(this);
            btnTvrtkeKorisnici.Click += (s, e) => new Main(WizardType.vizitChangeCompanyUser, false).ShowDialog(this);
            btnIzlaz.Click += (s, e) => Close();
        }
    }
}
