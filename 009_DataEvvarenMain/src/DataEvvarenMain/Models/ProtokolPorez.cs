/*
 * Record for a ProtokolId with optional StopaPoreza, StopaNaziv, Osnovica, IznosPoreza and
 * NeoporezivIznos, plus EUR copies of the three amounts.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolPorez
    {
        public int Id { get; set; }
        /// <summary>
        /// The class does not derive IznosPoreza from Osnovica and StopaPoreza. For example,
        /// Osnovica 100 and StopaPoreza 25 leave IznosPoreza at whatever was set.
        /// </summary>
        public Nullable<decimal> StopaPoreza { get; set; }
        public string StopaNaziv { get; set; }
        public Nullable<decimal> IznosPoreza { get; set; }
        public Nullable<decimal> Osnovica { get; set; }
        public Nullable<decimal> NeoporezivIznos { get; set; }
        public int ProtokolId { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> OsnovicaEUR { get; set; }
        public Nullable<decimal> IznosPorezaEUR { get; set; }
        public Nullable<decimal> NeoporezivIznosEUR { get; set; }
    }
}
