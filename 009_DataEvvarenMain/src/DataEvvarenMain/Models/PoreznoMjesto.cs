/*
 * Record with Id, Naziv, Sifra, Adresa, Napomena and Aktivan, an int PoreznaIspostava_Id next to
 * its virtual PoreznaIspostava reference, an optional Mjesto_Id and a collection of
 * PoslovniSubjekt objects.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class PoreznoMjesto
    {
        public PoreznoMjesto()
        {
            // The set starts empty, so the collection is not null on a new object.
            this.PoslovniSubjekt = new HashSet<PoslovniSubjekt>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public int PoreznaIspostava_Id { get; set; }
        public string Sifra { get; set; }
        public string Adresa { get; set; }
        public Nullable<int> Mjesto_Id { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual PoreznaIspostava PoreznaIspostava { get; set; }
        public virtual ICollection<PoslovniSubjekt> PoslovniSubjekt { get; set; }
    }
}
