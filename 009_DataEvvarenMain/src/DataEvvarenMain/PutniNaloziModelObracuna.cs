/*
 * Entity row for a calculation model used by travel order headers. It holds a name, an optional
 * calculation method id, a value in both Vrijednost and VrijednostEUR, and an optional fuel type
 * with its navigation.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PutniNaloziModelObracuna
    {

        /// <summary>
        /// Starts the header collection empty, so it is never null on a freshly constructed object.
        /// </summary>
        public PutniNaloziModelObracuna()
        {
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public Nullable<int> NacinObracuna_Id { get; set; }
        public Nullable<decimal> Vrijednost { get; set; }
        public Nullable<int> VrstaGoriva_Id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> VrijednostEUR { get; set; }

        public virtual PutniNaloziVrstaGoriva PutniNaloziVrstaGoriva { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
    }
}
