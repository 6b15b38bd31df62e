/*
 * Data record holding the calculated amounts, counts, times and currency values of one row,
 * optionally tied to a PutniNaloziZaglavlje whose PutniNaloziDnevniceObracun set can hold it. It
 * also carries navigation references to Drzava, the header and two Valuta objects. The class is
 * partial, and its other part adds the read-only BrojSatMinute text derived from BrojSati.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public partial class PutniNaloziDnevniceObracun
    {
        public int Id { get; set; }

        public System.Nullable<int> PutniNaloziZaglavlje_Id { get; set; }

        public decimal BrojDnevnica { get; set; }

        public decimal TecajVrijednost { get; set; }

        public decimal IznosUValuti { get; set; }

        public decimal IznosKunski { get; set; }

        public System.Nullable<short> Valuta_Id { get; set; }

        public decimal IznosDnevnice { get; set; }

        public bool Aktivan { get; set; }

        /// <summary>
        /// Hours as a decimal. BrojSatMinute reads the whole part as hours and the fraction as a
        /// share of an hour, and a null here shows as 00:00.
        /// </summary>
        public System.Nullable<decimal> BrojSati { get; set; }

        public System.Nullable<decimal> IznosDnevniceKunski { get; set; }

        public System.Nullable<DateTime> DatumVrijemeOdlazak { get; set; }

        public System.Nullable<DateTime> DatumVrijemePovratak { get; set; }

        public System.Nullable<short> Drzava_Id { get; set; }

        public System.Nullable<bool> UkljucenRucak { get; set; }

        public System.Nullable<bool> UkljucenaVecera { get; set; }

        public System.Nullable<decimal> IznosEUR { get; set; }

        public System.Nullable<decimal> IznosDnevniceEUR { get; set; }

        public System.Nullable<short> ValutaEURId { get; set; }

        public System.Nullable<decimal> TecajVrijednostEUR { get; set; }

        public virtual Drzava Drzava { get; set; }

        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje { get; set; }

        public virtual Valuta Valuta { get; set; }

        /// <summary>
        /// A second Valuta reference next to Valuta; the two are held and set independently of each
        /// other.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }

    }
}
