/*
 * Links an optional ProtokolStatusStavkaId and KorisnikHijerarhijaId, with an Aktivan value, a
 * nullable KorisnikMozeOdobritiStatus flag and references to both related objects.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolStatusKorisnik
    {
        public int Id { get; set; }
        public Nullable<int> ProtokolStatusStavkaId { get; set; }
        public Nullable<int> KorisnikHijerarhijaId { get; set; }
        /// <summary>
        /// Aktivan here is Nullable&lt;int&gt;, not bool, so it can be null or any int.
        /// </summary>
        public Nullable<int> Aktivan { get; set; }
        public Nullable<bool> KorisnikMozeOdobritiStatus { get; set; }
    
        public virtual KorisniciHijerarhija KorisniciHijerarhija { get; set; }
        public virtual ProtokolStatusStavke ProtokolStatusStavke { get; set; }
    }
}
