/*
 * A WPF login window built in code. With superAdmin set, it shows only
 * PrijavaKorisnika.PorukaSuperAdmin and a close button, so it can only close without logging in.
 * Otherwise it shows e-mail and password fields and a default Prijava button. That button passes
 * the input and the chosen application to PrijavaKorisnika.Prijava, then shows the returned
 * message or closes with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;

namespace VizitUserData
{
    /// <summary>
    /// Prozor prijave programa (PrijavaKorisnika). Login() i Login(aplikacija, true) su prijava proizvođača (SUPERADMIN):
    /// ona nije dostupna i prozor se uvijek zatvara bez prijave.
    /// </summary>
    public class Login : Window
    {
        private readonly TextBox txtKorisnik = new TextBox { Margin = new Thickness(3) };
        private readonly PasswordBox txtLozinka = new PasswordBox { Margin = new Thickness(3) };
        private readonly VizitApplications aplikacija;

        /// <summary>
        /// The parameterless form is the superAdmin mode for PutniNalozi.
        /// </summary>
        public Login() : this(VizitApplications.PutniNalozi, true)
        {
        }

        public Login(VizitApplications aplikacija, bool superAdmin)
        {
            this.aplikacija = aplikacija;
            Title = "Vizit - prijava";
            Width = 340;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;

            // IsCancel lets Esc or this button close a window opened with ShowDialog, with
            // DialogResult false.
            Button btnOdustani = new Button { Content = superAdmin ? "Zatvori" : "Odustani", IsCancel = true, Margin = new Thickness(3), Width = 90 };
            StackPanel gumbi = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            StackPanel sp = new StackPanel { Margin = new Thickness(10) };
            if (superAdmin)
            {
                sp.Children.Add(new TextBlock { Text = PrijavaKorisnika.PorukaSuperAdmin, Margin = new Thickness(3) });
            }
            else
            {
                // IsDefault makes Enter trigger the login.
                Button btnPrijava = new Button { Content = "Prijava", IsDefault = true, Margin = new Thickness(3), Width = 90 };
                btnPrijava.Click += btnPrijava_Click;
                gumbi.Children.Add(btnPrijava);
                sp.Children.Add(new TextBlock { Text = "Korisnik (e-mail):" });
                sp.Children.Add(txtKorisnik);
                sp.Children.Add(new TextBlock { Text = "Lozinka:" });
                sp.Children.Add(txtLozinka);
            }
            gumbi.Children.Add(btnOdustani);
            sp.Children.Add(gumbi);
            Content = sp;
        }

        private void btnPrijava_Click(object sender, RoutedEventArgs e)
        {
            // The e-mail is trimmed but the password is passed exactly as typed.
            string poruka = PrijavaKorisnika.Prijava(txtKorisnik.Text.Trim(), txtLozinka.Password, aplikacija);
            // A null message means success. Any other message keeps the window open for another
            // try.
            if (poruka != null)
            {
                MessageBox.Show(poruka, "Prijava", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            // Setting DialogResult closes a window opened with ShowDialog. In WPF it throws if the
            // window was opened with Show.
            DialogResult = true;
        }
    }
}
