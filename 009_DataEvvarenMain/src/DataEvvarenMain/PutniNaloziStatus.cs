/*
 * Entity row for a travel order status with a name and an active flag, plus the headers that refer
 * to it.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PutniNaloziStatus
    {


        public PutniNaloziStatus()
        {
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
    }
}
