/*
 * Holds one employee payout row: per-travel-order amounts plus the employee's identification and
 * payment details. The constructor sets every string to empty, every amount to zero, and the two
 * nullable fields to null, so a new instance never has a null string.
 */
using System;
using DataEvvarenMain;

namespace GarveVex.Reporting.IzvozDatotekaPaneliArgs
{
    public class SepaClass
    {
        public int? PutniNalogId { get; set; }
        public decimal UkupanIznosDnevnica { get; set; }
        public decimal UkupanIznosPutniTroskovi { get; set; }
        public decimal UkupanIznosTroskoviPrijevoza { get; set; }
        /// <summary>
        /// A separate settable value that nothing here computes from the three amounts above;
        /// whoever fills the object must keep them consistent.
        /// </summary>
        public decimal SveukupanIznosIsplate { get; set; }
        public string OibDjelatnika { get; set; }
        public string PozivNaBroj { get; set; }
        public string IbanDjelatnika { get; set; }
        public string NazivDjelatnika { get; set; }
        public string Opis { get; set; }
        public DateTime? DatumObracuna { get; set; }
        public SepaClass()
        {
            PutniNalogId = null;
            UkupanIznosDnevnica = 0;
            UkupanIznosPutniTroskovi = 0;
            UkupanIznosTroskoviPrijevoza = 0;
            OibDjelatnika = "";
            PozivNaBroj = "";
            IbanDjelatnika = "";
            NazivDjelatnika = "";
            SveukupanIznosIsplate = 0;
            Opis = "";
            DatumObracuna = null;
        }
    }
}
