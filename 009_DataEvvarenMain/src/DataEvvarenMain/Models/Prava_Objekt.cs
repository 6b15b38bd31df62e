/*
 * Record keyed by a string Objekt_id, with a byte Aplikacija_id, a Naziv, the ObaveznoUcitaj and
 * Aktivan flags, and a collection of Prava_Razina_Objekt links.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class Prava_Objekt
    {
        public Prava_Objekt()
        {
            // The set starts empty, so the collection can be used right after construction.
            this.Prava_Razina_Objekt = new HashSet<Prava_Razina_Objekt>();
        }
    
        public string Objekt_id { get; set; }
        public byte Aplikacija_id { get; set; }
        public string Naziv { get; set; }
        public bool ObaveznoUcitaj { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<Prava_Razina_Objekt> Prava_Razina_Objekt { get; set; }
    }
}
