/*
 * A wizard page for the SQL Server name and an optional SQL login. Validacija requires only a
 * server name. It writes back the trimmed server and user and the untrimmed password.
 */
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    public class UserAndServer : StranicaOsnova, UCBasic
    {
        private readonly TextBox txtServer, txtKorisnik, txtLozinka;

        public UserAndServer()
            : base("SQL Server", "Upišite SQL Server na kojem će biti baze podataka. Bez SQL korisnika koristi se Windows prijava.")
        {
            // Prefilled from StaticVariables, so returning to the page shows the earlier input.
            txtServer = Tekst("SQL Server:", "txtServer", StaticVariables.serverName);
            txtKorisnik = Tekst("SQL korisnik:", "txtKorisnik", StaticVariables.serverUser);
            txtLozinka = Tekst("SQL lozinka:", "txtLozinka", StaticVariables.serverPass, true);
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            if (txtServer.Text.Trim() == "")
            {
                greskaPoruka.AppendLine("Potrebno je upisati SQL Server!");
            }
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.serverName = txtServer.Text.Trim();
            StaticVariables.serverUser = txtKorisnik.Text.Trim();
            StaticVariables.serverPass = txtLozinka.Text;
            return true;
        }
    }
}
