/*
 * A wizard page for the company's moj-eRačun ID and notification e-mail; only the ID is required,
 * and both values are saved to StaticVariables.
 */
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    public class mojEracunPodaci : StranicaOsnova, UCBasic
    {
        private readonly TextBox txtERacunID, txtEmail;

        public mojEracunPodaci()
            : base("moj-eRačun", "Upišite oznaku tvrtke na servisu moj-eRačun i e-mail za obavijesti.")
        {
            txtERacunID = Tekst("moj-eRačun ID:", "txtERacunID");
            // Prefilled with tvrtkaEmail as it is when the page is constructed; Validacija later
            // overwrites tvrtkaEmail with whatever is entered here, even an empty value.
            txtEmail = Tekst("E-mail za obavijesti:", "txtEmail", StaticVariables.tvrtkaEmail);
        }

        public bool Validacija()
        {
            StringBuilder greskaPoruka = new StringBuilder();
            if (txtERacunID.Text.Trim() == "") greskaPoruka.AppendLine("Potrebno je upisati moj-eRačun ID!");
            if (!Provjera(greskaPoruka)) return false;

            StaticVariables.eRacunID = txtERacunID.Text.Trim();
            StaticVariables.tvrtkaEmail = txtEmail.Text.Trim();
            return true;
        }
    }
}
