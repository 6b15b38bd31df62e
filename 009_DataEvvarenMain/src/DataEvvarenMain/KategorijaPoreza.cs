/*
 * Holds one tax category record with its description and flags, plus the sets of records that
 * refer to it: posting-rule links, tax rates, posting settings and four tax breakdown collections.
 * The constructor fills each of the seven collections with an empty HashSet, so callers can add to
 * them straight away without a null check.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class KategorijaPoreza
    {
        /// <summary>
        /// Each collection starts empty rather than null. A setter can still replace one later with
        /// null or with another ICollection type.
        /// </summary>
        public KategorijaPoreza()
        {
            this.KnjizenjePravilo_KatRazrPoreza = new HashSet<KnjizenjePravilo_KatRazrPoreza>();
            this.PoreznaStopa = new HashSet<PoreznaStopa>();
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.RazradaPorezaIRA = new HashSet<RazradaPorezaIRA>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.RazradaPorezaUra = new HashSet<RazradaPorezaUra>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
        }
    
        public int Id { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Nullable, so unlike Aktivan it has a third state, null, besides true and false.
        /// </summary>
        public Nullable<bool> Neograniceno { get; set; }
        public bool OslobadjajucaKategorija { get; set; }
    
        public virtual ICollection<KnjizenjePravilo_KatRazrPoreza> KnjizenjePravilo_KatRazrPoreza { get; set; }
        public virtual ICollection<PoreznaStopa> PoreznaStopa { get; set; }
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<RazradaPorezaIRA> RazradaPorezaIRA { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual ICollection<RazradaPorezaUra> RazradaPorezaUra { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
    }
}
