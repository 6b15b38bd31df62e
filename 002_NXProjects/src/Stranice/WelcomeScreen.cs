/*
 * The opening page; its description names the application unless it is ErpApplications.None, and
 * Validacija always lets the wizard continue.
 */
namespace NXFirstRunWizard
{
    public class WelcomeScreen : StranicaOsnova, UCBasic
    {
        public WelcomeScreen(ErpApplications aplikacija)
            : base("Dobrodošli", "Čarobnjak će pripremiti bazu podataka, tvrtku i korisnika za rad" + (aplikacija == ErpApplications.None ? "" : " aplikacije " + aplikacija) + ".\r\nZa nastavak odaberite \"Dalje\".")
        {
        }

        public bool Validacija()
        {
            return true;
        }
    }
}
