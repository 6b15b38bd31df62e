/*
 * Entity row for a payment method that travel advances, local drives, travel costs, headers and
 * cost items can all refer to. Besides the name and active flag, it has a tax mark and a
 * VlasnistvoTvrtke flag.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PutniNaloziNaciniPlacanja
    {


        /// <summary>
        /// All five inverse collections start as empty HashSets, so each can be used on a new
        /// instance without a null check.
        /// </summary>
        public PutniNaloziNaciniPlacanja()
        {
            this.PutniNaloziAkontacije = new HashSet<PutniNaloziAkontacije>();
            this.PutniNaloziLokoVoznja = new HashSet<PutniNaloziLokoVoznja>();
            this.PutniNaloziPutniTroskovi = new HashSet<PutniNaloziPutniTroskovi>();
            this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
            this.PutniTroskoviStavke = new HashSet<PutniTroskoviStavke>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public string PoreznaOznaka { get; set; }
        public bool VlasnistvoTvrtke { get; set; }

        public virtual ICollection<PutniNaloziAkontacije> PutniNaloziAkontacije { get; set; }
        public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
        public virtual ICollection<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi { get; set; }
        public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual ICollection<PutniTroskoviStavke> PutniTroskoviStavke { get; set; }
    }
}
