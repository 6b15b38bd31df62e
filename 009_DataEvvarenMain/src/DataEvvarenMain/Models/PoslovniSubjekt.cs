/*
 * Record of descriptive strings, a Logo byte array and optional OdDatuma and DoDatuma dates. It
 * also references a Mjesto and an optional PoreznoMjesto.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PoslovniSubjekt
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Mjesto_Id is a non-nullable int and defaults to 0, whereas PoreznoMjestoID may be null.
        /// The virtual references at the end are set separately from these ids.
        /// </summary>
        public int Mjesto_Id { get; set; }
        public string Adresa { get; set; }
        public string OIB { get; set; }
        public string NKD { get; set; }
        public string VrstaRacuna { get; set; }
        public string DjelatnostOznaka { get; set; }
        public string DjelatnostNaziv { get; set; }
        public string PoreznaOznaka { get; set; }
        public string KontaktOsoba { get; set; }
        public string Telefon { get; set; }
        public string GSM { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Web { get; set; }
        /// <summary>
        /// Logo holds raw bytes and is null until it is set.
        /// </summary>
        public byte[] Logo { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> PoreznoMjestoID { get; set; }
        public string AdresaBroj { get; set; }
        public string AdresaKucniBroj { get; set; }
        public string PodnozjeIspisa { get; set; }
        public string PodrucjeDjelatnosti { get; set; }
        /// <summary>
        /// JeObrt has three states, and null is distinct from false.
        /// </summary>
        public Nullable<bool> JeObrt { get; set; }
        /// <summary>
        /// Either bound may be null, and the class does not check that OdDatuma comes before
        /// DoDatuma.
        /// </summary>
        public Nullable<System.DateTime> OdDatuma { get; set; }
        public Nullable<System.DateTime> DoDatuma { get; set; }
    
        public virtual Mjesto Mjesto { get; set; }
        public virtual PoreznoMjesto PoreznoMjesto { get; set; }
    }
}
