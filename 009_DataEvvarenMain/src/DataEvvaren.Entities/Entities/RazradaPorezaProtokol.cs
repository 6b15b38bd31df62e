/*
 * Holds one row of tax amounts tied to a required ProtokolId. It has the rate name and value,
 * base, deductible and non-deductible tax and a deductible base, each amount with a nullable EUR
 * mirror, plus ReverseCharge and UlaziKnjigaIra flags. It declares no navigation properties, so
 * related rows are reached only through the id fields.
 */
using System;

namespace DataEvvarenMain
{
    public partial class RazradaPorezaProtokol
    {
        public int Id { get; set; }
        public int ProtokolId { get; set; }
        public string NazivPorezneStope { get; set; }
        /// <summary>
        /// VrijednostPorezneStope and PoreznaStopaId are non-nullable here and read as 0 until set,
        /// while the IRA classes allow null.
        /// </summary>
        public decimal VrijednostPorezneStope { get; set; }
        public Nullable<int> KategorijaPoreza_Id { get; set; }
        public int PoreznaStopaId { get; set; }
        public Nullable<int> PozicijaPdvId { get; set; }
        public decimal IznosOsnovica { get; set; }
        public decimal IznosPorezMozeOdbiti { get; set; }
        public decimal IznosPorezNeMozeOdbiti { get; set; }
        public bool ReverseCharge { get; set; }
        public bool UlaziKnjigaIra { get; set; }
        public bool Aktivan { get; set; }
        public decimal OsnovicaMozeSeOdbiti { get; set; }
        public Nullable<decimal> IznosOsnovicaEUR { get; set; }
        public Nullable<decimal> IznosPorezMozeOdbitiEUR { get; set; }
        public Nullable<decimal> IznosPorezNeMozeOdbitiEUR { get; set; }
        public Nullable<decimal> OsnovicaMozeSeOdbitiEUR { get; set; }
    }
}
