/*
 * An entity with Sifra, Naziv, Grupa and an Aktivan flag, linked to a collection of
 * RenteonPravilaKnjizenjaStavke that starts empty; NazivSifraExp puts Sifra first, so Sifra "S1"
 * and Naziv "N" give "S1 - N".
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class RenteonUsluge
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string Grupa { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }

        public string NazivSifraExp { get { return this.Sifra + " - " + this.Naziv; } }

        public RenteonUsluge()
        {
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
        }
    }
}
