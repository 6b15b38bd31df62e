/*
 * Record holding a GUID string, an optional KontoId and ProtukontoId, a document number, date and
 * Opis, and base, foreign and EUR amounts with their rates. It also has an optional ProjektId,
 * ValutaId and ValutaEURId, and the nullable Aktivan and Proknjizeno flags.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtukontaDnevnik
    {
        public int Id { get; set; }
        /// <summary>
        /// GUID is a string, and this class neither creates it nor checks its format.
        /// </summary>
        public string GUID { get; set; }
        public Nullable<int> KontoId { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<int> ProtukontoId { get; set; }
        public Nullable<decimal> TecajVrijednost { get; set; }
        public Nullable<System.DateTime> DatumDokumenta { get; set; }
        public string Opis { get; set; }
        public string Protukonto { get; set; }
        /// <summary>
        /// Iznos, IznosDevizni and IznosEUR are separate nullable values. Nothing here computes any
        /// one of them from another or from TecajVrijednost.
        /// </summary>
        public Nullable<decimal> Iznos { get; set; }
        public Nullable<decimal> IznosDevizni { get; set; }
        public Nullable<int> ProjektId { get; set; }
        public Nullable<int> ValutaId { get; set; }
        public Nullable<bool> Aktivan { get; set; }
        public Nullable<bool> Proknjizeno { get; set; }
        public string TemeljnicaBroj { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
        public Nullable<decimal> TecajVrijednostEUR { get; set; }
    }
}
