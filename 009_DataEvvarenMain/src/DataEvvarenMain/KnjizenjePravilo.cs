/*
 * Represents a named posting rule and gathers the records that refer to it: documents, its own
 * lines, tax-category links, posting settings and the two book collections. Each of the six sets
 * is created empty in the constructor.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class KnjizenjePravilo
    {
        public KnjizenjePravilo()
        {
            this.Dokument = new HashSet<Dokument>();
            this.KnjizenjePravilo_KatRazrPoreza = new HashSet<KnjizenjePravilo_KatRazrPoreza>();
            this.KnjizenjePraviloStavka = new HashSet<KnjizenjePraviloStavka>();
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
        }
    
        /// <summary>
        /// A short, so ids above 32767 cannot be held. KnjizenjePraviloStavka.KnjizenjePravilo_Id
        /// and KnjizenjePravilo_KatRazrPoreza.PraviloKnjizenjaId, which match this key, are short
        /// as well.
        /// </summary>
        public short Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<Dokument> Dokument { get; set; }
        public virtual ICollection<KnjizenjePravilo_KatRazrPoreza> KnjizenjePravilo_KatRazrPoreza { get; set; }
        public virtual ICollection<KnjizenjePraviloStavka> KnjizenjePraviloStavka { get; set; }
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
    }
}
