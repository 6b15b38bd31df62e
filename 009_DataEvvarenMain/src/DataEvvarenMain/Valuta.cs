/*
 * Row keyed by a short Id with Naziv, Oznaka, ZakonskaSifraValute and two flags, plus 44 virtual
 * collections of rows from other tables that relate to it. Several element types appear more than
 * once under numbered names; PutniNaloziDnevnice, for example, appears five times, and each name
 * is a separate collection even when the type is shared. The constructor fills every one of these
 * collections with an empty HashSet before any other code can touch the instance.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class Valuta
    {
        /// <summary>
        /// Because every set is created here, code can call Add on any collection of a new Valuta
        /// without a null check. The cost is 44 HashSet allocations for every instance built,
        /// whether or not the collections are used. A set replaced later through its public setter,
        /// or set to null, is not re-created by anything in this class.
        /// </summary>
        public Valuta()
        {
            this.BlagajnaUplatniceIsplatnice = new HashSet<BlagajnaUplatniceIsplatnice>();
            this.ProtokolIzvod = new HashSet<ProtokolIzvod>();
            this.ProtokolIzvodStavke = new HashSet<ProtokolIzvodStavke>();
            this.PutniNaloziAkontacije = new HashSet<PutniNaloziAkontacije>();
            this.PutniNaloziDnevnice = new HashSet<PutniNaloziDnevnice>();
            // PutniNaloziDnevnice1, 2 and 3 hold the same element type as PutniNaloziDnevnice but
            // are distinct objects. Adding an item to one does not add it to the others, and this
            // class does not say which relationship each number stands for.
            this.PutniNaloziDnevnice1 = new HashSet<PutniNaloziDnevnice>();
            this.PutniNaloziDnevnice2 = new HashSet<PutniNaloziDnevnice>();
            this.PutniNaloziDnevnice3 = new HashSet<PutniNaloziDnevnice>();
            this.PutniNaloziDnevniceObracun = new HashSet<PutniNaloziDnevniceObracun>();
            this.PutniNaloziPutniTroskovi = new HashSet<PutniNaloziPutniTroskovi>();
            this.PutniTroskoviStavke = new HashSet<PutniTroskoviStavke>();
            this.TecajnaLista = new HashSet<TecajnaLista>();
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            this.TecRazlikeZaglavlje = new HashSet<TecRazlikeZaglavlje>();
            this.Uplata = new HashSet<Uplata>();
            this.ValutaApoen = new HashSet<ValutaApoen>();
            this.Protokol = new HashSet<Protokol>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.FinKompenzacije = new HashSet<FinKompenzacije>();
            this.FinObracunKamataZaglavljePartner = new HashSet<FinObracunKamataZaglavljePartner>();
            this.FinObracunKamataStavke = new HashSet<FinObracunKamataStavke>();
            this.FinProjekti = new HashSet<FinProjekti>();
            this.BlagajnaUplatniceIsplatnice1 = new HashSet<BlagajnaUplatniceIsplatnice>();
            this.Dnevnik1 = new HashSet<Dnevnik>();
            this.DnevnikRadna1 = new HashSet<DnevnikRadna>();
            this.FinKompenzacije1 = new HashSet<FinKompenzacije>();
            this.FinObracunKamataStavke1 = new HashSet<FinObracunKamataStavke>();
            this.KnjigaIra1 = new HashSet<KnjigaIra>();
            this.Protokol1 = new HashSet<Protokol>();
            this.ProtokolIzvod1 = new HashSet<ProtokolIzvod>();
            this.ProtokolIzvodStavke1 = new HashSet<ProtokolIzvodStavke>();
            this.ProtokolKontiranje = new HashSet<ProtokolKontiranje>();
            this.ProtokolTransakcijePlacanja = new HashSet<ProtokolTransakcijePlacanja>();
            this.PutniNaloziAkontacije1 = new HashSet<PutniNaloziAkontacije>();
            this.PutniNaloziDnevnice4 = new HashSet<PutniNaloziDnevnice>();
            this.PutniNaloziDnevniceObracun1 = new HashSet<PutniNaloziDnevniceObracun>();
            this.PutniNaloziPutniTroskovi1 = new HashSet<PutniNaloziPutniTroskovi>();
            this.TecRazlikeStavke1 = new HashSet<TecRazlikeStavke>();
            this.Uplata1 = new HashSet<Uplata>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
            this.KnjigaUra1 = new HashSet<KnjigaUra>();
            this.FinObracunKamataZaglavljePartner1 = new HashSet<FinObracunKamataZaglavljePartner>();
        }
    
        /// <summary>
        /// Id is a short, so it ranges from -32768 to 32767, and ValutaApoen.Valuta_Id uses the
        /// same type to refer back to it. Widening either side alone would make the two disagree in
        /// type.
        /// </summary>
        public short Id { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        /// <summary>
        /// ValutaKnjizenja and Aktivan are plain bools that are false on a new instance, and
        /// nothing here limits how many Valuta rows have ValutaKnjizenja set.
        /// </summary>
        public bool ValutaKnjizenja { get; set; }
        public bool Aktivan { get; set; }
        public string ZakonskaSifraValute { get; set; }
    
        /// <summary>
        /// Each collection is virtual, so a derived proxy type can override it; this is how Entity
        /// Framework, whose DbContext is used in this project, provides lazy loading. A HashSet
        /// treats two items as duplicates only by the element type's equality, which is reference
        /// equality unless Equals is overridden.
        /// </summary>
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
        public virtual ICollection<ProtokolIzvod> ProtokolIzvod { get; set; }
        public virtual ICollection<ProtokolIzvodStavke> ProtokolIzvodStavke { get; set; }
        public virtual ICollection<PutniNaloziAkontacije> PutniNaloziAkontacije { get; set; }
        /// <summary>
        /// Reading only this collection sees just the rows held in it, not those held in
        /// PutniNaloziDnevnice1 to 4.
        /// </summary>
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice { get; set; }
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice1 { get; set; }
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice2 { get; set; }
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice3 { get; set; }
        public virtual ICollection<PutniNaloziDnevniceObracun> PutniNaloziDnevniceObracun { get; set; }
        public virtual ICollection<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi { get; set; }
        public virtual ICollection<PutniTroskoviStavke> PutniTroskoviStavke { get; set; }
        public virtual ICollection<TecajnaLista> TecajnaLista { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
        public virtual ICollection<ValutaApoen> ValutaApoen { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<FinKompenzacije> FinKompenzacije { get; set; }
        public virtual ICollection<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner { get; set; }
        public virtual ICollection<FinObracunKamataStavke> FinObracunKamataStavke { get; set; }
        public virtual ICollection<FinProjekti> FinProjekti { get; set; }
        /// <summary>
        /// From here the collections with suffix 1 repeat element types already listed above,
        /// following the same pattern as the PutniNaloziDnevnice group.
        /// </summary>
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice1 { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik1 { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna1 { get; set; }
        public virtual ICollection<FinKompenzacije> FinKompenzacije1 { get; set; }
        public virtual ICollection<FinObracunKamataStavke> FinObracunKamataStavke1 { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra1 { get; set; }
        public virtual ICollection<Protokol> Protokol1 { get; set; }
        public virtual ICollection<ProtokolIzvod> ProtokolIzvod1 { get; set; }
        public virtual ICollection<ProtokolIzvodStavke> ProtokolIzvodStavke1 { get; set; }
        public virtual ICollection<ProtokolKontiranje> ProtokolKontiranje { get; set; }
        public virtual ICollection<ProtokolTransakcijePlacanja> ProtokolTransakcijePlacanja { get; set; }
        public virtual ICollection<PutniNaloziAkontacije> PutniNaloziAkontacije1 { get; set; }
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice4 { get; set; }
        public virtual ICollection<PutniNaloziDnevniceObracun> PutniNaloziDnevniceObracun1 { get; set; }
        public virtual ICollection<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi1 { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke1 { get; set; }
        public virtual ICollection<Uplata> Uplata1 { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra1 { get; set; }
        public virtual ICollection<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner1 { get; set; }
    }
}
