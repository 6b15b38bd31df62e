/*
 * Row with a separate int IdKartice, a Naziv, an Oznaka and an Aktivan flag, owning
 * ValreniaPravilaKnjizenjaStavke items in a collection the constructor starts as an empty HashSet.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class ValreniaVrsteKartica
    {
        public ValreniaVrsteKartica()
        {
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
        }
    
        public int Id { get; set; }
        public int IdKartice { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
    }
}
