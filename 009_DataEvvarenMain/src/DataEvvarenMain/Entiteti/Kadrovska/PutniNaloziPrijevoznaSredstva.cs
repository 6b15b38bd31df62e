/*
 * An entity with an Id, Naziv, RegOznaka, an Aktivan flag, an optional PocetnaKilometraza and two
 * optional foreign keys, each paired with a navigation reference, plus four collections of related
 * records. The constructor gives every collection an empty HashSet, and NazivExp builds a display
 * label from Naziv and RegOznaka.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class PutniNaloziPrijevoznaSredstva
    {
        public PutniNaloziPrijevoznaSredstva()
        {
            this.PutniNaloziLokoVoznja = new HashSet<PutniNaloziLokoVoznja>();
            // PutniNaloziLokoVoznja1 is a second collection of the same type, so this entity takes
            // part in two separate relationships with PutniNaloziLokoVoznja.
            this.PutniNaloziLokoVoznja1 = new HashSet<PutniNaloziLokoVoznja>();
            this.PutniNaloziStavke = new HashSet<PutniNaloziStavke>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string RegOznaka { get; set; }
        public Nullable<int> Vlasnistvo_Id { get; set; }
        public Nullable<int> Kategorija_Id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> PocetnaKilometraza { get; set; }
    
        public virtual PutniNaloziKategorijaVozila PutniNaloziKategorijaVozila { get; set; }
        public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
        public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja1 { get; set; }
        public virtual PutniNaloziVlasnistvoVozila PutniNaloziVlasnistvoVozila { get; set; }
        public virtual ICollection<PutniNaloziStavke> PutniNaloziStavke { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        
        /// <summary>
        /// Example: Naziv "A" and RegOznaka "B1" give "A ( B1 )"; a null part is concatenated as an
        /// empty string, so no exception is thrown.
        /// </summary>
        public string NazivExp { get { return this.Naziv + " ( " + this.RegOznaka + " )"; } }
    }
}
