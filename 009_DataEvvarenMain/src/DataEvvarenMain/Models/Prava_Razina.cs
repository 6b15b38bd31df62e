/*
 * Record with an Id, Sifra, Naziv and a long Aktivan, plus collections of Prava_Razina_Objekt and
 * Prava_Razina_Korisnik links.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class Prava_Razina
    {
        public Prava_Razina()
        {
            // Both sets start empty, so neither collection is null on a new object.
            this.Prava_Razina_Objekt = new HashSet<Prava_Razina_Objekt>();
            this.Prava_Razina_Korisnik = new HashSet<Prava_Razina_Korisnik>();
        }
    
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public long Aktivan { get; set; }
    
        public virtual ICollection<Prava_Razina_Objekt> Prava_Razina_Objekt { get; set; }
        public virtual ICollection<Prava_Razina_Korisnik> Prava_Razina_Korisnik { get; set; }
    }
}
