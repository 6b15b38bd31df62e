/*
 * Holds a row with an integer key, text, an active flag and a separate Privatno flag, and reaches
 * many PutniNaloziPrijevoznaSredstva rows through a collection that the constructor fills with an
 * empty set.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class PutniNaloziVlasnistvoVozila
    {
        public PutniNaloziVlasnistvoVozila()
        {
            // Because the collection starts empty, callers can add related rows or count them
            // without checking for null first.
            this.PutniNaloziPrijevoznaSredstva = new HashSet<PutniNaloziPrijevoznaSredstva>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public bool Privatno { get; set; }
    
        public virtual ICollection<PutniNaloziPrijevoznaSredstva> PutniNaloziPrijevoznaSredstva { get; set; }
    }
}
