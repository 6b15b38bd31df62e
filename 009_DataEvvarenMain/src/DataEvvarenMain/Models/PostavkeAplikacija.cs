/*
 * Application settings: a byte PretpostavljenaValuta, two path strings, several three-state flags,
 * an optional int KontrolaUnosaDatumaBrojGodina and one non-nullable flag.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PostavkeAplikacija
    {
        public int ID { get; set; }
        public byte PretpostavljenaValuta { get; set; }
        public string ProtokolScanPath { get; set; }
        public string OperativaUvozPath { get; set; }
        public Nullable<bool> KoristiProtokolStatuse { get; set; }
        public Nullable<bool> JednostavanDMS { get; set; }
        public Nullable<bool> PrikaziPoljePDV { get; set; }
        public Nullable<bool> KoristiProtokolKontiranje { get; set; }
        public Nullable<int> KontrolaUnosaDatumaBrojGodina { get; set; }
        /// <summary>
        /// This flag is non-nullable, so it defaults to false on a new object, unlike the
        /// Nullable&lt;bool&gt; settings above.
        /// </summary>
        public bool DozvoliUvozUProtokolNeFiskaliziranihF2ERacuna { get; set; }
    }
}
