/*
 * Holds one posting row linked to a Protokol. Its amounts are nullable decimals in three parallel
 * sets (plain, Devizno and EUR), alongside rate and currency id fields and navigation properties
 * used for display.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public class ProtokolKontiranje
    {
        /// <summary>
        /// Without a KontniPlan the label is empty; with Konto 1200 and Naziv X it reads "1200 -
        /// X".
        /// </summary>
        public string KontoExp => KontniPlan == null ? string.Empty : KontniPlan.Konto + " - " + KontniPlan.Naziv;

        public int Id { get; set; }
        public System.Nullable<int> Protokol_Id { get; set; }
        public System.Nullable<short> KontniPlan_Id { get; set; }
        public System.Nullable<short> MjestoTroska_Id { get; set; }
        public System.Nullable<decimal> Duguje { get; set; }
        public System.Nullable<decimal> DugujeDevizno { get; set; }
        public System.Nullable<decimal> Potrazuje { get; set; }
        public System.Nullable<decimal> PotrazujeDevizno { get; set; }
        public System.Nullable<int> ValutaId { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<decimal> Tecaj { get; set; }
        public string Napomena { get; set; }
        public System.Nullable<decimal> DugujeEUR { get; set; }
        public System.Nullable<decimal> PotrazujeEUR { get; set; }
        /// <summary>
        /// ValutaEURId is a short? while ValutaId is an int?, so the two currency id fields do not
        /// share a type.
        /// </summary>
        public System.Nullable<short> ValutaEURId { get; set; }
        public System.Nullable<decimal> TecajEUR { get; set; }

        public virtual KontniPlan KontniPlan { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual Protokol Protokol { get; set; }
        public virtual Valuta Valuta { get; set; }
    }
}
