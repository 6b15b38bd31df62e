/*
 * Dialog that checks only that the new password is filled in and typed the same twice, then
 * exposes both entries; a cancelled dialog leaves both properties empty.
 */
using System.Windows;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Upis trenutne i nove lozinke; s novaBezStare = true (administrator postavlja lozinku) trenutna se ne traži.
    /// Provjeru trenutne lozinke i spremanje radi pozivatelj.
    /// </summary>
    public partial class NXChangePass : Window
    {
        public string OldPassword { get; private set; } = string.Empty;

        public string NewPassword { get; private set; } = string.Empty;

        public NXChangePass(bool novaBezStare = false)
        {
            InitializeComponent();
            if (novaBezStare)
            {
                lblStaraLozinka.Visibility = Visibility.Collapsed;
                txtStaraLozinka.Visibility = Visibility.Collapsed;
            }
        }

        private void btnSpremi_Click(object sender, RoutedEventArgs e)
        {
            // A failed check shows a message and keeps the dialog open.
            if (txtNovaLozinka.Password == string.Empty)
            {
                NXMsgBox.Show("Nova lozinka nije upisana!", "Lozinka", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (txtNovaLozinka.Password != txtPonovljenaLozinka.Password)
            {
                NXMsgBox.Show("Ponovljena lozinka se ne podudara s novom lozinkom!", "Lozinka", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The old-password box is read even when hidden, so OldPassword then holds whatever
            // that box contains, normally an empty string.
            OldPassword = txtStaraLozinka.Password;
            NewPassword = txtNovaLozinka.Password;
            DialogResult = true;
        }
    }
}
