/*
 * Holds a row with a key, a separate IdPoslovnice, code, description, address and an active flag,
 * and reaches many RenteonPravilaKnjizenjaStavke rows through a collection that starts empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class RenteonPoslovnice
    {
        public RenteonPoslovnice()
        {
            // An empty set here lets callers add or count rows at once.
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        /// <summary>
        /// IdPoslovnice is kept apart from Id, so lookups by one do not match on the other.
        /// </summary>
        public int IdPoslovnice { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }
        public string Adresa { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
    }
}
