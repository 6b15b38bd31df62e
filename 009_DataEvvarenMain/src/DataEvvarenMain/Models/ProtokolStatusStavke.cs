/*
 * Record of one item under a ProtokolStatusHeader. It holds a RedniBroj, Naziv, flags,
 * NazivOdobren and NazivOdbijen, a header reference, and three collections:
 * ProtokolDokumentStatus, ProtokolStatusKorisnik and Protokol.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class ProtokolStatusStavke
    {
        /// <summary>
        /// All three sets start empty, so each collection can be used right after construction.
        /// </summary>
        public ProtokolStatusStavke()
        {
            this.ProtokolDokumentStatus = new HashSet<ProtokolDokumentStatus>();
            this.ProtokolStatusKorisnik = new HashSet<ProtokolStatusKorisnik>();
            this.Protokol = new HashSet<Protokol>();
        }
    
        public int Id { get; set; }
        public int ProtokolStatusHeader_Id { get; set; }
        public int RedniBroj { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<bool> SistemStatus { get; set; }
        /// <summary>
        /// PotrebnoOdobrenje is nullable, and null is neither true nor false, so code that tests it
        /// must handle null explicitly.
        /// </summary>
        public Nullable<bool> PotrebnoOdobrenje { get; set; }
        public string NazivOdobren { get; set; }
        public string NazivOdbijen { get; set; }
    
        public virtual ICollection<ProtokolDokumentStatus> ProtokolDokumentStatus { get; set; }
        public virtual ProtokolStatusHeader ProtokolStatusHeader { get; set; }
        public virtual ICollection<ProtokolStatusKorisnik> ProtokolStatusKorisnik { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
    }
}
