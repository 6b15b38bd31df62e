/*
 * Holds a row with a key, a separate IdPlacanja, code, description, an active flag and three kind
 * flags, and reaches many RenteonPravilaKnjizenjaStavke rows through a collection that starts
 * empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class RenteonVrstePlacanja
    {
        public RenteonVrstePlacanja()
        {
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        public int IdPlacanja { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// isKartica, isGotovina and isTransakcija are independent bools, so nothing here stops
        /// none or several from being true at once.
        /// </summary>
        public bool isKartica { get; set; }
        public bool isGotovina { get; set; }
        public bool isTransakcija { get; set; }
    
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
    }
}
