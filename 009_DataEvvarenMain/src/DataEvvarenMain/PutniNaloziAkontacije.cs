/*
 * Entity row for an advance on a travel order header. It stores the paid amount and an optional
 * payment date, method and note. It keeps two currency sets: Valuta_Id with TecajIznos and
 * IznosDev, and ValutaEURId with TecajIznosEUR and IznosEUR. Aktivan flags whether the row is in
 * use.
 */
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziAkontacije
    {
        public int Id { get; set; }
        public int PutniTroskoviZaglavlje_Id { get; set; }
        public decimal Iznos { get; set; }
        public Nullable<System.DateTime> DatumIsplate { get; set; }
        public Nullable<short> Valuta_Id { get; set; }
        public string Napomena { get; set; }
        public Nullable<int> NacinIsplate_Id { get; set; }
        public Nullable<decimal> TecajIznos { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> IznosDev { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajIznosEUR { get; set; }

        public virtual PutniNaloziNaciniPlacanja PutniNaloziNaciniPlacanja { get; set; }
        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje { get; set; }
        public virtual Valuta Valuta { get; set; }
        /// <summary>
        /// There are two separate navigations to the Valuta type, matching the class's two currency
        /// keys, Valuta_Id and ValutaEURId.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }
    }
}
