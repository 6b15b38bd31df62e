/*
 * Represents one Mjesto row with its Drzava reference and eight collections of entities that point
 * back to it. The constructor fills every collection with an empty HashSet, so code can add to or
 * enumerate a new instance without null checks; assigning a collection through its setter replaces
 * that set. Drzava_Id is a non-nullable short, so every row carries one, while
 * SifrarnikGradoviOpcine_Id is optional.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class Mjesto
    {
        public Mjesto()
        {
            // Each set compares with the element type's default equality, so adding the same
            // instance twice keeps a single entry.
            this.MjestoTroska = new HashSet<MjestoTroska>();
            this.OrganizacijskaJedinica = new HashSet<OrganizacijskaJedinica>();
            this.PartnerKontakt = new HashSet<PartnerKontakt>();
            this.Partner = new HashSet<Partner>();
            this.PartnerLokacija = new HashSet<PartnerLokacija>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
            this.Banka = new HashSet<Banka>();
            this.PoslovniSubjekt = new HashSet<PoslovniSubjekt>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public short Drzava_Id { get; set; }
        public string PozivniBroj { get; set; }
        public string Oznaka { get; set; }
        public string ZIP { get; set; }
        public bool Aktivan { get; set; }
        public string SifraMjesta { get; set; }
        /// <summary>
        /// Nullable, and no navigation property is declared for it in this class.
        /// </summary>
        public Nullable<int> SifrarnikGradoviOpcine_Id { get; set; }
    
        public virtual Drzava Drzava { get; set; }
        public virtual ICollection<MjestoTroska> MjestoTroska { get; set; }
        public virtual ICollection<OrganizacijskaJedinica> OrganizacijskaJedinica { get; set; }
        public virtual ICollection<PartnerKontakt> PartnerKontakt { get; set; }
        public virtual ICollection<Partner> Partner { get; set; }
        public virtual ICollection<PartnerLokacija> PartnerLokacija { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual ICollection<Banka> Banka { get; set; }
        public virtual ICollection<PoslovniSubjekt> PoslovniSubjekt { get; set; }
    }
}
