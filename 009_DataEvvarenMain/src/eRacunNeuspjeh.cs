/*
 * Holds one e-invoice record that carries DatumNeuspjeh alongside the document and sending dates.
 * It also holds partner data as text, an optional Partner link, XML content and read, attachment
 * and active flags. TipDokumentaExp gives "eRačun" when TipDokumenta is null or empty.
 */
using System;

namespace DataEvvarenMain
{
    public class eRacun_Neuspjeh
    {
        public string TipDokumentaExp
        {
            get
            {
                // Only null and "" are replaced. The stored TipDokumenta itself is never changed
                // by this getter.
                if (TipDokumenta == null || TipDokumenta == "")
                {
                    return "eRačun";
                }
                return TipDokumenta;
            }
        }

        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public string SifraPartnera { get; set; }
        public string OIBPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public System.DateTime DatumSlanja { get; set; }
        public System.DateTime DatumNeuspjeha { get; set; }
        public decimal Iznos { get; set; }
        public string Poslao { get; set; }
        public string RacunId { get; set; }
        public string Mail { get; set; }
        public string Xml { get; set; }
        public bool ContainsAttachmets { get; set; }
        public bool IsRead { get; set; }
        public bool Aktivan { get; set; }
        public string TipDokumenta { get; set; }
        /// <summary>
        /// DatumPDV is nullable, while the three other dates are non-nullable DateTime values that
        /// hold DateTime.MinValue until set.
        /// </summary>
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public string OznakaValute { get; set; }

        public virtual Partner Partner { get; set; }
    }
}
