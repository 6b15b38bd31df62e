/*
 * Partner record with scalar columns and one collection per related table. The constructor fills
 * each collection with an empty HashSet, so a new instance can be added to at once without null
 * checks. VrstaRacunaExp derives an R1 or R2 label from the VrstaRacuna code. The single
 * references Mjesto and Dokument are not initialised. Their keys are Mjesto_Id, which always holds
 * a value, and the nullable Dokument_Id.
 */
using DataEvvarenMaster;
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class Partner
    {
        /// <summary>
        /// Exact string match: "1" gives R1 and "2" gives R2. Any other value also gives R1,
        /// including null, an empty string, "3" or " 2" with a leading space, so the label is never
        /// empty.
        /// </summary>
        public string VrstaRacunaExp => VrstaRacuna == "1" ? "R1" : VrstaRacuna == "2" ? "R2" : "R1";

        /// <summary>
        /// Each collection gets its own distinct set instance. DMSDokumenti and DMSDokumenti1 share
        /// a type but not a set, so an item added to one does not show up in the other. The order
        /// of these assignments has no effect on the result.
        /// </summary>
        public Partner()
        {
            BlagajnaUplatniceIsplatnice = new HashSet<BlagajnaUplatniceIsplatnice>();
            eRacun_Dostavljen = new HashSet<eRacun_Dostavljen>();
            eRacun_Neuspjeh = new HashSet<eRacun_Neuspjeh>();
            eRacun_Otkazani = new HashSet<eRacun_Otkazani>();
            eRacun_Poslani = new HashSet<eRacun_Poslani>();
            eRacunDokumentZaglavlje = new HashSet<eRacunDokumentZaglavlje>();
            KamatnaStopa = new HashSet<KamatnaStopa>();
            Uplata = new HashSet<Uplata>();
            PartnerGrupa_Partner = new HashSet<PartnerGrupa_Partner>();
            PartnerKontakt = new HashSet<PartnerKontakt>();
            PartnerRacun = new HashSet<PartnerRacun>();
            PartnerLokacija = new HashSet<PartnerLokacija>();
            ProtokolIzvodStavke = new HashSet<ProtokolIzvodStavke>();
            TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            TecRazlikeZaglavlje = new HashSet<TecRazlikeZaglavlje>();
            Protokol = new HashSet<Protokol>();
            Dnevnik = new HashSet<Dnevnik>();
            DnevnikRadna = new HashSet<DnevnikRadna>();
            KnjigaIra = new HashSet<KnjigaIra>();
            DMSPredmeti = new HashSet<DMSPredmeti>();
            DMSDokumenti = new HashSet<DMSDokumenti>();
            DMSDokumenti1 = new HashSet<DMSDokumenti>();
            eRacun_Ulazni = new HashSet<eRacun_Ulazni>();
            IzvodiKontiranja = new HashSet<IzvodiKontiranja>();
            FinKompenzacijeZaglavlje = new HashSet<FinKompenzacijeZaglavlje>();
            FinObracunKamataZaglavljePartner = new HashSet<FinObracunKamataZaglavljePartner>();
            FinProjekti = new HashSet<FinProjekti>();
            KnjigaUra = new HashSet<KnjigaUra>();
            RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
            ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
            EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// This key is non-nullable, so a partner always carries a place key, unlike
        /// PartnerLokacija, whose Mjesto_Id may be null.
        /// </summary>
        public int Mjesto_Id { get; set; }
        public string Adresa { get; set; }
        public string OIB { get; set; }
        public string Telefon { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Web { get; set; }
        /// <summary>
        /// VrstaRacunaExp reads this code, and only "1" and "2" lead to different labels.
        /// </summary>
        public string VrstaRacuna { get; set; }
        public System.Nullable<short> RokDospijecaKupac { get; set; }
        public System.Nullable<short> RokDospijecaDobavljac { get; set; }
        public System.Nullable<decimal> OdobrenoDugovanje { get; set; }
        public bool PoslovniSubjekt { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Nullable timestamp kept next to Aktivan. Nothing in this class links the two, so setting
        /// one does not change the other.
        /// </summary>
        public System.Nullable<DateTime> DatumBrisanja { get; set; }
        public string PorezniBroj { get; set; }
        public string PDVBroj { get; set; }
        public bool KrajnjaPotrosnja { get; set; }
        public System.Nullable<DateTime> ZadnjeAzuriranje { get; set; }
        public System.Nullable<decimal> KamatnaStopaZaObracun { get; set; }
        /// <summary>
        /// Nullable key that goes with the Dokument reference declared further down.
        /// </summary>
        public System.Nullable<short> Dokument_Id { get; set; }
        public System.Nullable<bool> IsObrt { get; set; }

        /// <summary>
        /// Collection properties have public setters. Assigning null after construction brings back
        /// the null case the constructor avoids, so readers cannot assume non-null once a set has
        /// been replaced.
        /// </summary>
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
        public virtual ICollection<eRacun_Dostavljen> eRacun_Dostavljen { get; set; }
        public virtual ICollection<eRacun_Neuspjeh> eRacun_Neuspjeh { get; set; }
        public virtual ICollection<eRacun_Otkazani> eRacun_Otkazani { get; set; }
        public virtual ICollection<eRacun_Poslani> eRacun_Poslani { get; set; }
        public virtual ICollection<eRacunDokumentZaglavlje> eRacunDokumentZaglavlje { get; set; }
        public virtual ICollection<KamatnaStopa> KamatnaStopa { get; set; }
        /// <summary>
        /// The constructor does not set this reference, so it is null until assigned, even though
        /// Mjesto_Id always holds a value.
        /// </summary>
        public virtual Mjesto Mjesto { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
        public virtual ICollection<PartnerGrupa_Partner> PartnerGrupa_Partner { get; set; }
        public virtual ICollection<PartnerKontakt> PartnerKontakt { get; set; }
        public virtual ICollection<PartnerRacun> PartnerRacun { get; set; }
        public virtual ICollection<PartnerLokacija> PartnerLokacija { get; set; }
        public virtual ICollection<ProtokolIzvodStavke> ProtokolIzvodStavke { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti1 { get; set; }
        public virtual ICollection<eRacun_Ulazni> eRacun_Ulazni { get; set; }
        public virtual ICollection<IzvodiKontiranja> IzvodiKontiranja { get; set; }
        public virtual ICollection<FinKompenzacijeZaglavlje> FinKompenzacijeZaglavlje { get; set; }
        public virtual ICollection<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner { get; set; }
        public virtual ICollection<FinProjekti> FinProjekti { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
        /// <summary>
        /// Null until assigned, and its key Dokument_Id is nullable as well.
        /// </summary>
        public virtual Dokument Dokument { get; set; }
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
