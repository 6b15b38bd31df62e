/*
 * Holds a row with a key, text and an active flag, plus UlaziUJOPPD, OznakaUJOPPD and
 * InformativniTrosak, and reaches many PutniNaloziPutniTroskovi rows through a collection that
 * starts empty.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class PutniNaloziVrstaPutnogTroska
    {
        public PutniNaloziVrstaPutnogTroska()
        {
            this.PutniNaloziPutniTroskovi = new HashSet<PutniNaloziPutniTroskovi>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// UlaziUJOPPD is a bool and OznakaUJOPPD is free text, and nothing in this class ties the
        /// one to the other.
        /// </summary>
        public bool UlaziUJOPPD { get; set; }
        public string OznakaUJOPPD { get; set; }
        public bool InformativniTrosak { get; set; }
    
        public virtual ICollection<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi { get; set; }
    }
}
