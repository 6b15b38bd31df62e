/*
 * Holds two strings, Naziv and Vrijednost, set by the constructor and later readable and writable
 * through plain properties with no checks.
 */
namespace HelpManager.HelpBussinessClasses
{
    public class BVrstaRacuna
    {
        private string _naziv;
        private string _vrijednost;

        public string Naziv
        {
            get => _naziv;
            set => _naziv = value;
        }

        public string Vrijednost
        {
            get => _vrijednost;
            set => _vrijednost = value;
        }

        public BVrstaRacuna(string naziv, string vrijednost)
        {
            _naziv = naziv;
            _vrijednost = vrijednost;
        }
    }
}
