/*
 * A wizard page collecting the application user's OIB, name, e-mail and password. Validacija
 * gathers every problem into one message. Only when all checks pass does it copy the values into
 * the korisnik fields of StaticVariables.
 */
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    public class NewUser : StranicaOsnova, UCBasic
    {
        private readonly TextBox txtOIB, txtIme, txtPrezime, txtEmail, txtLozinka, txtLozinka2;

        public NewUser()
            : base("Novi korisnik", "Upišite podatke korisnika. Korisnik se prijavljuje e-mailom i lozinkom.")
        {
            txtOIB = Tekst("OIB korisnika:", "txtOIB");
            txtIme = Tekst("Ime:", "txtIme");
            txtPrezime = Tekst("Prezime:", "txtPrezime");
            txtEmail = Tekst("E-mail:", "txtEmail");
            txtLozinka = Tekst("Lozinka:", "txtLozinka", "", true);
            txtLozinka2 = Tekst("Ponovljena lozinka:", "txtLozinka2", "", true);
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            // The OIB check uses the trimmed text, so surrounding spaces do not make it fail.
            if (!JeOIB(txtOIB.Text.Trim())) greskaPoruka.AppendLine("OIB korisnika mora imati 11 znamenki!");
            if (txtIme.Text.Trim() == "") greskaPoruka.AppendLine("Potrebno je upisati ime!");
            if (txtPrezime.Text.Trim() == "") greskaPoruka.AppendLine("Potrebno je upisati prezime!");
            // The e-mail test only looks for an '@', so for example "a@" passes.
            if (!txtEmail.Text.Contains("@")) greskaPoruka.AppendLine("Potrebno je upisati ispravan e-mail!");
            // A mismatch is reported only when the first password is non-empty, so an empty
            // password produces a single message.
            if (txtLozinka.Text == "") greskaPoruka.AppendLine("Potrebno je upisati lozinku!");
            else if (txtLozinka.Text != txtLozinka2.Text) greskaPoruka.AppendLine("Lozinke se ne podudaraju!");
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.korisnikOIB = txtOIB.Text.Trim();
            StaticVariables.korisnikIme = txtIme.Text.Trim();
            StaticVariables.korisnikPrezime = txtPrezime.Text.Trim();
            StaticVariables.korisnikEmail = txtEmail.Text.Trim();
            // The password is stored untrimmed, unlike the other fields, so leading or trailing
            // spaces remain part of it.
            StaticVariables.korisnikLozinka = txtLozinka.Text;
            return true;
        }
    }
}
