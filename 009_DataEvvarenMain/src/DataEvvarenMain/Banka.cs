/*
 * Holds one bank's identifying data (name, SWIFT, OIB, leading number, address, place id and
 * active flag) together with a place reference and five collections of related records. The class
 * has no logic of its own beyond setting up those collections.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class Banka
    {
        /// <summary>
        /// All five collections start as empty HashSets, so code working on a new instance can add
        /// to them or enumerate them without a null check; duplicates are judged by the element
        /// types' default equality.
        /// </summary>
        public Banka()
        {
            this.PartnerRacun = new HashSet<PartnerRacun>();
            this.PoslovniSubjektRacun = new HashSet<PoslovniSubjektRacun>();
            this.ProtokolIzvod = new HashSet<ProtokolIzvod>();
            this.TecajnaListaZaglavljeBanka = new HashSet<TecajnaListaZaglavljeBanka>();
            this.IzvodiKontiranja = new HashSet<IzvodiKontiranja>();
        }

        public short Id { get; set; }
        public string Naziv { get; set; }
        public string SWIFT { get; set; }
        public string OIB { get; set; }
        public string VodeciBroj { get; set; }
        public string Adresa { get; set; }
        public int Mjesto_Id { get; set; }
        public bool Aktivan { get; set; }

        public virtual Mjesto Mjesto { get; set; }
        public virtual ICollection<PartnerRacun> PartnerRacun { get; set; }
        public virtual ICollection<PoslovniSubjektRacun> PoslovniSubjektRacun { get; set; }
        public virtual ICollection<ProtokolIzvod> ProtokolIzvod { get; set; }
        public virtual ICollection<TecajnaListaZaglavljeBanka> TecajnaListaZaglavljeBanka { get; set; }
        public virtual ICollection<IzvodiKontiranja> IzvodiKontiranja { get; set; }
    }
}
