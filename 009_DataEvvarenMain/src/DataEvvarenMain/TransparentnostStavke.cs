/*
 * Holds one item row under a TransparentnostZaglavlje header, which it reaches both through the
 * required int TransparentnostZaglavljeId and through the virtual navigation property. Other links
 * such as PartnerId, MjestoId, KontoId, UplataId and KnjigaUraId are nullable ints kept beside
 * plain text fields, and nothing in the class keeps the ids and the text in step.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class TransparentnostStavke
    {
        public int Id { get; set; }
        public int TransparentnostZaglavljeId { get; set; }
        public Nullable<int> RbrQuery { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public string PartnerSifra { get; set; }
        public string PartnerNaziv { get; set; }
        public string PartnerOIB { get; set; }
        public Nullable<int> MjestoId { get; set; }
        public string MjestoNaziv { get; set; }
        public Nullable<int> KontoId { get; set; }
        public string Konto { get; set; }
        public string KontoNaziv { get; set; }
        public Nullable<decimal> PlaceniIznos { get; set; }
        public string BrojRacuna { get; set; }
        public Nullable<System.DateTime> DatumRacuna { get; set; }
        public string BrojIsplate { get; set; }
        public string PozivNaBrojIsplate { get; set; }
        public Nullable<System.DateTime> DatumIsplate { get; set; }
        public Nullable<int> UplataId { get; set; }
        public Nullable<int> KnjigaUraId { get; set; }
        /// <summary>
        /// These five flags are plain bools, so all of them are false on a new instance, and
        /// nothing here stops more than one from being true.
        /// </summary>
        public bool isObrt { get; set; }
        public bool isZaObjavu { get; set; }
        public bool isZaDjelomicnuObjavu { get; set; }
        public bool isAnonimnaObjava { get; set; }
        public bool isNijeZaObjavu { get; set; }
        public string Napomena { get; set; }
    
        public virtual TransparentnostZaglavlje TransparentnostZaglavlje { get; set; }
    }
}
