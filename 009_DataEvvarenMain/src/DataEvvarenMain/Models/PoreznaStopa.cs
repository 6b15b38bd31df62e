/*
 * Record with a decimal Iznos, a required DatumStart, an optional DatumKraj, an Aktivan flag,
 * optional Ulazni and Izlazni position ids and a reference to a KategorijaPoreza. It also exposes
 * eight collections of related records. The constructor creates each of them as an empty HashSet,
 * so they can be enumerated or added to straight away without a null check.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class PoreznaStopa
    {
        /// <summary>
        /// Every collection here starts as an empty HashSet. Adding the same instance twice to one
        /// of them keeps only one entry, because a set ignores duplicates.
        /// </summary>
        public PoreznaStopa()
        {
            this.eRacunArtikal = new HashSet<eRacunArtikal>();
            this.RazradaPorezaIRA = new HashSet<RazradaPorezaIRA>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.RazradaPorezaUra = new HashSet<RazradaPorezaUra>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();
        }
    
        public int Id { get; set; }
        public int KategorijaPorezaId { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Iznos is a non-nullable decimal, so a new object holds 0 until it is set.
        /// </summary>
        public decimal Iznos { get; set; }
        public System.DateTime DatumStart { get; set; }
        /// <summary>
        /// A null DatumKraj leaves the end open. DatumStart cannot be null and holds
        /// DateTime.MinValue on a new object.
        /// </summary>
        public Nullable<System.DateTime> DatumKraj { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// These are two separate optional ids, one for Ulazni and one for Izlazni. Either one may
        /// be null on its own.
        /// </summary>
        public Nullable<int> PozicijaPDVId_Ulazni { get; set; }
        public Nullable<int> PozicijaPDVId_Izlazni { get; set; }
        /// <summary>
        /// Osnovna is nullable, so null, true and false are all possible values.
        /// </summary>
        public Nullable<bool> Osnovna { get; set; }
    
        public virtual ICollection<eRacunArtikal> eRacunArtikal { get; set; }
        public virtual KategorijaPoreza KategorijaPoreza { get; set; }
        public virtual ICollection<RazradaPorezaIRA> RazradaPorezaIRA { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual ICollection<RazradaPorezaUra> RazradaPorezaUra { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
