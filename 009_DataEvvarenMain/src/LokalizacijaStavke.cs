/*
 * Holds one Prijevod for an item in a Modul; the item can be referenced by the int StavkaId or the
 * string StavkaIdVarchar, and both are optional.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class LokalizacijaStavke
    {
        public int Id { get; set; }
        public string Prijevod { get; set; }
        public Nullable<int> StavkaId { get; set; }
        public string StavkaIdVarchar { get; set; }
        public string Modul { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Plain nullable id; no navigation to Lokalizacija is declared.
        /// </summary>
        public Nullable<int> LokalizacijaId { get; set; }
    }
}
