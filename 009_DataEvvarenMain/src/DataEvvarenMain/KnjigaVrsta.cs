/*
 * Describes a kind of book with a byte code, a name and URA, IRA and start-book flags. The
 * documents that point to it sit in a set that starts empty.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class KnjigaVrsta
    {
        public KnjigaVrsta()
        {
            this.Dokument = new HashSet<Dokument>();
        }
    
        public short Id { get; set; }
        /// <summary>
        /// A byte, so the code can only range from 0 to 255.
        /// </summary>
        public byte Sifra { get; set; }
        public string Naziv { get; set; }
        public bool URA { get; set; }
        public bool IRA { get; set; }
        public bool Aktivan { get; set; }
        public bool PocetnaKnjiga { get; set; }
    
        public virtual ICollection<Dokument> Dokument { get; set; }
    }
}
