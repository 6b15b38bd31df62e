/*
 * Defines the Entity Framework 6 context through which the data layer reads and writes the
 * database, with one DbSet per entity type. A caller either uses the parameterless constructor,
 * which takes its connection from the configuration entry named QuateTiaEntities, or the bool
 * constructor, which replaces the connection string with
 * DataManager.ConnectionStringData.ConnStrEvvarenData before any query runs. The first time a
 * context of this type needs its model, EF calls OnModelCreating, which hands the model builder to
 * EvvarenModel.Izgradi. By default EF then caches the built model and reuses it for later
 * instances of the same type. The DbContext base constructor fills in the DbSet properties, so
 * every instance exposes the same sets whichever constructor made it.
 */
namespace DataEvvarenMain
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    /// <summary>
    /// Each instance owns its own change tracker and connection object, so only the instance that
    /// loaded an entity tracks it. Contexts are IDisposable through DbContext and should be
    /// disposed after use so their connection is released.
    /// </summary>
    public class QuateTiaEntities : DbContext
    {
        /// <summary>
        /// Runs the parameterless DbContext base constructor, which by EF convention derives a
        /// connection from the context's type name. ConnectToDb then overwrites that connection's
        /// string, so the convention-based connection is only a starting point and is never the one
        /// actually opened.
        /// </summary>
        public QuateTiaEntities(bool custom)
        {
            // This has to happen during construction, before any query or SaveChanges opens the
            // connection, because ADO.NET connections generally refuse a new ConnectionString
            // while they are open.
            ConnectToDb();
        }

        /// <summary>
        /// Changes only the string on the connection object EF already created. The provider type
        /// and the model stay as EF set them up, so the new string must be one that the same
        /// provider accepts.
        /// </summary>
        private void ConnectToDb()
        {
            // The value is read once, when the constructor runs, so a later change to
            // ConnStrEvvarenData does not affect instances that already exist. The assignment
            // touches only this instance's connection, not other contexts or the configuration
            // file.
            Database.Connection.ConnectionString = DataManager.ConnectionStringData.ConnStrEvvarenData;
        }


        /// <summary>
        /// The name= form makes EF require a connectionStrings entry called QuateTiaEntities in the
        /// application's configuration. If there is no such entry, EF throws instead of falling
        /// back to a convention-based database, which is what the parameterless base call in the
        /// other constructor would do.
        /// </summary>
        public QuateTiaEntities()
            : base("name=QuateTiaEntities")
        {
        }

        /// <summary>
        /// With default caching, EF calls this once per context type per application domain, when
        /// the model is first needed, not once per instance. Code here therefore cannot depend on
        /// which constructor or connection string a given instance used. Skipping
        /// base.OnModelCreating changes nothing, since DbContext's own implementation in EF6 has no
        /// body.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Fluent configuration applied to modelBuilder takes precedence over the conventions
            // EF derives from the DbSet properties below, such as table names, keys and
            // relationships.
            EvvarenModel.Izgradi(modelBuilder);
        }

        /// <summary>
        /// Each DbSet property adds its entity type to the model by convention, and the DbContext
        /// base constructor assigns a set instance to every public settable DbSet property, so none
        /// of them is null after construction. LINQ queries against a set are translated to SQL and
        /// run only when enumerated. Add and Remove only change the change tracker until
        /// SaveChanges is called.
        /// </summary>
        public virtual DbSet<ArhivskeGodine> ArhivskeGodine { get; set; }
        /// <summary>
        /// Declaring the sets virtual lets a derived context or a test double override a set
        /// without changing how EF discovers it.
        /// </summary>
        public virtual DbSet<AttachedDocuments> AttachedDocuments { get; set; }
        public virtual DbSet<BilancnePozicijeIzvjestajStavke> BilancnePozicijeIzvjestajStavke { get; set; }
        public virtual DbSet<BilancnePozicijeIzvjestajZaglavlje> BilancnePozicijeIzvjestajZaglavlje { get; set; }
        public virtual DbSet<BilancnePozicijePredlozakStavke> BilancnePozicijePredlozakStavke { get; set; }
        public virtual DbSet<BilancnePozicijePredlozakZaglavlje> BilancnePozicijePredlozakZaglavlje { get; set; }
        public virtual DbSet<Blagajna> Blagajna { get; set; }
        public virtual DbSet<BlagajnaStavke> BlagajnaStavke { get; set; }
        public virtual DbSet<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
        public virtual DbSet<CPVOznaka> CPVOznaka { get; set; }
        public virtual DbSet<DjelatnikInfo> DjelatnikInfo { get; set; }
        public virtual DbSet<DjelatnikRadnoMjesto> DjelatnikRadnoMjesto { get; set; }
        /// <summary>
        /// A tracking query through one instance returns the already tracked object when it meets a
        /// row whose key that instance has already loaded. Two loads of the same Dokument row
        /// therefore yield one object, and by default that object's current values are not
        /// refreshed from the database.
        /// </summary>
        public virtual DbSet<Dokument> Dokument { get; set; }
        public virtual DbSet<Dokument_MjestoTroska> Dokument_MjestoTroska { get; set; }
        public virtual DbSet<Dokument_Status> Dokument_Status { get; set; }
        public virtual DbSet<DokumentPovijest> DokumentPovijest { get; set; }
        public virtual DbSet<Drzava> Drzava { get; set; }
        public virtual DbSet<eRacun_Dostavljen> eRacun_Dostavljen { get; set; }
        public virtual DbSet<eRacun_Izlazni> eRacun_Izlazni { get; set; }
        public virtual DbSet<eRacun_Neuspjeh> eRacun_Neuspjeh { get; set; }
        public virtual DbSet<eRacun_Opomene> eRacun_Opomene { get; set; }
        public virtual DbSet<eRacun_OpomeneUlazne> eRacun_OpomeneUlazne { get; set; }
        public virtual DbSet<eRacun_Otkazani> eRacun_Otkazani { get; set; }
        public virtual DbSet<eRacun_Podesavanje> eRacun_Podesavanje { get; set; }
        public virtual DbSet<eRacun_Poslani> eRacun_Poslani { get; set; }
        public virtual DbSet<eRacunArtikal> eRacunArtikal { get; set; }
        public virtual DbSet<eRacunDokumentRobno> eRacunDokumentRobno { get; set; }
        public virtual DbSet<eRacunDokumentStavke> eRacunDokumentStavke { get; set; }
        public virtual DbSet<eRacunDokumentZaglavlje> eRacunDokumentZaglavlje { get; set; }
        public virtual DbSet<eRacunIzjavaOslobodjenjaPDV> eRacunIzjavaOslobodjenjaPDV { get; set; }
        public virtual DbSet<eRacunJedinicaMjere> eRacunJedinicaMjere { get; set; }
        public virtual DbSet<EventLog> EventLog { get; set; }
        public virtual DbSet<Files> Files { get; set; }
        public virtual DbSet<Funkcija> Funkcija { get; set; }
        public virtual DbSet<KamatnaStopa> KamatnaStopa { get; set; }
        public virtual DbSet<KategorijaPoreza> KategorijaPoreza { get; set; }
        public virtual DbSet<KnjigaVrsta> KnjigaVrsta { get; set; }
        public virtual DbSet<KnjizenjeNamjenaPosao> KnjizenjeNamjenaPosao { get; set; }
        public virtual DbSet<KnjizenjeOpis> KnjizenjeOpis { get; set; }
        public virtual DbSet<KnjizenjePravilo> KnjizenjePravilo { get; set; }
        public virtual DbSet<KnjizenjePravilo_KatRazrPoreza> KnjizenjePravilo_KatRazrPoreza { get; set; }
        public virtual DbSet<KnjizenjePraviloStavka> KnjizenjePraviloStavka { get; set; }
        public virtual DbSet<KnjizenjePraviloVarijabla> KnjizenjePraviloVarijabla { get; set; }
        /// <summary>
        /// Calling AsNoTracking on a query from a set such as KontniPlan bypasses the change
        /// tracker. The returned entities are then neither identity-resolved nor saved by
        /// SaveChanges unless they are attached again.
        /// </summary>
        public virtual DbSet<KontniPlan> KontniPlan { get; set; }
        public virtual DbSet<KontniPlanBudzet> KontniPlanBudzet { get; set; }
        public virtual DbSet<KontniPlanGrupa> KontniPlanGrupa { get; set; }
        public virtual DbSet<KontniPlanMaster> KontniPlanMaster { get; set; }
        public virtual DbSet<KontniPlanRaspodjelaMjestaTroska> KontniPlanRaspodjelaMjestaTroska { get; set; }
        public virtual DbSet<KontoPozicijaPDV> KontoPozicijaPDV { get; set; }
        public virtual DbSet<KorisniciHijerarhija> KorisniciHijerarhija { get; set; }
        public virtual DbSet<Mjesto> Mjesto { get; set; }
        public virtual DbSet<MjestoTroska> MjestoTroska { get; set; }
        public virtual DbSet<Modul> Modul { get; set; }
        public virtual DbSet<NalogVrsta> NalogVrsta { get; set; }
        public virtual DbSet<Notices> Notices { get; set; }        
        public virtual DbSet<ObrocnaPlacanjaKartice> ObrocnaPlacanjaKartice { get; set; }
        public virtual DbSet<OrganizacijskaJedinica> OrganizacijskaJedinica { get; set; }
        /// <summary>
        /// Find on a set first looks among entities this instance already tracks, including added
        /// ones not yet saved, and only queries the database when none matches the key.
        /// </summary>
        public virtual DbSet<Partner> Partner { get; set; }
        public virtual DbSet<PartnerGrupa> PartnerGrupa { get; set; }
        public virtual DbSet<PartnerGrupa_Partner> PartnerGrupa_Partner { get; set; }
        public virtual DbSet<PartnerKontakt> PartnerKontakt { get; set; }
        public virtual DbSet<PartnerLokacija> PartnerLokacija { get; set; }
        public virtual DbSet<PartnerRacun> PartnerRacun { get; set; }
        public virtual DbSet<PDVObrazac> PDVObrazac { get; set; }
        public virtual DbSet<Podesavanje> Podesavanje { get; set; }
        public virtual DbSet<PoreznaIspostava> PoreznaIspostava { get; set; }
        public virtual DbSet<PoreznaStopa> PoreznaStopa { get; set; }
        public virtual DbSet<PoreznoMjesto> PoreznoMjesto { get; set; }
        public virtual DbSet<PoslovniSubjektRacun> PoslovniSubjektRacun { get; set; }
        public virtual DbSet<PoslSubjektGodinaNaplacReal> PoslSubjektGodinaNaplacReal { get; set; }
        public virtual DbSet<PostavkeAplikacija> PostavkeAplikacija { get; set; }
        public virtual DbSet<PozicijaPdv> PozicijaPdv { get; set; }
        public virtual DbSet<Prava_Korisnik> Prava_Korisnik { get; set; }
        public virtual DbSet<Prava_Objekt> Prava_Objekt { get; set; }
        public virtual DbSet<Prava_Razina> Prava_Razina { get; set; }
        public virtual DbSet<Prava_Razina_Korisnik> Prava_Razina_Korisnik { get; set; }
        public virtual DbSet<Prava_Razina_Objekt> Prava_Razina_Objekt { get; set; }
        public virtual DbSet<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual DbSet<PraviloRazradaZaglavlje> PraviloRazradaZaglavlje { get; set; }
        public virtual DbSet<ProtokolDokumentStatus> ProtokolDokumentStatus { get; set; }
        public virtual DbSet<ProtokolIzvod> ProtokolIzvod { get; set; }
        public virtual DbSet<ProtokolIzvodStavke> ProtokolIzvodStavke { get; set; }
        public virtual DbSet<ProtokolKontiranje> ProtokolKontiranje { get; set; }
        public virtual DbSet<ProtokolObrocnoPlacanje> ProtokolObrocnoPlacanje { get; set; }
        public virtual DbSet<ProtokolPorez> ProtokolPorez { get; set; }
        public virtual DbSet<ProtokolRacunDodatneInfo> ProtokolRacunDodatneInfo { get; set; }
        public virtual DbSet<ProtokolStatusHeader> ProtokolStatusHeader { get; set; }
        public virtual DbSet<ProtokolStatusKorisnik> ProtokolStatusKorisnik { get; set; }
        /// <summary>
        /// A set's Local collection contains only the entities this instance tracks, with added
        /// ones included and deleted ones excluded, not every row of the table.
        /// </summary>
        public virtual DbSet<ProtokolStatusStavke> ProtokolStatusStavke { get; set; }
        public virtual DbSet<ProtokolTransakcijePlacanja> ProtokolTransakcijePlacanja { get; set; }
        public virtual DbSet<ProtokolVeze> ProtokolVeze { get; set; }
        public virtual DbSet<ProtokolVrsteTroska> ProtokolVrsteTroska { get; set; }
        public virtual DbSet<PutniNaloziAkontacije> PutniNaloziAkontacije { get; set; }
        public virtual DbSet<PutniNaloziCijenaGoriva> PutniNaloziCijenaGoriva { get; set; }
        public virtual DbSet<PutniNaloziDnevnice> PutniNaloziDnevnice { get; set; }
        public virtual DbSet<PutniNaloziDnevniceObracun> PutniNaloziDnevniceObracun { get; set; }
        public virtual DbSet<PutniNaloziDodaciINaknade> PutniNaloziDodaciINaknade { get; set; }
        public virtual DbSet<PutniNaloziKategorijaVozila> PutniNaloziKategorijaVozila { get; set; }
        public virtual DbSet<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
        public virtual DbSet<PutniNaloziModelObracuna> PutniNaloziModelObracuna { get; set; }
        public virtual DbSet<PutniNaloziNaciniPlacanja> PutniNaloziNaciniPlacanja { get; set; }
        public virtual DbSet<PutniNaloziOdrediste> PutniNaloziOdrediste { get; set; }
        public virtual DbSet<PutniNaloziPrijevoznaSredstva> PutniNaloziPrijevoznaSredstva { get; set; }
        public virtual DbSet<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi { get; set; }
        public virtual DbSet<PutniNaloziStatus> PutniNaloziStatus { get; set; }
        public virtual DbSet<PutniNaloziStavke> PutniNaloziStavke { get; set; }
        public virtual DbSet<PutniNaloziSvrhaPutovanja> PutniNaloziSvrhaPutovanja { get; set; }
        public virtual DbSet<PutniNaloziVlasnistvoVozila> PutniNaloziVlasnistvoVozila { get; set; }
        public virtual DbSet<PutniNaloziVrstaGoriva> PutniNaloziVrstaGoriva { get; set; }
        public virtual DbSet<PutniNaloziVrstaPutnogTroska> PutniNaloziVrstaPutnogTroska { get; set; }
        public virtual DbSet<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
        public virtual DbSet<PutniTroskoviStavke> PutniTroskoviStavke { get; set; }
        public virtual DbSet<RazradaPorezaIRA> RazradaPorezaIRA { get; set; }
        public virtual DbSet<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual DbSet<RazradaPorezaProtokol> RazradaPorezaProtokol { get; set; }
        public virtual DbSet<RazradaPorezaUra> RazradaPorezaUra { get; set; }
        public virtual DbSet<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        public virtual DbSet<SaldakontiVeze> SaldakontiVeze { get; set; }
        public virtual DbSet<SepaPaymentTypeInfo> SepaPaymentTypeInfo { get; set; }
        public virtual DbSet<Status> Status { get; set; }
        public virtual DbSet<sysdiagrams> sysdiagrams { get; set; }
        public virtual DbSet<System_DataCounter> System_DataCounter { get; set; }
        public virtual DbSet<SystemTableGridColumns> SystemTableGridColumns { get; set; }
        public virtual DbSet<SystemTableGrids> SystemTableGrids { get; set; }
        public virtual DbSet<SystemTableLoggedIn> SystemTableLoggedIn { get; set; }
        public virtual DbSet<SystemVerzija> SystemVerzija { get; set; }
        public virtual DbSet<TecajnaLista> TecajnaLista { get; set; }
        public virtual DbSet<TecajnaListaMaster> TecajnaListaMaster { get; set; }
        public virtual DbSet<TecajnaListaZaglavljeBanka> TecajnaListaZaglavljeBanka { get; set; }
        public virtual DbSet<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual DbSet<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        /// <summary>
        /// SaveChanges sends all pending inserts, updates and deletes from every set of this
        /// instance inside one transaction by default. Changes made through the same instance to
        /// related sets, such as Temeljnica and TemeljnicaRadna, are therefore committed or rolled
        /// back together.
        /// </summary>
        public virtual DbSet<Temeljnica> Temeljnica { get; set; }
        public virtual DbSet<TemeljnicaRadna> TemeljnicaRadna { get; set; }
        public virtual DbSet<TestSlijednost> TestSlijednost { get; set; }
        public virtual DbSet<Uplata> Uplata { get; set; }
        public virtual DbSet<Valuta> Valuta { get; set; }
        public virtual DbSet<ValutaApoen> ValutaApoen { get; set; }
        public virtual DbSet<VrstaPlacanja> VrstaPlacanja { get; set; }
        public virtual DbSet<EvidencijaPremjestanjaDobara> EvidencijaPremjestanjaDobara { get; set; }
        public virtual DbSet<VizitEvvarenVeza> VizitEvvarenVeza { get; set; }
        /// <summary>
        /// A DbContext is not thread-safe, so one instance, and the sets it exposes, must not be
        /// used from several threads at the same time. Each thread needs its own instance.
        /// </summary>
        public virtual DbSet<Djelatnik> Djelatnik { get; set; }
        public virtual DbSet<IspisiKonta> IspisiKonta { get; set; }
        public virtual DbSet<Protokol> Protokol { get; set; }

        public virtual DbSet<Dnevnik> Dnevnik { get; set; }
        public virtual DbSet<DnevnikRadna> DnevnikRadna { get; set; }


        public virtual DbSet<KnjigaIra> KnjigaIra { get; set; }
        public virtual DbSet<PostavkeFinancijsko> PostavkeFinancijsko { get; set; }
        public virtual DbSet<PostavkeKorisnik> PostavkeKorisnik { get; set; }
        public virtual DbSet<CustomPdvObrazacPolja> CustomPdvObrazacPolja { get; set; }
        public virtual DbSet<DMSArhinetJediniceMjere> DMSArhinetJediniceMjere { get; set; }
        public virtual DbSet<DMSArhinetMediji> DMSArhinetMediji { get; set; }
        public virtual DbSet<DMSArhinetTehnickeJedinice> DMSArhinetTehnickeJedinice { get; set; }
        public virtual DbSet<DMSDokumentiCuvanje> DMSDokumentiCuvanje { get; set; }
        public virtual DbSet<DMSDokumentiVrste> DMSDokumentiVrste { get; set; }
        public virtual DbSet<DMSDostaveVrste> DMSDostaveVrste { get; set; }
        public virtual DbSet<DMSKlase> DMSKlase { get; set; }
        public virtual DbSet<DMSMjestaPohrane> DMSMjestaPohrane { get; set; }
        public virtual DbSet<DMSTajnosti> DMSTajnosti { get; set; }
        public virtual DbSet<DMSUredi> DMSUredi { get; set; }
        public virtual DbSet<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual DbSet<DMSDokumenti> DMSDokumenti { get; set; }
        public virtual DbSet<Banka> Banka { get; set; }
        public virtual DbSet<ReportSettings> ReportSettings { get; set; }
        public virtual DbSet<eRacunXMLs> eRacunXMLs { get; set; }
        public virtual DbSet<eRacun_Ulazni> eRacun_Ulazni { get; set; }
        public virtual DbSet<IzvodiKontiranja> IzvodiKontiranja { get; set; }
        /// <summary>
        /// Every entity type listed here needs a primary key, found either by convention or
        /// configured in Izgradi. A type without one makes model building fail with a validation
        /// error the first time any instance needs the model.
        /// </summary>
        public virtual DbSet<ReportParametersView> ReportParametersView { get; set; }
        public virtual DbSet<VirtualSaldakontiPovezivanje> VirtualSaldakontiPovezivanje { get; set; }
        public virtual DbSet<OSDokument> OSDokument { get; set; }
        public virtual DbSet<OSRevalorizacijskaStopa> OSRevalorizacijskaStopa { get; set; }
        public virtual DbSet<OSVrstaDokumenta> OSVrstaDokumenta { get; set; }
        public virtual DbSet<OSJedinicaMjere> OSJedinicaMjere { get; set; }
        public virtual DbSet<OSAmortizacijskaGrupa> OSAmortizacijskaGrupa { get; set; }
        /// <summary>
        /// The order of these properties has no effect on how EF maps the types, so new sets can be
        /// added anywhere in the list.
        /// </summary>
        public virtual DbSet<KontniPlanBilPozicije> KontniPlanBilPozicije { get; set; }
        public virtual DbSet<PoslovniSubjekt> PoslovniSubjekt { get; set; }
        public virtual DbSet<FinZatvaranjeGodine> FinZatvaranjeGodine { get; set; }
        public virtual DbSet<FinPDVKoeficijent> FinPDVKoeficijent { get; set; }
        public virtual DbSet<FinKompenzacije> FinKompenzacije { get; set; }
        public virtual DbSet<FinKompenzacijeZaglavlje> FinKompenzacijeZaglavlje { get; set; }
        public virtual DbSet<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
        public virtual DbSet<ObrtOpisiIsprave> ObrtOpisiIsprave { get; set; }
        public virtual DbSet<FinAutomatskoPovezivanjeLog> FinAutomatskoPovezivanjeLog { get; set; }
        public virtual DbSet<ObrtNacinPlacanja> ObrtNacinPlacanja { get; set; }
        public virtual DbSet<ZavrsniRacunIzvjestajiPozicije> ZavrsniRacunIzvjestajiPozicije { get; set; }
        public virtual DbSet<ZavrsniRacunIzvjestajiZaglavlje> ZavrsniRacunIzvjestajiZaglavlje { get; set; }
        public virtual DbSet<ZavrsniRacunPozicijeKonta> ZavrsniRacunPozicijeKonta { get; set; }
        public virtual DbSet<SystemDataGridColumnsOrder> SystemDataGridColumnsOrder { get; set; }
        public virtual DbSet<FinKamataVrste> FinKamataVrste { get; set; }
        public virtual DbSet<FinKamatneStope> FinKamatneStope { get; set; }
        public virtual DbSet<FinObracunKamataZaglavlje> FinObracunKamataZaglavlje { get; set; }
        public virtual DbSet<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner { get; set; }
        public virtual DbSet<FinObracunKamataStavke> FinObracunKamataStavke { get; set; }
        public virtual DbSet<FinProjekti> FinProjekti { get; set; }
        /// <summary>
        /// Adding or removing a set changes the model EF builds. A set whose table or columns are
        /// missing from the database still builds, but the first query touching it fails with a
        /// provider error. Removing a property does not always drop the type from the model,
        /// because a navigation property or Izgradi can still bring it in.
        /// </summary>
        public virtual DbSet<HRDjelatnikKredit> HRDjelatnikKredit { get; set; }
        public virtual DbSet<HRDjelatnikPodaciZaPlace> HRDjelatnikPodaciZaPlace { get; set; }
        public virtual DbSet<HRDjelatnikUgovor> HRDjelatnikUgovor { get; set; }
        public virtual DbSet<HRDoprinosi> HRDoprinosi { get; set; }
        public virtual DbSet<HRDoprinosiIzuzeca> HRDoprinosiIzuzeca { get; set; }
        public virtual DbSet<HRDoprinosiOsnovice> HRDoprinosiOsnovice { get; set; }
        public virtual DbSet<HRDoprinosiOsnoviceStavke> HRDoprinosiOsnoviceStavke { get; set; }
        public virtual DbSet<HRDoprinosiStavke> HRDoprinosiStavke { get; set; }
        public virtual DbSet<HRObrazacOP> HRObrazacOP { get; set; }
        public virtual DbSet<HROsnovaOsiguranja> HROsnovaOsiguranja { get; set; }
        public virtual DbSet<HROznakaInvalidnosti> HROznakaInvalidnosti { get; set; }
        public virtual DbSet<HRPrirezi> HRPrirezi { get; set; }
        public virtual DbSet<HRStopeDoprinosa> HRStopeDoprinosa { get; set; }
        public virtual DbSet<HRStopeDoprinosaStavke> HRStopeDoprinosaStavke { get; set; }
        public virtual DbSet<HRStopePoreza> HRStopePoreza { get; set; }
        public virtual DbSet<HRStopePorezaStavke> HRStopePorezaStavke { get; set; }
        public virtual DbSet<HRTipDoprinosa> HRTipDoprinosa { get; set; }
        public virtual DbSet<HRUplatniRacuniPorezi> HRUplatniRacuniPorezi { get; set; }
        public virtual DbSet<HRUvecaniStaz> HRUvecaniStaz { get; set; }
        public virtual DbSet<HRVrsteObveznika> HRVrsteObveznika { get; set; }
        public virtual DbSet<HRVrsteUplata> HRVrsteUplata { get; set; }
        public virtual DbSet<HRZdravstvenoOsiguranje> HRZdravstvenoOsiguranje { get; set; }
        public virtual DbSet<HRJoppdNeoporeziviPrimici> HRJoppdNeoporeziviPrimici { get; set; }
        public virtual DbSet<HRJoppdPrimici> HRJoppdPrimici { get; set; }
        public virtual DbSet<HRJoppdStjecateljPrimitka> HRJoppdStjecateljPrimitka { get; set; }
        public virtual DbSet<HROsnoveObracuna> HROsnoveObracuna { get; set; }
        public virtual DbSet<HRVrsteObracunaRada> HRVrsteObracunaRada { get; set; }
        public virtual DbSet<HRRadnoMjesto> HRRadnoMjesto { get; set; }
        public virtual DbSet<ZavrsniRacunPozicijaGrupiranje> ZavrsniRacunPozicijaGrupiranje { get; set; }
        public virtual DbSet<ZavrsniRezultatStavke> ZavrsniRezultatStavke { get; set; }
        public virtual DbSet<ZavrsniRezultatZaglavlje> ZavrsniRezultatZaglavlje { get; set; }       
        /// <summary>
        /// With the EF6 defaults, SaveChanges validates tracked entities against their annotations
        /// and configured constraints before sending SQL. It throws DbEntityValidationException
        /// without writing anything if any added or modified entity fails.
        /// </summary>
        public virtual DbSet<Lokalizacija> Lokalizacija { get; set; }
        public virtual DbSet<LokalizacijaStavke> LokalizacijaStavke { get; set; }
        public virtual DbSet<KontoProtukonto> KontoProtukonto { get; set; }
        public virtual DbSet<ProtukontaDnevnik> ProtukontaDnevnik { get; set; }
        public virtual DbSet<KnjigaUra> KnjigaUra { get; set; }
        public virtual DbSet<RenteonIzjavePDV> RenteonIzjavePDV { get; set; }
        public virtual DbSet<RenteonPoslovnice> RenteonPoslovnice { get; set; }
        public virtual DbSet<RenteonUsluge> RenteonUsluge { get; set; }
        public virtual DbSet<RenteonVrsteKartica> RenteonVrsteKartica { get; set; }
        public virtual DbSet<RenteonVrstePlacanja> RenteonVrstePlacanja { get; set; }
        public virtual DbSet<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
        public virtual DbSet<RenteonPravilaKnjizenjaZaglavlje> RenteonPravilaKnjizenjaZaglavlje { get; set; }
        public virtual DbSet<Parametar> Parametar { get; set; }
        public virtual DbSet<RenteonPromet> RenteonPromet { get; set; }
        public virtual DbSet<ValreniaIzjavePDV> ValreniaIzjavePDV { get; set; }
        public virtual DbSet<ValreniaPoslovnice> ValreniaPoslovnice { get; set; }
        public virtual DbSet<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
        public virtual DbSet<ValreniaPravilaKnjizenjaZaglavlje> ValreniaPravilaKnjizenjaZaglavlje { get; set; }
        public virtual DbSet<ValreniaUsluge> ValreniaUsluge { get; set; }
        public virtual DbSet<ValreniaVrsteKartica> ValreniaVrsteKartica { get; set; }
        public virtual DbSet<ValreniaVrstePlacanja> ValreniaVrstePlacanja { get; set; }
        public virtual DbSet<ValreniaPromet> ValreniaPromet { get; set; }
        public virtual DbSet<ZakljucenjePoreznogPerioda> ZakljucenjePoreznogPerioda { get; set; }
        public virtual DbSet<TransparentnostStavke> TransparentnostStavke { get; set; }
        public virtual DbSet<TransparentnostZaglavlje> TransparentnostZaglavlje { get; set; }
        public virtual DbSet<MojEracunDmsImportLog> MojEracunDmsImportLog { get; set; }
        public virtual DbSet<EskulapDokument> EskulapDokument { get; set; }
        public virtual DbSet<EskulapDokumentStavke> EskulapDokumentStavke { get; set; }
        public virtual DbSet<EskulapPoslovnice> EskulapPoslovnice { get; set; }
        public virtual DbSet<EskulapPravilaKnjizenjaZaglavlje> EskulapPravilaKnjizenjaZaglavlje { get; set; }
        public virtual DbSet<EskulapKartice> EskulapKartice { get; set; }
        public virtual DbSet<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
        public virtual DbSet<TekstoviStavke> TekstoviStavke { get; set; }
        public virtual DbSet<TekstoviZaglavlje> TekstoviZaglavlje { get; set; }
        /// <summary>
        /// With snapshot change tracking, SaveChanges and many set operations first scan every
        /// entity this instance tracks across all sets. The cost therefore grows with the number of
        /// entities loaded into the instance, not only with those that were modified.
        /// </summary>
        public virtual DbSet<eRacun_PoslovniProces> eRacun_PoslovniProces { get; set; }
        public virtual DbSet<MerBanking_Podesavanje> MerBanking_Podesavanje { get; set; }
        public virtual DbSet<EraPristupnaTocka> EraPristupnaTocka { get; set; }
        public virtual DbSet<EraPristupnaTockaOvlasti> EraPristupnaTockaOvlasti { get; set; }
        public virtual DbSet<EraPristupnaTockaPostavke> EraPristupnaTockaPostavke { get; set; }
    }
}
