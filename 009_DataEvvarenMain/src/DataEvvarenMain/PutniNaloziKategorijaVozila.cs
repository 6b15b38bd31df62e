/*
 * Entity row for a vehicle category. RacunanjeKilometraze is a per-category switch, and the row
 * has collections of the transport means and travel order items that refer to it.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PutniNaloziKategorijaVozila
    {

        /// <summary>
        /// Both navigation collections start as empty HashSets, so a new instance can be enumerated
        /// or added to before anything is loaded.
        /// </summary>
        public PutniNaloziKategorijaVozila()
        {
            this.PutniNaloziPrijevoznaSredstva = new HashSet<PutniNaloziPrijevoznaSredstva>();
            this.PutniNaloziStavke = new HashSet<PutniNaloziStavke>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool RacunanjeKilometraze { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<PutniNaloziPrijevoznaSredstva> PutniNaloziPrijevoznaSredstva { get; set; }
        public virtual ICollection<PutniNaloziStavke> PutniNaloziStavke { get; set; }
    }
}
