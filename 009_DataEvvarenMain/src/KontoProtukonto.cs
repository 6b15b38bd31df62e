/*
 * Pairs a Konto with a Protukonto, keeping both nullable int ids and their string forms side by
 * side, with no navigation properties.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class KontoProtukonto
    {
        public int Id { get; set; }
        public Nullable<int> KontoId { get; set; }
        public Nullable<int> ProtukontoId { get; set; }
        public bool Aktivan { get; set; }
        public string Konto { get; set; }
        public string Protukonto { get; set; }
    }
}
