/*
 * Entity with Sifra, OznakaUgovora, values in base and foreign form, a Tecaj, dates and an
 * optional Partner and Valuta. It holds six child collections, which the constructor starts as
 * empty HashSets. ProjektExp builds one display string from the code, the marking and the partner
 * name.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class FinProjekti
    {
        /// <summary>
        /// The format is Sifra, " (", OznakaUgovora, ") ", then the partner's Naziv. For example,
        /// "P1" and "U-7" with no PartnerId give "P1 (U-7) " with a trailing space. Partner is
        /// dereferenced only when PartnerId has a value, so it must then be loaded.
        /// </summary>
        public string ProjektExp
        {
            get
            {
                return Sifra + " (" + OznakaUgovora + ") " + (PartnerId.HasValue ? Partner.Naziv : "");
            }
        }

        public FinProjekti()
        {
            // Empty sets let related rows be added to a new instance without null checks.
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.Uplata = new HashSet<Uplata>();
            this.Protokol = new HashSet<Protokol>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
        }
    
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string OznakaUgovora { get; set; }
        public Nullable<decimal> Vrijednost { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<System.DateTime> DatumPocetka { get; set; }
        public Nullable<System.DateTime> DatumZavrsetka { get; set; }
        public Nullable<System.DateTime> RokDatum { get; set; }
        public Nullable<int> PartnerId { get; set; }
        /// <summary>
        /// JeAktivan is separate from the non-nullable Aktivan below; nothing here ties the two
        /// together.
        /// </summary>
        public Nullable<bool> JeAktivan { get; set; }
        public string Napomena { get; set; }
        public Nullable<decimal> Tecaj { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> VrijednostDevizno { get; set; }
    
        public virtual Partner Partner { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
    }
}
