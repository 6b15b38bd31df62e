/*
 * Holds one Stopa for a Mjesec and Godina pair; all three are nullable, so a row may lack its
 * period or its rate.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class OSRevalorizacijskaStopa
    {
        public int Id { get; set; }
        public Nullable<int> Mjesec { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<decimal> Stopa { get; set; }
        public bool Aktivan { get; set; }
    }
}
