/*
 * Entity row for a fuel price. It holds an optional fuel type and the date from which the price
 * applies, with the price both as Cijena and as CijenaEUR.
 */
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziCijenaGoriva
    {
        public int Id { get; set; }
        public Nullable<int> VrstaGoriva_Id { get; set; }
        public Nullable<System.DateTime> VrijediOd { get; set; }
        public Nullable<decimal> Cijena { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> CijenaEUR { get; set; }

        public virtual PutniNaloziVrstaGoriva PutniNaloziVrstaGoriva { get; set; }
    }
}
