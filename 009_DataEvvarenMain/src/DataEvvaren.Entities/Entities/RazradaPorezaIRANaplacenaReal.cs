/*
 * Holds one row of tax amounts tied to a required KnjigaIraId and a required SaldaKontiVezeID,
 * with an optional UplataID. It keeps base, deductible and non-deductible tax, deductible base and
 * a Neoporezivo amount, each with a nullable EUR mirror. Alongside Aktivan it also has a nullable
 * DatumBrisanja, and a nullable KnjigaIRAStornoID that has no navigation property.
 */
using System;

namespace DataEvvarenMain
{
    public partial class RazradaPorezaIRANaplacenaReal
    {
        public int Id { get; set; }
        public int KnjigaIraId { get; set; }
        public Nullable<int> KategorijaPoreza_Id { get; set; }
        /// <summary>
        /// This class has no NazivPorezneStope field, unlike RazradaPorezaIRA, so the rate name can
        /// only come from the linked PoreznaStopa.
        /// </summary>
        public Nullable<int> PoreznaStopaId { get; set; }
        public Nullable<decimal> VrijednostPorezneStope { get; set; }
        public Nullable<int> PozicijaPdvId { get; set; }
        public decimal IznosOsnovica { get; set; }
        public decimal IznosPorezMozeOdbiti { get; set; }
        public decimal IznosPorezNeMozeOdbiti { get; set; }
        public Nullable<int> UplataID { get; set; }
        /// <summary>
        /// SaldaKontiVezeID is a non-nullable int and reads as 0 until assigned, while the
        /// navigation SaldakontiVeze is spelled with different casing.
        /// </summary>
        public int SaldaKontiVezeID { get; set; }
        public bool ReverseCharge { get; set; }
        /// <summary>
        /// DatumBrisanja is nullable and Aktivan is a separate bool, so the two can disagree.
        /// </summary>
        public Nullable<System.DateTime> DatumBrisanja { get; set; }
        public bool Aktivan { get; set; }
        public decimal Neoporezivo { get; set; }
        /// <summary>
        /// KnjigaIRAStornoID is a bare nullable id with no matching navigation property in this
        /// class.
        /// </summary>
        public Nullable<int> KnjigaIRAStornoID { get; set; }
        public decimal OsnovicaMozeSeOdbiti { get; set; }
        public Nullable<decimal> IznosOsnovicaEUR { get; set; }
        /// <summary>
        /// The EUR names here lack "Se" (IznosPorezMozeOdbitiEUR), unlike RazradaPorezaIRA, so
        /// copies between the two need explicit mapping.
        /// </summary>
        public Nullable<decimal> IznosPorezMozeOdbitiEUR { get; set; }
        public Nullable<decimal> IznosPorezNeMozeOdbitiEUR { get; set; }
        public Nullable<decimal> OsnovicaMozeSeOdbitiEUR { get; set; }
        public Nullable<decimal> NeoporezivoEUR { get; set; }
    
        public virtual KategorijaPoreza KategorijaPoreza { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }
        public virtual PozicijaPdv PozicijaPdv { get; set; }
        public virtual SaldakontiVeze SaldakontiVeze { get; set; }
        public virtual Uplata Uplata { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
    }
}
