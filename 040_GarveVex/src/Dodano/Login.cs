using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMaster;
using DataManager;
using NXFirstRunWizard;
using VizitUserData;

namespace GarveVex
{
    /// <summary>
    /// Prijava korisnika master baze (e-mail i lozinka, SaltedHash). Login(aplikacija, superAdmin) pri pokretanju postavlja
    /// prijavljenog korisnika i njegove tvrtke; Login() (Ctrl+Shift+A) prihvaća samo master administratora.
    /// </summary>
    public class Login : Window
    {
        private readonly TextBox txtKorisnik = new TextBox { Margin = new Thickness(3) };
        private readonly PasswordBox txtLozinka = new PasswordBox { Margin = new Thickness(3) };
        private readonly VizitApplications aplikacija;
        private readonly bool samoAdministrator;

        public Login() : this(VizitApplications.PutniNalozi, true)
        {
        }

        public Login(VizitApplications aplikacija, bool samoAdministrator)
        {
            this.aplikacija = aplikacija;
            this.samoAdministrator = samoAdministrator;
            Title = samoAdministrator ? "Prijava administratora" : "Vizit - prijava";
            Width = 340;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;

            Button btnPrijava = new Button { Content = "Prijava", IsDefault = true, Margin = new Thickness(3), Width = 90 };
            Button btnOdustani = new Button { Content = "Odustani", IsCancel = true, Margin = new Thickness(3), Width = 90 };
            btnPrijava.Click += btnPrijava_Click;
            StackPanel gumbi = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            gumbi.Children.Add(btnPrijava);
            gumbi.Children.Add(btnOdustani);
            StackPanel sp = new StackPanel { Margin = new Thickness(10) };
            sp.Children.Add(new TextBlock { Text = "Korisnik (e-mail):" });
            sp.Children.Add(txtKorisnik);
            sp.Children.Add(new TextBlock { Text = "Lozinka:" });
            sp.Children.Add(txtLozinka);
            sp.Children.Add(gumbi);
            Content = sp;
        }

        private void btnPrijava_Click(object sender, RoutedEventArgs e)
        {
            string poruka = Prijava(txtKorisnik.Text.Trim(), txtLozinka.Password);
            if (poruka != null)
            {
                MessageBox.Show(poruka, "Prijava", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            DialogResult = true;
        }

        /// <summary>Provjera korisnika u master bazi; null kad je prijava uspjela, inače poruka za korisnika.</summary>
        public string Prijava(string korisnik, string lozinka)
        {
            string poruka = SaltedHash.PrijavaMaster(korisnik, lozinka, out Korisnik k);
            if (poruka != null)
                return poruka;

            if (samoAdministrator)
                return k.MasterAdmin && SecurityLogin.CheckIfMasterLogin(k.PasswordIDXSaltedHash, k.Id) ? null : "Korisnik nije administrator!";

            var tvrtke = MasterDataService.GetTvrtkeByKorisnikID(k.Id)
                .Where(t => MasterDataService.GetAplikacijeByTvrtkaID(t.Id).Any(a => a.Id == (int)aplikacija)).ToList();
            if (tvrtke.Count == 0)
                return "Korisnik nema pristup niti jednoj tvrtki s ovom aplikacijom!";

            PutniNaloziStatic.evvarenUser = new EvvarenUser(k.Id, k.Email, k.Ime, k.Prezime, tvrtke, k.Brojac ?? 0, k.MasterAdmin) { SelectedTvrtka = tvrtke[0] };
            ConnectionStringData.EvvarenData_2part = tvrtke[0].Id;
            PutniNaloziStatic.LoggedOn();
            return null;
        }
    }
}
