/*
 * Application entity with its modules and company links; the constructor starts both navigation
 * collections as empty sets, so items can be added before anything is loaded.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public class Aplikacija
    {
        public Aplikacija()
        {
            this.Modul = new HashSet<Modul>();
            this.Tvrtka_Aplikacija = new HashSet<Tvrtka_Aplikacija>();
        }

        public byte Id { get; set; }
        public string Naziv { get; set; }
        public string Kod { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<Modul> Modul { get; set; }
        public virtual ICollection<Tvrtka_Aplikacija> Tvrtka_Aplikacija { get; set; }
    }
}
