/*
 * Record of one entry for a Protokol_Id. It holds an optional RedniBrojObroka, the Iznos,
 * IznosDevizni and TecajIznos amounts, an optional Valuta_Id and Datum, the entering user, and the
 * Aktivan and Knjizen flags.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolObrocnoPlacanje
    {
        public int Id { get; set; }
        public int Protokol_Id { get; set; }
        public string Opis { get; set; }
        public string BrojIzvjesca { get; set; }
        /// <summary>
        /// These three decimals are not nullable and start at 0. The class does not compute any one
        /// of them from the others.
        /// </summary>
        public decimal Iznos { get; set; }
        public decimal IznosDevizni { get; set; }
        public Nullable<int> RedniBrojObroka { get; set; }
        public Nullable<int> Valuta_Id { get; set; }
        public decimal TecajIznos { get; set; }
        public Nullable<System.DateTime> Datum { get; set; }
        public string UnioKorisnik { get; set; }
        public string UnioKorisnik_Id { get; set; }
        public bool Aktivan { get; set; }
        public bool Knjizen { get; set; }
    }
}
