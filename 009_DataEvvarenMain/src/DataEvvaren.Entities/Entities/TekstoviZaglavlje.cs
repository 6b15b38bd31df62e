/*
 * Holds a header with a key, a text code and a description, and reaches its TekstoviStavke rows
 * through a collection that starts empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class TekstoviZaglavlje
    {
        public TekstoviZaglavlje()
        {
            // An empty set lets items be added straight after construction.
            this.TekstoviStavke = new HashSet<TekstoviStavke>();
        }

        public int Id { get; set; }
        public string KodTeksta { get; set; }
        public string Opis { get; set; }
    
        public virtual ICollection<TekstoviStavke> TekstoviStavke { get; set; }
    }
}
