/*
 * Holds an activity-area entry as a code and a name, plus a combined label built from both.
 */
namespace Evvaren.Views.MaticniPodaci
{
    public class PodrucjaDjelatnosti
    {
        public string Oznaka { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Joins code and name with " - ": Oznaka "A" and Naziv "X" give "A - X"; the default
        /// constructor gives " - ".
        /// </summary>
        public string NazivExp
        {
            get { return Oznaka + " - " + Naziv; }
        }

        public PodrucjaDjelatnosti()
        {
            this.Oznaka = "";
            this.Naziv = "";
        }
        
        public PodrucjaDjelatnosti(string oznaka, string naziv)
        {
            this.Naziv = naziv;
            this.Oznaka = oznaka;
        }

    }
}
