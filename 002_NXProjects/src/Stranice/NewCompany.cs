/*
 * Reuses the PoslovniSubjektPodaci fields and validation under a new-company title and
 * description.
 */
namespace NXFirstRunWizard
{
    public class NewCompany : PoslovniSubjektPodaci
    {
        public NewCompany() : base("Nova tvrtka", "Upišite podatke nove tvrtke. Za nju se stvara nova baza podataka.")
        {
        }
    }
}
