/*
 * Header record with a Naziv, three bool stage flags, an optional RedniBroj and SistemStatus, and
 * a collection of ProtokolStatusStavke.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class ProtokolStatusHeader
    {
        public ProtokolStatusHeader()
        {
            // The set starts empty, so the collection is not null on a new object.
            this.ProtokolStatusStavke = new HashSet<ProtokolStatusStavke>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// PocetniStatus, Medjustatus and ZavrsniStatus are independent bools, and nothing here
        /// stops more than one of them from being true.
        /// </summary>
        public bool PocetniStatus { get; set; }
        public bool Medjustatus { get; set; }
        public bool ZavrsniStatus { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> RedniBroj { get; set; }
        public Nullable<bool> SistemStatus { get; set; }
    
        public virtual ICollection<ProtokolStatusStavke> ProtokolStatusStavke { get; set; }
    }
}
