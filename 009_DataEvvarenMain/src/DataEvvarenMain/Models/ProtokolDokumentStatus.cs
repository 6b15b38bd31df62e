/*
 * Record tying a Protokol to an optional ProtokolStatusStavke. It holds the status date, the
 * users, notes, read and approval flags, and references to two KorisniciHijerarhija objects.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolDokumentStatus
    {
        public int Id { get; set; }
        public int ProtokolId { get; set; }
        public Nullable<int> ProtokolStatusStavka_Id { get; set; }
        public Nullable<System.DateTime> DatumStatusa { get; set; }
        public string KorisnikStatus { get; set; }
        public bool StatusPotvrdjen { get; set; }
        public string KorisnikId { get; set; }
        public bool Aktivan { get; set; }
        public string Napomena { get; set; }
        public string StatusNaziv { get; set; }
        public Nullable<bool> Procitan { get; set; }
        /// <summary>
        /// OdKorisnikaId and ZaKorisnikaId are optional ints kept beside the text copies
        /// OdKorisnikaText and ZaKorisnikaText. Nothing here keeps the ids and the texts in step.
        /// </summary>
        public Nullable<int> OdKorisnikaId { get; set; }
        public Nullable<int> ZaKorisnikaId { get; set; }
        public Nullable<bool> Odobrenje { get; set; }
        /// <summary>
        /// Odobrenje and StatusOdbijen are separate nullable flags, so a record can hold any mix of
        /// null, true and false across them.
        /// </summary>
        public Nullable<bool> StatusOdbijen { get; set; }
        public string OdKorisnikaText { get; set; }
        public string ZaKorisnikaText { get; set; }
    
        /// <summary>
        /// There are two references of the same type, KorisniciHijerarhija and
        /// KorisniciHijerarhija1, and each is set independently.
        /// </summary>
        public virtual KorisniciHijerarhija KorisniciHijerarhija { get; set; }
        public virtual KorisniciHijerarhija KorisniciHijerarhija1 { get; set; }
        public virtual ProtokolStatusStavke ProtokolStatusStavke { get; set; }
        public virtual Protokol Protokol { get; set; }
    }
}
