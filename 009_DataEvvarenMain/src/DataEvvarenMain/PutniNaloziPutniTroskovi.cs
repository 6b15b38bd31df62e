/*
 * Entity row for one travel cost on a travel order header. It stores the claimed amount and the
 * approved amount, each as the plain field, the Dev field and the EUR field. It also keeps two
 * currency keys with their rates, and optional links to a cost type and payment method.
 */
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziPutniTroskovi
    {
        public int Id { get; set; }
        public Nullable<int> VrstaTroska_Id { get; set; }
        public string Naziv { get; set; }
        public Nullable<decimal> Iznos { get; set; }
        public Nullable<decimal> IznosDev { get; set; }
        /// <summary>
        /// The OdobreniIznos fields are separate from the Iznos fields, so the approved value can
        /// differ from the amount entered.
        /// </summary>
        public Nullable<decimal> OdobreniIznos { get; set; }
        public Nullable<decimal> OdobreniIznosDev { get; set; }
        public Nullable<decimal> TecajIznos { get; set; }
        public Nullable<short> Valuta_Id { get; set; }
        public int PutniNaloziZaglavlje_Id { get; set; }
        public Nullable<int> PutniNaloziNacinPlacanja_Id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
        public Nullable<decimal> OdobreniIznosEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajIznosEUR { get; set; }

        public virtual PutniNaloziNaciniPlacanja PutniNaloziNaciniPlacanja { get; set; }
        public virtual PutniNaloziVrstaPutnogTroska PutniNaloziVrstaPutnogTroska { get; set; }
        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje { get; set; }
        public virtual Valuta Valuta { get; set; }
        /// <summary>
        /// There are two navigations to Valuta, one beside each currency key, Valuta_Id and
        /// ValutaEURId.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }
    }
}
