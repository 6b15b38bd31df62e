/*
 * Holds one row of tax amounts tied to a required KnjigaIraId. It has a base amount, deductible
 * and non-deductible tax amounts and a deductible base, each with a nullable EUR mirror, plus
 * optional category, rate and position ids that each have a matching navigation property.
 */
using System;

namespace DataEvvarenMain
{
    public partial class RazradaPorezaIRA
    {
        public int Id { get; set; }
        public int KnjigaIraId { get; set; }
        public Nullable<int> KategorijaPoreza_Id { get; set; }
        /// <summary>
        /// PoreznaStopaId is nullable here but is a plain int in RazradaPorezaUra and
        /// RazradaPorezaProtokol, so code that copies between them must handle null.
        /// </summary>
        public Nullable<int> PoreznaStopaId { get; set; }
        /// <summary>
        /// The rate name and value are stored on the row next to the rate id, so they can hold
        /// values apart from the linked PoreznaStopa.
        /// </summary>
        public string NazivPorezneStope { get; set; }
        public Nullable<decimal> VrijednostPorezneStope { get; set; }
        public Nullable<int> PozicijaPdvId { get; set; }
        public decimal IznosOsnovica { get; set; }
        public decimal IznosPorezMozeOdbiti { get; set; }
        public decimal IznosPorezNeMozeOdbiti { get; set; }
        public bool ReverseCharge { get; set; }
        public bool Aktivan { get; set; }
        public decimal OsnovicaMozeSeOdbiti { get; set; }
        public Nullable<decimal> IznosOsnovicaEUR { get; set; }
        /// <summary>
        /// The EUR names here include "Se" (IznosPorezMozeSeOdbitiEUR), unlike
        /// RazradaPorezaProtokol, so field-by-field copies must be mapped by hand.
        /// </summary>
        public Nullable<decimal> IznosPorezMozeSeOdbitiEUR { get; set; }
        public Nullable<decimal> IznosPorezNeMozeSeOdbitiEUR { get; set; }
        public Nullable<decimal> OsnovicaMozeSeOdbitiEUR { get; set; }
    
        public virtual KategorijaPoreza KategorijaPoreza { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }
        public virtual PozicijaPdv PozicijaPdv { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
    }
}
