/*
 * Holds a row with a key, text, a required DatumStart and an active flag, and reaches many
 * RenteonPravilaKnjizenjaStavke rows through a collection the constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class RenteonPravilaKnjizenjaZaglavlje
    {
        public RenteonPravilaKnjizenjaZaglavlje()
        {
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// DatumStart is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime DatumStart { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
    }
}
