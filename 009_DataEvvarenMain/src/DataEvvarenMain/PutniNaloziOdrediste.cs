/*
 * Entity row for a travel destination with a short key and an optional country. Items and headers
 * each refer to it through two separate relationships.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PutniNaloziOdrediste
    {


        /// <summary>
        /// Each of the four collections starts as an empty HashSet, so none is null on a new
        /// instance.
        /// </summary>
        public PutniNaloziOdrediste()
        {
            this.PutniNaloziStavke = new HashSet<PutniNaloziStavke>();
            this.PutniNaloziStavke1 = new HashSet<PutniNaloziStavke>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
            this.PutniNaloziZaglavlje1 = new HashSet<PutniNaloziZaglavlje>();
        }

        public short Id { get; set; }
        public string Naziv { get; set; }
        public Nullable<short> Drzava_Id { get; set; }
        public bool Aktivan { get; set; }

        public virtual Drzava Drzava { get; set; }
        public virtual ICollection<PutniNaloziStavke> PutniNaloziStavke { get; set; }
        /// <summary>
        /// PutniNaloziStavke1 and PutniNaloziZaglavlje1 are second navigations of the same entity
        /// types. They are kept apart from the unsuffixed collections because they are different
        /// relationships.
        /// </summary>
        public virtual ICollection<PutniNaloziStavke> PutniNaloziStavke1 { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje1 { get; set; }
    }
}
