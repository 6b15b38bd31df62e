/*
 * Entity for a Tvrtka keyed by the string Id, with Naziv, Mjesto, OIB and an Aktivan flag. It
 * holds its Tvrtka_Aplikacija, Tvrtka_Baza, Tvrtka_Korisnik, Tvrtka_Modul and EracuniDatabase
 * rows, and child rows refer back to it through their string Tvrtka_id.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public partial class Tvrtka
    {
        /// <summary>
        /// All five collections start empty so child rows can be added to a new Tvrtka before it is
        /// saved, without null checks.
        /// </summary>
        public Tvrtka()
        {
            this.Tvrtka_Aplikacija = new HashSet<Tvrtka_Aplikacija>();
            this.Tvrtka_Baza = new HashSet<Tvrtka_Baza>();
            this.Tvrtka_Korisnik = new HashSet<Tvrtka_Korisnik>();
            this.Tvrtka_Modul = new HashSet<Tvrtka_Modul>();
            this.EracuniDatabase = new HashSet<EracuniDatabase>();
        }
    
        public string Id { get; set; }
        public string Naziv { get; set; }
        public string Mjesto { get; set; }
        public string OIB { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<Tvrtka_Aplikacija> Tvrtka_Aplikacija { get; set; }
        public virtual ICollection<Tvrtka_Baza> Tvrtka_Baza { get; set; }
        public virtual ICollection<Tvrtka_Korisnik> Tvrtka_Korisnik { get; set; }
        public virtual ICollection<Tvrtka_Modul> Tvrtka_Modul { get; set; }
        public virtual ICollection<EracuniDatabase> EracuniDatabase { get; set; }
    }
}
