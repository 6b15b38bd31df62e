/*
 * A named option that can be marked active. Its Protokol records are kept in a set that the
 * constructor creates empty.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class ObrocnaPlacanjaKartice
    {
        public ObrocnaPlacanjaKartice()
        {
            this.Protokol = new HashSet<Protokol>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<Protokol> Protokol { get; set; }
    }
}
