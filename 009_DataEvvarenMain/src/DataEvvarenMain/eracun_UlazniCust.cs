/*
 * Flat record of a received document: its number, the partner's OIB, code and name copied as text
 * beside an optional Partner_ID and Partner link, the receipt and document dates, the amount, and
 * read, attachment and active flags.
 */
using System;

namespace DataEvvarenMain
{
    public class eracun_UlazniCust
    {
        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public string OIBPartnera { get; set; }
        public Nullable<int> Partner_ID { get; set; }
        public string SifraPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public DateTime DatumPrimanja { get; set; }
        public string Primio { get; set; }
        public DateTime DatumDokumenta { get; set; }
        public decimal Iznos { get; set; }
        public bool IsRead { get; set; }
        public string RacunId { get; set; }
        public bool ContainsAttachmets { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Both transfer flags are nullable, so each can be unset, false or true.
        /// </summary>
        public Nullable<bool> PrebacenProtokol { get; set; }
        public Nullable<bool> PrebacenUraIra { get; set; }

        public virtual Partner Partner { get; set; }
    }
}
