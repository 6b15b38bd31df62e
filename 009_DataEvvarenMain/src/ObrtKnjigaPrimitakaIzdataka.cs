/*
 * Holds one book entry with a Primitak or Izdatak amount, their PDV parts, and optional links to
 * the KnjigaUra, KnjigaIra, Uplata, ObrtOpisiIsprave and ObrtNacinPlacanja rows it relates to.
 * Every amount is nullable and kept twice, once in the base fields and once in the EUR fields, and
 * nothing in this class keeps the two sets in step.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ObrtKnjigaPrimitakaIzdataka
    {
        public int Id { get; set; }
        /// <summary>
        /// DatumUnosa and UnosDatumVrijeme are separate nullable timestamps.
        /// </summary>
        public Nullable<System.DateTime> DatumUnosa { get; set; }
        public Nullable<int> Rbr { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<int> OpisIspraveId { get; set; }
        public Nullable<int> KnjigaUraId { get; set; }
        public Nullable<int> UplataId { get; set; }
        public Nullable<int> KnjigaIraId { get; set; }
        /// <summary>
        /// No navigation property is declared for this id.
        /// </summary>
        public Nullable<int> SaldakontiVezaId { get; set; }
        public Nullable<decimal> Primitak { get; set; }
        public Nullable<decimal> Izdatak { get; set; }
        public Nullable<int> VrstaPlacanjaId { get; set; }
        /// <summary>
        /// Short like other KontniPlan ids, with no navigation property here.
        /// </summary>
        public Nullable<short> KontniPlanId { get; set; }
        public Nullable<decimal> PdvPrimitak { get; set; }
        public Nullable<decimal> PdvIzdatak { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
        public string OperaterUnos { get; set; }
        public Nullable<System.DateTime> UnosDatumVrijeme { get; set; }
        public Nullable<decimal> PrimitakEUR { get; set; }
        public Nullable<decimal> IzdatakEUR { get; set; }
        public Nullable<decimal> PdvPrimitakEUR { get; set; }
        public Nullable<decimal> PdvIzdatakEUR { get; set; }
    
        public virtual KnjigaIra KnjigaIra { get; set; }
        public virtual ObrtOpisiIsprave ObrtOpisiIsprave { get; set; }
        public virtual Uplata Uplata { get; set; }
        public virtual ObrtNacinPlacanja ObrtNacinPlacanja { get; set; }
        public virtual KnjigaUra KnjigaUra { get; set; }
    }
}
