/*
 * Represents one MjestoTroska with a code, a name, a place and an organisational unit. It holds
 * the sets of many record types that refer to it, from BlagajnaUplatniceIsplatnice and
 * Dokument_MjestoTroska to Djelatnik, Dnevnik, KnjigaIra and KnjigaUra. The constructor gives all
 * fourteen collections an empty HashSet. The two reference fields pair with navigation properties:
 * Mjesto_Id with Mjesto, and OrganizacijskaJedinica_Id with OrganizacijskaJedinica.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class MjestoTroska
    {
        /// <summary>
        /// Every collection starts empty rather than null, so code that loops over or adds to a new
        /// instance needs no null check. A HashSet keeps the same object only once, even if it is
        /// added twice.
        /// </summary>
        public MjestoTroska()
        {
            this.BlagajnaUplatniceIsplatnice = new HashSet<BlagajnaUplatniceIsplatnice>();
            this.Dokument_MjestoTroska = new HashSet<Dokument_MjestoTroska>();
            this.KontniPlanRaspodjelaMjestaTroska = new HashSet<KontniPlanRaspodjelaMjestaTroska>();
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.ProtokolKontiranje = new HashSet<ProtokolKontiranje>();
            this.PutniNaloziLokoVoznja = new HashSet<PutniNaloziLokoVoznja>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
            this.Djelatnik = new HashSet<Djelatnik>();
            this.Protokol = new HashSet<Protokol>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
            this.EskulapPoslovnice = new HashSet<EskulapPoslovnice>();
        }
    
        public short Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public int Mjesto_Id { get; set; }
        /// <summary>
        /// A short, the same type as OrganizacijskaJedinica.Id. The MjestoTroska set on
        /// OrganizacijskaJedinica is the other side of this link.
        /// </summary>
        public short OrganizacijskaJedinica_Id { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// A plain bool. OrganizacijskaJedinica.Osnovna is nullable, so the two similar flags
        /// differ in whether null is allowed.
        /// </summary>
        public bool Osnovno { get; set; }
    
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
        public virtual ICollection<Dokument_MjestoTroska> Dokument_MjestoTroska { get; set; }
        public virtual ICollection<KontniPlanRaspodjelaMjestaTroska> KontniPlanRaspodjelaMjestaTroska { get; set; }
        public virtual Mjesto Mjesto { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<ProtokolKontiranje> ProtokolKontiranje { get; set; }
        public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual ICollection<Djelatnik> Djelatnik { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
        public virtual ICollection<EskulapPoslovnice> EskulapPoslovnice { get; set; }
    }
}
