/*
 * Holds a row with an integer key, text and an active flag, and reaches two kinds of related rows,
 * PutniNaloziCijenaGoriva and PutniNaloziModelObracuna, through collections that the constructor
 * creates empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class PutniNaloziVrstaGoriva
    {
        public PutniNaloziVrstaGoriva()
        {
            // Both collections are created here, so a new instance has two empty sets rather than
            // null references.
            this.PutniNaloziCijenaGoriva = new HashSet<PutniNaloziCijenaGoriva>();
            this.PutniNaloziModelObracuna = new HashSet<PutniNaloziModelObracuna>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<PutniNaloziCijenaGoriva> PutniNaloziCijenaGoriva { get; set; }
        public virtual ICollection<PutniNaloziModelObracuna> PutniNaloziModelObracuna { get; set; }
    }
}
