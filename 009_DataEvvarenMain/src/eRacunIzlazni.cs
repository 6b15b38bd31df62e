/*
 * Holds one e-invoice record with warehouse, document and invoice identifiers, partner code and
 * name, amount, a PDF field, optional DatumPDV and a currency code. Unlike the other e-invoice
 * classes here, it has only the nullable PartnerId and no Partner reference.
 */
using System;

namespace DataEvvarenMain
{
    public class eRacun_Izlazni
    {
        public string TipDokumentaExp
        {
            get
            {
                // Null or empty TipDokumenta is shown as "eRačun", and any other value, whitespace
                // included, passes through unchanged.
                if (TipDokumenta == null || TipDokumenta == "")
                {
                    return "eRačun";
                }
                return TipDokumenta;
            }
        }

        public int Id { get; set; }
        public string OznakaSkladista { get; set; }
        public string VrstaDokumenta { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public string BrojRacuna { get; set; }
        public string SifraPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public decimal Iznos { get; set; }
        public string KorisnikId { get; set; }
        public string Mail { get; set; }
        public string EvvarenPdf { get; set; }
        public string TipDokumenta { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public string OznakaValute { get; set; }

    }
}
