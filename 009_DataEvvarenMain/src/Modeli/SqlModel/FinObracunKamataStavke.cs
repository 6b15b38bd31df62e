/*
 * One line of an interest calculation. For a period it holds a rate, a base, a day count and the
 * interest amount, with Dev and EUR variants of the base and the interest. It links to a
 * calculation header and a per-partner header, and it carries RacunId, UplataId, PartnerId and
 * SaldakontiVezaId.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinObracunKamataStavke
    {

        public int Id { get; set; }
        public Nullable<int> ObracunZaglavljeId { get; set; }
        public Nullable<int> ObracunZaglavljePartnerId { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public Nullable<int> SaldakontiVezaId { get; set; }
        public Nullable<System.DateTime> RazdobljeOd { get; set; }
        public Nullable<System.DateTime> RazdobljeDo { get; set; }
        public Nullable<decimal> Stopa { get; set; }
        public Nullable<decimal> Osnovica { get; set; }
        public Nullable<int> BrojDana { get; set; }
        public Nullable<decimal> IznosKamate { get; set; }
        public Nullable<decimal> IznosKamateDev { get; set; }
        public Nullable<int> RacunId { get; set; }
        public Nullable<int> UplataId { get; set; }
        public Nullable<int> PartnerId { get; set; }
        /// <summary>
        /// ValutaId and ValutaEURId are two short currency ids, each with its own rate, Tecaj and
        /// TecajEUR.
        /// </summary>
        public Nullable<short> ValutaId { get; set; }
        public Nullable<decimal> Tecaj { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> OsnovicaDev { get; set; }
        public Nullable<decimal> OsnovicaEUR { get; set; }
        public Nullable<decimal> IznosKamateEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajEUR { get; set; }
    
        public virtual FinObracunKamataZaglavlje FinObracunKamataZaglavlje { get; set; }
        public virtual FinObracunKamataZaglavljePartner FinObracunKamataZaglavljePartner { get; set; }
        public virtual Valuta Valuta { get; set; }
        /// <summary>
        /// Second Valuta reference; the model mapping decides whether it backs ValutaId or
        /// ValutaEURId.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }
    }
}
