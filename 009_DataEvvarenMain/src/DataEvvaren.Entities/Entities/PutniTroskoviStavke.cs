/*
 * Holds one item row with a required type id, text, an amount and an approved amount, each with a
 * nullable EUR counterpart, optional currency, payment and date values, and a required header id.
 */
using System;

namespace DataEvvarenMain
{
    public partial class PutniTroskoviStavke
    {
        public int Id { get; set; }
        public int VrstaTroska_Id { get; set; }
        public string Naziv { get; set; }
        public decimal Iznos { get; set; }
        public decimal OdobreniIznos { get; set; }
        /// <summary>
        /// Valuta_Id is a short, the same type as TecajnaLista.Valuta_Id, and null when no currency
        /// is set.
        /// </summary>
        public Nullable<short> Valuta_Id { get; set; }
        public Nullable<int> NacinPlacanja_Id { get; set; }
        public Nullable<System.DateTime> Datum { get; set; }
        /// <summary>
        /// PutniNaloziZaglavlje_Id is a non-nullable int, so it reads as 0 until assigned.
        /// </summary>
        public int PutniNaloziZaglavlje_Id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
        public Nullable<decimal> OdobreniIznosEUR { get; set; }
    
        public virtual PutniNaloziNaciniPlacanja PutniNaloziNaciniPlacanja { get; set; }
        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje { get; set; }
        /// <summary>
        /// This property and PutniNaloziZaglavlje are both typed PutniNaloziZaglavlje, so the same
        /// header type is reachable through two separate references.
        /// </summary>
        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje1 { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual VrstaPlacanja VrstaPlacanja { get; set; }
    }
}
