/*
 * Holds one description with Sifra and Opis and two independent flags, Ira and Ura, so a row may
 * carry both or neither.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class ObrtOpisiIsprave
    {
        public ObrtOpisiIsprave()
        {
            // Starts empty so book entries can be attached to a new instance without a null check.
            this.ObrtKnjigaPrimitakaIzdataka = new HashSet<ObrtKnjigaPrimitakaIzdataka>();
        }
    
        public int Id { get; set; }
        public string Sifra { get; set; }
        public bool Ira { get; set; }
        public bool Ura { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
    }
}
