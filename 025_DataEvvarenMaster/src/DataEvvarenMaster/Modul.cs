/*
 * Entity for a Modul that belongs to one Aplikacija through Aplikacija_Id and links to Tvrtka rows
 * through Tvrtka_Modul.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public partial class Modul
    {
        public Modul()
        {
            // Starts empty so links can be added to a new Modul without a null check.
            this.Tvrtka_Modul = new HashSet<Tvrtka_Modul>();
        }
    
        public short Id { get; set; }
        public string Naziv { get; set; }
        public byte Aplikacija_Id { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual Aplikacija Aplikacija { get; set; }
        public virtual ICollection<Tvrtka_Modul> Tvrtka_Modul { get; set; }
    }
}
