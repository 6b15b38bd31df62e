/*
 * Row keyed by Id with a separate int IdPoslovnice, text fields and an Aktivan flag. The
 * constructor gives it an empty HashSet of ValreniaPravilaKnjizenjaStavke, so that collection is
 * not null on a new instance.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class ValreniaPoslovnice
    {
        public ValreniaPoslovnice()
        {
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
        }
    
        public int Id { get; set; }
        public int IdPoslovnice { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }
        public string Adresa { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
    }
}
