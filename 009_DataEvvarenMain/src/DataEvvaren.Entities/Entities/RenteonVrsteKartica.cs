/*
 * Holds a row with a key, a separate IdKartice, text, a marker and an active flag, and reaches
 * many RenteonPravilaKnjizenjaStavke rows through a collection that starts empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class RenteonVrsteKartica
    {
        public RenteonVrsteKartica()
        {
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        /// <summary>
        /// IdKartice is a second integer next to Id, and nothing here keeps the two in step.
        /// </summary>
        public int IdKartice { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
    }
}
