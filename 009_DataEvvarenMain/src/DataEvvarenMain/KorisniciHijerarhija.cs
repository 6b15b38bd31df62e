/*
 * Entity for a user entry with KorisnikId, name, surname, optional Funkcija and a RedniBroj. It
 * holds four related collections, which the constructor starts empty. ImePrezime builds its
 * display name.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class KorisniciHijerarhija
    {
        /// <summary>
        /// Appends " (Funkcija)" unless Funkcija equals the empty string. A null Funkcija is not
        /// equal to "" and so yields " ()". For example, "A", "B", "" give "A B".
        /// </summary>
        public string ImePrezime
        {
            get
            {
                return KorisnikIme + " " + KorisnikPrezime + (this.Funkcija != "" ? " (" + this.Funkcija + ")" : "");
            }
        }

        public KorisniciHijerarhija()
        {
            this.ProtokolDokumentStatus = new HashSet<ProtokolDokumentStatus>();
            // ProtokolDokumentStatus and ProtokolDokumentStatus1 are two distinct relations to the
            // same type, each needing its own set.
            this.ProtokolDokumentStatus1 = new HashSet<ProtokolDokumentStatus>();
            this.ProtokolStatusKorisnik = new HashSet<ProtokolStatusKorisnik>();
            this.Protokol = new HashSet<Protokol>();
        }

        public int Id { get; set; }
        public string KorisnikId { get; set; }
        public Nullable<int> RedniBroj { get; set; }
        public string KorisnikIme { get; set; }
        public string KorisnikPrezime { get; set; }
        public string Funkcija { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<ProtokolDokumentStatus> ProtokolDokumentStatus { get; set; }
        public virtual ICollection<ProtokolDokumentStatus> ProtokolDokumentStatus1 { get; set; }
        public virtual ICollection<ProtokolStatusKorisnik> ProtokolStatusKorisnik { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
    }
}
