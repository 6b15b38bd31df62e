/*
 * Rate row per Drzava. It holds Iznos and MaxNeporezivIznos alongside Valuta_Id, plus nullable EUR
 * counterparts alongside ValutaEURId. Naziv exposes Drzava.Naziv for display.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziDnevnice
    {
        /// <summary>
        /// Throws a NullReferenceException when Drzava is null, which the nullable Drzava_Id
        /// allows.
        /// </summary>
        public string Naziv => Drzava.Naziv;

        public int Id { get; set; }
        public System.Nullable<short> Drzava_Id { get; set; }
        public System.Nullable<short> Valuta_Id { get; set; }
        public decimal Iznos { get; set; }
        public decimal MaxNeporezivIznos { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<decimal> IznosEUR { get; set; }
        public System.Nullable<decimal> MaxNeporezivIznosEUR { get; set; }
        public System.Nullable<short> ValutaEURId { get; set; }

        public virtual Drzava Drzava { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual Valuta Valuta1 { get; set; }
        public virtual Valuta Valuta2 { get; set; }
        public virtual Valuta Valuta3 { get; set; }
        public virtual Valuta Valuta4 { get; set; }
    }
}
