/*
 * Holds one e-invoice record with partner identification as text, document, sending and delivery
 * dates, amount, plain and signed XML, processing status fields and an optional Partner reference.
 * CheckedExp is a plain read-write flag. TipDokumentaExp returns TipDokumenta, or "eRačun" when it
 * is null or empty.
 */
using System;

namespace DataEvvarenMain
{
    public class eRacun_Dostavljen
    {
        public bool CheckedExp { get; set; }

        public string TipDokumentaExp
        {
            get
            {
                // Only null and the empty string fall back to "eRačun". A value made of spaces is
                // returned as is.
                if (TipDokumenta == null || TipDokumenta == "")
                {
                    return "eRačun";
                }
                return TipDokumenta;
            }
        }
         
        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public string SifraPartnera { get; set; }
        public string OIBPartnera { get; set; }
        /// <summary>
        /// Because Partner_Id is nullable, a row can carry the partner's code, OIB and name as text
        /// without any linked Partner.
        /// </summary>
        public Nullable<int> Partner_Id { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public System.DateTime DatumSlanja { get; set; }
        public System.DateTime DatumDostave { get; set; }
        public decimal Iznos { get; set; }
        public string RacunId { get; set; }
        public string Mail { get; set; }
        public string Xml { get; set; }
        public bool IsRead { get; set; }
        public bool ContainsAttachmets { get; set; }
        public bool Aktivan { get; set; }
        public string Poslao { get; set; }
        public Nullable<bool> ObicanRacun { get; set; }
        public byte[] Barcode2D { get; set; }
        public string TipDokumenta { get; set; }
        public Nullable<bool> PrebacenProtokol { get; set; }
        public string OznakaValute { get; set; }
        public string XmlPotpisan { get; set; }
        public Nullable<bool> isXmlPreuzetPotpisan { get; set; }
        /// <summary>
        /// The Mer status id, status name and reject reason are stored values only, and nothing in
        /// this class reads them.
        /// </summary>
        public Nullable<int> MerDocumentProcessStatusId { get; set; }
        public string MerDocumentProcessStatusName { get; set; }
        public string MerRejectReason { get; set; }

        public virtual Partner Partner { get; set; }
    }
}
