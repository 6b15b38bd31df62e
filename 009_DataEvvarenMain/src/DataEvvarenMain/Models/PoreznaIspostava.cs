/*
 * Record with an int Id, Naziv, Napomena and Aktivan, plus a collection of PoreznoMjesto objects.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class PoreznaIspostava
    {
        public PoreznaIspostava()
        {
            // The collection starts empty, so on a new object Count is 0 rather than the
            // collection being null.
            this.PoreznoMjesto = new HashSet<PoreznoMjesto>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<PoreznoMjesto> PoreznoMjesto { get; set; }
    }
}
