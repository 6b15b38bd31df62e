/*
 * Holds one text entry under a TekstoviZaglavlje header: text, alternative text, optional image
 * bytes with a format string, a description and a validity range.
 */
using System;

namespace DataEvvarenMain
{
    public partial class TekstoviStavke
    {
        public int Id { get; set; }
        public int TekstoviZaglavljeId { get; set; }
        public string Tekst { get; set; }
        public string AlternativniTekst { get; set; }
        /// <summary>
        /// Slika holds raw bytes and SlikaFormat names their format, so the two must be set
        /// together.
        /// </summary>
        public byte[] Slika { get; set; }
        public string SlikaFormat { get; set; }
        public string Opis { get; set; }
        public System.DateTime DatumOd { get; set; }
        /// <summary>
        /// DatumOd is required and DatumDo is nullable.
        /// </summary>
        public Nullable<System.DateTime> DatumDo { get; set; }
    
        public virtual TekstoviZaglavlje TekstoviZaglavlje { get; set; }
    }
}
