/*
 * Represents one OrganizacijskaJedinica with a code, a name, a place and an address. It collects
 * the records tied to it, among them its MjestoTroska entries, Djelatnik, Protokol, the
 * PutniNalozi tables, the DMS sets and both books. The constructor creates each of the eleven
 * collections as an empty HashSet. Its short Id matches the short OrganizacijskaJedinica_Id on
 * MjestoTroska, whose OrganizacijskaJedinica property points back here.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class OrganizacijskaJedinica
    {
        /// <summary>
        /// Filling every set here means that a new unit never has a null collection until a setter
        /// assigns one.
        /// </summary>
        public OrganizacijskaJedinica()
        {
            this.Dokument_MjestoTroska = new HashSet<Dokument_MjestoTroska>();
            this.KontniPlanRaspodjelaMjestaTroska = new HashSet<KontniPlanRaspodjelaMjestaTroska>();
            this.MjestoTroska = new HashSet<MjestoTroska>();
            this.PutniNaloziLokoVoznja = new HashSet<PutniNaloziLokoVoznja>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
            this.Djelatnik = new HashSet<Djelatnik>();
            this.Protokol = new HashSet<Protokol>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
        }
    
        public short Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// An int, like MjestoTroska.Mjesto_Id. It pairs with the Mjesto navigation property.
        /// </summary>
        public int Mjesto_Id { get; set; }
        public string Adresa { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Nullable, unlike MjestoTroska.Osnovno, so code that reads it must handle null as well as
        /// true and false.
        /// </summary>
        public Nullable<bool> Osnovna { get; set; }
    
        public virtual ICollection<Dokument_MjestoTroska> Dokument_MjestoTroska { get; set; }
        public virtual ICollection<KontniPlanRaspodjelaMjestaTroska> KontniPlanRaspodjelaMjestaTroska { get; set; }
        public virtual Mjesto Mjesto { get; set; }
        public virtual ICollection<MjestoTroska> MjestoTroska { get; set; }
        public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual ICollection<Djelatnik> Djelatnik { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
    }
}
