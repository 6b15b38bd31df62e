/*
 * Configures the Entity Framework 6 code-first model by hand for an existing schema. Izgradi first
 * turns off database initialization and the default conventions that don't fit that schema. It
 * then declares keys EF can't infer, one renamed column, members that are not columns, one join
 * table, and each relationship whose foreign key the naming rules can't tie to its navigation.
 * Nothing here creates or alters tables, so any mismatch between model and database shows up as
 * SQL errors at query or save time.
 */
namespace DataEvvarenMain
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Linq;

    // Model baze godine (EDMX ne postoji): tablica = ime klase, FK po imenima <Navigacija>_Id / Id<Navigacija>,
    // a ručno samo ono što se iz imena ne vidi (ključevi bez Id, numerirane navigacije, pomoćna polja koja nisu stupci).
    internal static class EvvarenModel
    {
        /// <summary>
        /// Explicit configuration on mb takes precedence over conventions for the same members, so
        /// each HasKey, HasColumnName, Ignore or relationship line below overrides whatever naming
        /// rules would otherwise infer.
        /// </summary>
        internal static void Izgradi(DbModelBuilder mb)
        {
            // A null initializer means EF neither creates, migrates nor checks the database for
            // these two context types, so both run against the schema exactly as it exists.
            Database.SetInitializer<QuateTiaEntities>(null);
            Database.SetInitializer<EvvarenDataContext>(null);

            // Left in place, this convention would make EF expect plural table names, for example
            // KontniPlans for KontniPlan; removed, each entity maps to a table named exactly like
            // its class.
            mb.Conventions.Remove<PluralizingTableNameConvention>();
            // baza nema ON DELETE CASCADE (nema ga nijedna skripta 042); s njim skripta tablica iz modela ne prolazi na SQL Serveru (više kaskadnih putova)
            mb.Conventions.Remove<OneToManyCascadeDeleteConvention>();
            // With both cascade conventions gone, deleting a principal never removes its dependent
            // rows or join-table rows. Dependents must be deleted or re-pointed first, or the save
            // fails on a foreign key violation.
            mb.Conventions.Remove<ManyToManyCascadeDeleteConvention>();
            // NavigacijaIdKonvencija is inserted ahead of
            // ForeignKeyAssociationMultiplicityConvention. That convention decides whether a
            // relationship is optional or required from the nullability of its foreign key
            // property, so any foreign key assigned earlier is already in place when that decision
            // is made.
            mb.Conventions.AddBefore<ForeignKeyAssociationMultiplicityConvention>(new DataEvvarenMaster.NavigacijaIdKonvencija());
            // stupci su decimal(18,2), (15,6), (15,12)...: parametri ne smiju rezati decimale na 2 mjesta
            mb.Properties<decimal>().Configure(c => c.HasPrecision(38, 12));

            // The property order in the anonymous type is the order DbSet.Find expects, for
            // example Find(dokumentId, mjestoTroskaId) for Dokument_MjestoTroska. These key names
            // don't match Id or <class>Id, so EF's key convention would not pick them, and model
            // validation would fail for lack of a key.
            mb.Entity<Dokument_MjestoTroska>().HasKey(x => new { x.Dokument_Id, x.MjestoTroska_Id });
            mb.Entity<Dokument_Status>().HasKey(x => new { x.Dokument_Id, x.Status_Id });
            // Objekt_id is neither Id nor Prava_ObjektId, so the key must be named explicitly,
            // like diagram_id, DGIDentifier and Godina below.
            mb.Entity<Prava_Objekt>().HasKey(x => x.Objekt_id);
            // Three columns form this key, so a user can hold the same Razina once per
            // Aplikacija_Id; Find takes them in the order Razina_Id, Korisnik_id, Aplikacija_Id.
            mb.Entity<Prava_Razina_Korisnik>().HasKey(x => new { x.Razina_Id, x.Korisnik_id, x.Aplikacija_Id });
            mb.Entity<Prava_Razina_Objekt>().HasKey(x => new { x.Razina_id, x.Objekt_id });
            mb.Entity<sysdiagrams>().HasKey(x => x.diagram_id);
            mb.Entity<SystemTableGrids>().HasKey(x => x.DGIDentifier);
            // DatabaseGeneratedOption.None stops EF from treating this single key as
            // store-generated, so the Godina value the code sets is inserted as given, and a
            // second row with the same Godina violates the key.
            mb.Entity<FinZatvaranjeGodine>().HasKey(x => x.Godina).Property(x => x.Godina).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // C# forbids a member with the same name as its enclosing class, so the property is
            // PozicijaPdv1 and this line maps it back to the PozicijaPdv column.
            mb.Entity<PozicijaPdv>().Property(x => x.PozicijaPdv1).HasColumnName("PozicijaPdv");

            // Each ignored member stays out of every SELECT, INSERT and UPDATE. Without the
            // Ignore, EF would map it to a column that doesn't exist and the first query on the
            // entity would fail with an invalid column error. Any new helper property added to
            // these entities needs its own line here.
            mb.Entity<KnjigaIra>().Ignore(x => x.CheckedExp).Ignore(x => x.TemeljnicaExp);
            mb.Entity<KnjigaUra>().Ignore(x => x.CheckedExp);
            mb.Entity<Uplata>().Ignore(x => x.CheckedExp);
            mb.Entity<eRacun_Ulazni>().Ignore(x => x.CheckedExp);
            mb.Entity<eRacun_Dostavljen>().Ignore(x => x.CheckedExp);
            // Members without the Exp suffix are ignored too, such as MojRacunPovijest here and
            // IsIsvjescenaNaplata, VirtualId, RadPoNaplacenojRealizaciji, Oznacen and PartnerNaziv
            // below, so the suffix alone doesn't tell which members stay out of the model.
            mb.Entity<Protokol>().Ignore(x => x.OznacenExp).Ignore(x => x.MojRacunPovijest);
            mb.Entity<Temeljnica>().Ignore(x => x.OznakaTemeljniceExp);
            mb.Entity<TemeljnicaRadna>().Ignore(x => x.OznakaTemeljniceExp);
            mb.Entity<ProtokolTransakcijePlacanja>().Ignore(x => x.PlatiExp).Ignore(x => x.PaymentTypeExp);
            mb.Entity<Dnevnik>().Ignore(x => x.KnjigaUraIDExp);
            mb.Entity<DnevnikRadna>().Ignore(x => x.KontoExp).Ignore(x => x.IsIsvjescenaNaplata).Ignore(x => x.VirtualId);
            // EF never loads or saves these four totals, so after a query they hold only what the
            // code itself assigns to them.
            mb.Entity<KontniPlan>().Ignore(x => x.DugujeUkupnoExp).Ignore(x => x.PotrazujeUkupnoExp).Ignore(x => x.DugujeDeviznoUkupnoExp).Ignore(x => x.PotrazujeDeviznoUkupnoExp);
            mb.Entity<ProtokolIzvod>().Ignore(x => x.OznakaExp);
            mb.Entity<eRacunDokumentStavke>().Ignore(x => x.OslobodjenoPDVOpisExp);
            mb.Entity<SaldakontiVeze>().Ignore(x => x.RadPoNaplacenojRealizaciji);
            mb.Entity<PutniNaloziZaglavlje>().Ignore(x => x.Oznacen);
            mb.Entity<PutniNaloziLokoVoznja>().Ignore(x => x.Oznacen);
            mb.Entity<FinObracunKamataZaglavlje>().Ignore(x => x.PartnerNaziv);

            // The many-to-many is stored in KontniPlan_KontniPlanGrupa. The left key KontniPlan_Id
            // belongs to the entity named in HasMany's owner, KontniPlan, and the right key
            // KontniPlanGrupa_Id to the other side; swapping MapLeftKey and MapRightKey would
            // write each id into the other column.
            mb.Entity<KontniPlan>().HasMany(x => x.KontniPlanGrupa).WithMany(x => x.KontniPlan)
                .Map(m => m.ToTable("KontniPlan_KontniPlanGrupa").MapLeftKey("KontniPlan_Id").MapRightKey("KontniPlanGrupa_Id"));

            // veze čiji se stupac ne vidi iz imena navigacije. Numerirane: po svojstvima entiteta (KunskaValuta/EURValuta/ValutaExp,
            // TecRazlike, SaldakontiVeze), po imenima FK u skriptama 042 (FK_..._KnjigaIra1 -> StornoIra_Id) i po Valuta.cs, gdje su
            // kolekcije veza na ValutaEURId dodane zajedno pri prijelazu na euro; KnjigaUra i ProtokolIzvod imaju Valuta = EUR.
            mb.Entity<BilancnePozicijeIzvjestajStavke>().HasOptional(x => x.BilancnePozicijeIzvjestajZaglavlje).WithMany(x => x.BilancnePozicijeIzvjestajStavke).HasForeignKey(x => x.BilPozIzvjZaglavlje_Id);
            // This entity links to the same header type twice, so each navigation is paired
            // explicitly with its own collection and foreign key:
            // BilancnePozicijeIzvjestajZaglavlje with BilPozIzvjZaglavlje_Id and
            // BilancnePozicijeIzvjestajZaglavlje1 with Zaglavlje_Id. HasOptional needs a nullable
            // foreign key property and HasRequired a non-nullable one, so changing either side
            // without changing the property type makes model validation fail.
            mb.Entity<BilancnePozicijeIzvjestajStavke>().HasRequired(x => x.BilancnePozicijeIzvjestajZaglavlje1).WithMany(x => x.BilancnePozicijeIzvjestajStavke1).HasForeignKey(x => x.Zaglavlje_Id);
            mb.Entity<BilancnePozicijeIzvjestajStavke>().HasOptional(x => x.BilancnePozicijePredlozakZaglavlje).WithMany(x => x.BilancnePozicijeIzvjestajStavke).HasForeignKey(x => x.BilPozPredlozak_Id);
            mb.Entity<BilancnePozicijePredlozakStavke>().HasRequired(x => x.BilancnePozicijePredlozakZaglavlje).WithMany(x => x.BilancnePozicijePredlozakStavke).HasForeignKey(x => x.PredlozakZaglavlje_Id);
            // BlagajnaVrstaID shares no name with the Blagajna navigation, which is why the naming
            // rules can't link them and the mapping is written out.
            mb.Entity<BlagajnaStavke>().HasOptional(x => x.Blagajna).WithMany(x => x.BlagajnaStavke).HasForeignKey(x => x.BlagajnaVrstaID);
            mb.Entity<BlagajnaUplatniceIsplatnice>().HasRequired(x => x.BlagajnaStavke).WithMany(x => x.BlagajnaUplatniceIsplatnice).HasForeignKey(x => x.BlagajnaStavkaID);
            // Uplata1 and its collection BlagajnaUplatniceIsplatnice1 go through Uplata_Id. The
            // reverse direction, Uplata.BlagajnaUplatniceIsplatnice through BlagajnaStavkaID, is a
            // separate relationship mapped further down.
            mb.Entity<BlagajnaUplatniceIsplatnice>().HasOptional(x => x.Uplata1).WithMany(x => x.BlagajnaUplatniceIsplatnice1).HasForeignKey(x => x.Uplata_Id);
            mb.Entity<BlagajnaUplatniceIsplatnice>().HasRequired(x => x.Valuta).WithMany(x => x.BlagajnaUplatniceIsplatnice).HasForeignKey(x => x.ValutaId);
            mb.Entity<BlagajnaUplatniceIsplatnice>().HasOptional(x => x.Djelatnik).WithMany(x => x.BlagajnaUplatniceIsplatnice).HasForeignKey(x => x.InkasatorId);
            // The pattern repeated below for many entities starts here: the unnumbered Valuta
            // follows the ordinary currency column and the numbered Valuta1 follows ValutaEURId,
            // each paired with a collection of the same number on Valuta. A new EUR link needs its
            // own numbered collection on Valuta, because two relationships can't share one inverse
            // collection.
            mb.Entity<BlagajnaUplatniceIsplatnice>().HasOptional(x => x.Valuta1).WithMany(x => x.BlagajnaUplatniceIsplatnice1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<DjelatnikInfo>().HasOptional(x => x.DjelatnikRadnoMjesto).WithMany(x => x.DjelatnikInfo).HasForeignKey(x => x.RadnoMjesto_Id);
            mb.Entity<DMSArhinetTehnickeJedinice>().HasOptional(x => x.DMSArhinetJediniceMjere).WithMany(x => x.DMSArhinetTehnickeJedinice).HasForeignKey(x => x.ArhinetJMId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSArhinetJediniceMjere).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.JedinicaMjereId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSDokumentiCuvanje).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.ArhivPeriodIzlucivanjaId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSDokumentiVrste).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.DokumentVrstaId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSDostaveVrste).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.DostavaVrstaId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSMjestaPohrane).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.MjestoCuvanjaId);
            mb.Entity<DMSDokumenti>().HasRequired(x => x.DMSPredmeti).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.PredmetId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.DMSTajnosti).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.OznakaTajnostiId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.OrganizacijskaJedinica).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.OrganizacijskaJednicaId);
            // Partner is the sender through PosiljateljId and Partner1 the recipient through
            // PrimateljId, and each has its own collection on Partner (DMSDokumenti and
            // DMSDokumenti1).
            mb.Entity<DMSDokumenti>().HasOptional(x => x.Partner).WithMany(x => x.DMSDokumenti).HasForeignKey(x => x.PosiljateljId);
            mb.Entity<DMSDokumenti>().HasOptional(x => x.Partner1).WithMany(x => x.DMSDokumenti1).HasForeignKey(x => x.PrimateljId);
            mb.Entity<DMSPredmeti>().HasOptional(x => x.DMSDokumentiVrste).WithMany(x => x.DMSPredmeti).HasForeignKey(x => x.VrstaId);
            mb.Entity<DMSPredmeti>().HasOptional(x => x.DMSKlase).WithMany(x => x.DMSPredmeti).HasForeignKey(x => x.KlasaId);
            mb.Entity<DMSPredmeti>().HasOptional(x => x.DMSMjestaPohrane).WithMany(x => x.DMSPredmeti).HasForeignKey(x => x.MjestoPohraneId);
            mb.Entity<DMSPredmeti>().HasOptional(x => x.DMSTajnosti).WithMany(x => x.DMSPredmeti).HasForeignKey(x => x.TajnostId);
            mb.Entity<DMSPredmeti>().HasOptional(x => x.DMSUredi).WithMany(x => x.DMSPredmeti).HasForeignKey(x => x.UredId);
            // Dnevnik and DnevnikRadna carry the same set of links, including BlagajnaUplIspl_Id,
            // Konto_Id and ProjektId, so a change to one set usually needs the matching line for
            // the other.
            mb.Entity<Dnevnik>().HasOptional(x => x.BlagajnaUplatniceIsplatnice).WithMany(x => x.Dnevnik).HasForeignKey(x => x.BlagajnaUplIspl_Id);
            mb.Entity<Dnevnik>().HasOptional(x => x.KontniPlan).WithMany(x => x.Dnevnik).HasForeignKey(x => x.Konto_Id);
            mb.Entity<Dnevnik>().HasRequired(x => x.Valuta).WithMany(x => x.Dnevnik).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<Dnevnik>().HasOptional(x => x.FinProjekti).WithMany(x => x.Dnevnik).HasForeignKey(x => x.ProjektId);
            mb.Entity<Dnevnik>().HasOptional(x => x.Valuta1).WithMany(x => x.Dnevnik1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<DnevnikRadna>().HasOptional(x => x.BlagajnaUplatniceIsplatnice).WithMany(x => x.DnevnikRadna).HasForeignKey(x => x.BlagajnaUplIspl_Id);
            mb.Entity<DnevnikRadna>().HasOptional(x => x.KontniPlan).WithMany(x => x.DnevnikRadna).HasForeignKey(x => x.Konto_Id);
            mb.Entity<DnevnikRadna>().HasOptional(x => x.TemeljnicaRadna).WithMany(x => x.DnevnikRadna).HasForeignKey(x => x.Temeljnica_Id);
            mb.Entity<DnevnikRadna>().HasRequired(x => x.Valuta).WithMany(x => x.DnevnikRadna).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<DnevnikRadna>().HasOptional(x => x.FinProjekti).WithMany(x => x.DnevnikRadna).HasForeignKey(x => x.ProjektId);
            mb.Entity<DnevnikRadna>().HasOptional(x => x.Valuta1).WithMany(x => x.DnevnikRadna1).HasForeignKey(x => x.ValutaEURId);
            // MjestoTroska_Id is both part of the composite key declared above and the required
            // foreign key to OrganizacijskaJedinica, so a row can't exist without a valid
            // cost-centre id.
            mb.Entity<Dokument_MjestoTroska>().HasRequired(x => x.OrganizacijskaJedinica).WithMany(x => x.Dokument_MjestoTroska).HasForeignKey(x => x.MjestoTroska_Id);
            mb.Entity<eRacunArtikal>().HasOptional(x => x.eRacunJedinicaMjere).WithMany(x => x.eRacunArtikal).HasForeignKey(x => x.JedMjere_Id);
            mb.Entity<eRacunDokumentStavke>().HasRequired(x => x.eRacunArtikal).WithMany(x => x.eRacunDokumentStavke).HasForeignKey(x => x.Artikal_Id);
            // Every item row must point at an existing header through DokumentZaglavlje_Id.
            // Because no cascade is configured, a header's items have to be removed before the
            // header itself.
            mb.Entity<eRacunDokumentStavke>().HasRequired(x => x.eRacunDokumentZaglavlje).WithMany(x => x.eRacunDokumentStavke).HasForeignKey(x => x.DokumentZaglavlje_Id);
            mb.Entity<eRacunDokumentStavke>().HasOptional(x => x.eRacunIzjavaOslobodjenjaPDV).WithMany(x => x.eRacunDokumentStavke).HasForeignKey(x => x.IzjavaOslobodjenjaPDV_Id);
            mb.Entity<eRacunDokumentStavke>().HasRequired(x => x.eRacunJedinicaMjere).WithMany(x => x.eRacunDokumentStavke).HasForeignKey(x => x.JedinicaMjere_Id);
            mb.Entity<eRacunDokumentZaglavlje>().HasRequired(x => x.eRacunDokumentRobno).WithMany(x => x.eRacunDokumentZaglavlje).HasForeignKey(x => x.DokumentRobno_Id);
            mb.Entity<EskulapDokumentStavke>().HasRequired(x => x.EskulapDokument).WithMany(x => x.EskulapDokumentStavke).HasForeignKey(x => x.DokumentId);
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasOptional(x => x.EskulapDokument).WithMany(x => x.EskulapPravilaKnjizenjaStavke).HasForeignKey(x => x.DokumentEskulapId);
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasOptional(x => x.EskulapPoslovnice).WithMany(x => x.EskulapPravilaKnjizenjaStavke).HasForeignKey(x => x.PoslovnicaId);
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasOptional(x => x.EskulapPravilaKnjizenjaZaglavlje).WithMany(x => x.EskulapPravilaKnjizenjaStavke).HasForeignKey(x => x.PraviloKnjizenjaZaglavljeId);
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasRequired(x => x.KontniPlan).WithMany(x => x.EskulapPravilaKnjizenjaStavke).HasForeignKey(x => x.KontoId);
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasOptional(x => x.PoreznaStopa).WithMany(x => x.EskulapPravilaKnjizenjaStavke).HasForeignKey(x => x.StopaPorezaId);
            // KontniPlan1 is a second account link through GratisUlazniRacunKontoId, paired with
            // the numbered collection EskulapPravilaKnjizenjaStavke1, alongside the required
            // KontoId link above.
            mb.Entity<EskulapPravilaKnjizenjaStavke>().HasOptional(x => x.KontniPlan1).WithMany(x => x.EskulapPravilaKnjizenjaStavke1).HasForeignKey(x => x.GratisUlazniRacunKontoId);
            mb.Entity<FinKompenzacije>().HasOptional(x => x.FinKompenzacijeZaglavlje).WithMany(x => x.FinKompenzacije).HasForeignKey(x => x.KompenzacijeZaglavljeId);
            mb.Entity<FinKompenzacije>().HasOptional(x => x.Valuta).WithMany(x => x.FinKompenzacije).HasForeignKey(x => x.ValutaId);
            mb.Entity<FinKompenzacije>().HasOptional(x => x.Valuta1).WithMany(x => x.FinKompenzacije1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<FinObracunKamataStavke>().HasOptional(x => x.FinObracunKamataZaglavlje).WithMany(x => x.FinObracunKamataStavke).HasForeignKey(x => x.ObracunZaglavljeId);
            mb.Entity<FinObracunKamataStavke>().HasOptional(x => x.FinObracunKamataZaglavljePartner).WithMany(x => x.FinObracunKamataStavke).HasForeignKey(x => x.ObracunZaglavljePartnerId);
            mb.Entity<FinObracunKamataStavke>().HasOptional(x => x.Valuta).WithMany(x => x.FinObracunKamataStavke).HasForeignKey(x => x.ValutaId);
            mb.Entity<FinObracunKamataStavke>().HasOptional(x => x.Valuta1).WithMany(x => x.FinObracunKamataStavke1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<FinObracunKamataZaglavljePartner>().HasOptional(x => x.KontniPlan).WithMany(x => x.FinObracunKamataZaglavljePartner).HasForeignKey(x => x.KontoId);
            mb.Entity<FinObracunKamataZaglavljePartner>().HasOptional(x => x.Valuta).WithMany(x => x.FinObracunKamataZaglavljePartner).HasForeignKey(x => x.ValutaId);
            mb.Entity<FinObracunKamataZaglavljePartner>().HasOptional(x => x.Valuta1).WithMany(x => x.FinObracunKamataZaglavljePartner1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<IspisiKonta>().HasOptional(x => x.KontniPlan).WithMany(x => x.IspisiKonta).HasForeignKey(x => x.KontoId);
            mb.Entity<IzvodiKontiranja>().HasOptional(x => x.KontniPlan).WithMany(x => x.IzvodiKontiranja).HasForeignKey(x => x.KontoId);
            mb.Entity<KnjigaIra>().HasRequired(x => x.Valuta).WithMany(x => x.KnjigaIra).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<KnjigaIra>().HasOptional(x => x.FinProjekti).WithMany(x => x.KnjigaIra).HasForeignKey(x => x.ProjektId);
            mb.Entity<KnjigaIra>().HasOptional(x => x.Valuta1).WithMany(x => x.KnjigaIra1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<KnjigaUra>().HasOptional(x => x.FinProjekti).WithMany(x => x.KnjigaUra).HasForeignKey(x => x.ProjektId);
            // Here the numbering is reversed compared with KnjigaIra: KnjigaUra.Valuta is the
            // optional link through ValutaEURId and Valuta1 the required one through Valuta_Id,
            // and the collections Valuta.KnjigaUra and KnjigaUra1 follow the same swap.
            mb.Entity<KnjigaUra>().HasOptional(x => x.Valuta).WithMany(x => x.KnjigaUra).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<KnjigaUra>().HasRequired(x => x.Valuta1).WithMany(x => x.KnjigaUra1).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<KnjizenjePravilo_KatRazrPoreza>().HasRequired(x => x.KnjizenjePravilo).WithMany(x => x.KnjizenjePravilo_KatRazrPoreza).HasForeignKey(x => x.PraviloKnjizenjaId);
            mb.Entity<KnjizenjePraviloStavka>().HasRequired(x => x.KontniPlan).WithMany(x => x.KnjizenjePraviloStavka).HasForeignKey(x => x.KontiPlan_Id);
            mb.Entity<KontniPlanRaspodjelaMjestaTroska>().HasRequired(x => x.OrganizacijskaJedinica).WithMany(x => x.KontniPlanRaspodjelaMjestaTroska).HasForeignKey(x => x.MjestoTroska_Id);
            mb.Entity<ObrtKnjigaPrimitakaIzdataka>().HasOptional(x => x.ObrtOpisiIsprave).WithMany(x => x.ObrtKnjigaPrimitakaIzdataka).HasForeignKey(x => x.OpisIspraveId);
            mb.Entity<ObrtKnjigaPrimitakaIzdataka>().HasOptional(x => x.ObrtNacinPlacanja).WithMany(x => x.ObrtKnjigaPrimitakaIzdataka).HasForeignKey(x => x.VrstaPlacanjaId);
            mb.Entity<OSDokument>().HasOptional(x => x.OSVrstaDokumenta).WithMany(x => x.OSDokument).HasForeignKey(x => x.VrstaDokumentaId);
            mb.Entity<PartnerGrupa_Partner>().HasRequired(x => x.PartnerGrupa).WithMany(x => x.PartnerGrupa_Partner).HasForeignKey(x => x.GrupaPartnera_Id);
            mb.Entity<Prava_Razina_Korisnik>().HasRequired(x => x.Prava_Razina).WithMany(x => x.Prava_Razina_Korisnik).HasForeignKey(x => x.Razina_Id);
            // Both key columns of Prava_Razina_Objekt are also required foreign keys, so each row
            // joins an existing Prava_Objekt to an existing Prava_Razina.
            mb.Entity<Prava_Razina_Objekt>().HasRequired(x => x.Prava_Objekt).WithMany(x => x.Prava_Razina_Objekt).HasForeignKey(x => x.Objekt_id);
            mb.Entity<Prava_Razina_Objekt>().HasRequired(x => x.Prava_Razina).WithMany(x => x.Prava_Razina_Objekt).HasForeignKey(x => x.Razina_id);
            mb.Entity<PravilaKnjizenja_PostavkeKontiranja>().HasRequired(x => x.KnjizenjePravilo).WithMany(x => x.PravilaKnjizenja_PostavkeKontiranja).HasForeignKey(x => x.PraviloKnjizenjaId);
            mb.Entity<Protokol>().HasOptional(x => x.Djelatnik).WithMany(x => x.Protokol).HasForeignKey(x => x.DjelatnikZaduzen_Id);
            mb.Entity<Protokol>().HasOptional(x => x.KorisniciHijerarhija).WithMany(x => x.Protokol).HasForeignKey(x => x.ProtokolStatusKorisnikZaduzenId);
            mb.Entity<Protokol>().HasOptional(x => x.ObrocnaPlacanjaKartice).WithMany(x => x.Protokol).HasForeignKey(x => x.ObrocnoPlacanjeKarticaVrsta_Id);
            mb.Entity<Protokol>().HasOptional(x => x.Status).WithMany(x => x.Protokol).HasForeignKey(x => x.DokumentStatus_Id);
            mb.Entity<Protokol>().HasOptional(x => x.ProtokolStatusStavke).WithMany(x => x.Protokol).HasForeignKey(x => x.ProtokolStatusStavkaId);
            mb.Entity<Protokol>().HasRequired(x => x.Valuta).WithMany(x => x.Protokol).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<Protokol>().HasOptional(x => x.ProtokolVrsteTroska).WithMany(x => x.Protokol).HasForeignKey(x => x.ProtokolVrstaTroska_Id);
            mb.Entity<Protokol>().HasOptional(x => x.FinProjekti).WithMany(x => x.Protokol).HasForeignKey(x => x.ProjektId);
            mb.Entity<Protokol>().HasOptional(x => x.Valuta1).WithMany(x => x.Protokol1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<ProtokolDokumentStatus>().HasOptional(x => x.KorisniciHijerarhija).WithMany(x => x.ProtokolDokumentStatus).HasForeignKey(x => x.OdKorisnikaId);
            // The two KorisniciHijerarhija links keep the sender (OdKorisnikaId) and the addressee
            // (ZaKorisnikaId) of a status change apart, each with its own numbered collection on
            // the user side.
            mb.Entity<ProtokolDokumentStatus>().HasOptional(x => x.KorisniciHijerarhija1).WithMany(x => x.ProtokolDokumentStatus1).HasForeignKey(x => x.ZaKorisnikaId);
            mb.Entity<ProtokolDokumentStatus>().HasOptional(x => x.ProtokolStatusStavke).WithMany(x => x.ProtokolDokumentStatus).HasForeignKey(x => x.ProtokolStatusStavka_Id);
            mb.Entity<ProtokolIzvod>().HasOptional(x => x.Valuta).WithMany(x => x.ProtokolIzvod1).HasForeignKey(x => x.ValutaEURId);
            // As with KnjigaUra, the numbering is crossed: Valuta.ProtokolIzvod holds the rows
            // linked through ValutaId, while ProtokolIzvod1 holds those linked through
            // ValutaEURId.
            mb.Entity<ProtokolIzvod>().HasOptional(x => x.Valuta1).WithMany(x => x.ProtokolIzvod).HasForeignKey(x => x.ValutaId);
            mb.Entity<ProtokolIzvodStavke>().HasOptional(x => x.Valuta).WithMany(x => x.ProtokolIzvodStavke).HasForeignKey(x => x.ValutaId);
            mb.Entity<ProtokolIzvodStavke>().HasOptional(x => x.Valuta1).WithMany(x => x.ProtokolIzvodStavke1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<ProtokolKontiranje>().HasOptional(x => x.Valuta).WithMany(x => x.ProtokolKontiranje).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<ProtokolStatusKorisnik>().HasOptional(x => x.KorisniciHijerarhija).WithMany(x => x.ProtokolStatusKorisnik).HasForeignKey(x => x.KorisnikHijerarhijaId);
            mb.Entity<ProtokolStatusKorisnik>().HasOptional(x => x.ProtokolStatusStavke).WithMany(x => x.ProtokolStatusKorisnik).HasForeignKey(x => x.ProtokolStatusStavkaId);
            mb.Entity<ProtokolTransakcijePlacanja>().HasOptional(x => x.Valuta).WithMany(x => x.ProtokolTransakcijePlacanja).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<ProtokolVeze>().HasOptional(x => x.ProtokolTransakcijePlacanja).WithMany(x => x.ProtokolVeze).HasForeignKey(x => x.ProtokolTransakcijaId);
            mb.Entity<PutniNaloziAkontacije>().HasOptional(x => x.PutniNaloziNaciniPlacanja).WithMany(x => x.PutniNaloziAkontacije).HasForeignKey(x => x.NacinIsplate_Id);
            mb.Entity<PutniNaloziAkontacije>().HasRequired(x => x.PutniNaloziZaglavlje).WithMany(x => x.PutniNaloziAkontacije).HasForeignKey(x => x.PutniTroskoviZaglavlje_Id);
            mb.Entity<PutniNaloziAkontacije>().HasOptional(x => x.Valuta).WithMany(x => x.PutniNaloziAkontacije).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziAkontacije>().HasOptional(x => x.Valuta1).WithMany(x => x.PutniNaloziAkontacije1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<PutniNaloziCijenaGoriva>().HasOptional(x => x.PutniNaloziVrstaGoriva).WithMany(x => x.PutniNaloziCijenaGoriva).HasForeignKey(x => x.VrstaGoriva_Id);
            mb.Entity<PutniNaloziDnevnice>().HasOptional(x => x.Valuta).WithMany(x => x.PutniNaloziDnevnice).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziDnevnice>().HasOptional(x => x.Valuta1).WithMany(x => x.PutniNaloziDnevnice1).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziDnevnice>().HasOptional(x => x.Valuta2).WithMany(x => x.PutniNaloziDnevnice2).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziDnevnice>().HasOptional(x => x.Valuta3).WithMany(x => x.PutniNaloziDnevnice3).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziDnevnice>().HasOptional(x => x.Valuta4).WithMany(x => x.PutniNaloziDnevnice4).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<PutniNaloziDnevniceObracun>().HasOptional(x => x.Valuta).WithMany(x => x.PutniNaloziDnevniceObracun).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziDnevniceObracun>().HasOptional(x => x.Valuta1).WithMany(x => x.PutniNaloziDnevniceObracun1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<PutniNaloziLokoVoznja>().HasOptional(x => x.PutniNaloziNaciniPlacanja).WithMany(x => x.PutniNaloziLokoVoznja).HasForeignKey(x => x.NacinIsplate_Id);
            mb.Entity<PutniNaloziLokoVoznja>().HasRequired(x => x.PutniNaloziPrijevoznaSredstva).WithMany(x => x.PutniNaloziLokoVoznja).HasForeignKey(x => x.PrijevoznoSredstvo_Id);
            mb.Entity<PutniNaloziLokoVoznja>().HasRequired(x => x.PutniNaloziPrijevoznaSredstva1).WithMany(x => x.PutniNaloziLokoVoznja1).HasForeignKey(x => x.PrijevoznoSredstvo_Id);
            mb.Entity<PutniNaloziModelObracuna>().HasOptional(x => x.PutniNaloziVrstaGoriva).WithMany(x => x.PutniNaloziModelObracuna).HasForeignKey(x => x.VrstaGoriva_Id);
            mb.Entity<PutniNaloziPrijevoznaSredstva>().HasOptional(x => x.PutniNaloziKategorijaVozila).WithMany(x => x.PutniNaloziPrijevoznaSredstva).HasForeignKey(x => x.Kategorija_Id);
            mb.Entity<PutniNaloziPrijevoznaSredstva>().HasOptional(x => x.PutniNaloziVlasnistvoVozila).WithMany(x => x.PutniNaloziPrijevoznaSredstva).HasForeignKey(x => x.Vlasnistvo_Id);
            mb.Entity<PutniNaloziPutniTroskovi>().HasOptional(x => x.PutniNaloziNaciniPlacanja).WithMany(x => x.PutniNaloziPutniTroskovi).HasForeignKey(x => x.PutniNaloziNacinPlacanja_Id);
            mb.Entity<PutniNaloziPutniTroskovi>().HasOptional(x => x.PutniNaloziVrstaPutnogTroska).WithMany(x => x.PutniNaloziPutniTroskovi).HasForeignKey(x => x.VrstaTroska_Id);
            mb.Entity<PutniNaloziPutniTroskovi>().HasOptional(x => x.Valuta).WithMany(x => x.PutniNaloziPutniTroskovi).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<PutniNaloziPutniTroskovi>().HasOptional(x => x.Valuta1).WithMany(x => x.PutniNaloziPutniTroskovi1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<PutniNaloziStavke>().HasOptional(x => x.PutniNaloziOdrediste).WithMany(x => x.PutniNaloziStavke).HasForeignKey(x => x.MjestoPolazista_Id);
            // In PutniNaloziStavke the unnumbered PutniNaloziOdrediste is the starting point, via
            // MjestoPolazista_Id, and PutniNaloziOdrediste1 the destination, via
            // MjestoOdredista_Id.
            mb.Entity<PutniNaloziStavke>().HasOptional(x => x.PutniNaloziOdrediste1).WithMany(x => x.PutniNaloziStavke1).HasForeignKey(x => x.MjestoOdredista_Id);
            mb.Entity<PutniNaloziStavke>().HasOptional(x => x.PutniNaloziPrijevoznaSredstva).WithMany(x => x.PutniNaloziStavke).HasForeignKey(x => x.PrijevoznoSredstvo_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.Mjesto).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.MjestoIzdavanja_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziModelObracuna).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.ModelObracunaInozemnihNaloga_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziNaciniPlacanja).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.NacinIsplate_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziOdrediste).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.Odrediste_Id);
            // In PutniNaloziZaglavlje the meanings are the other way round: the unnumbered
            // navigation follows Odrediste_Id and the numbered one MjestoPolazista_Id, so the
            // number alone doesn't say which end of the trip a navigation holds.
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziOdrediste1).WithMany(x => x.PutniNaloziZaglavlje1).HasForeignKey(x => x.MjestoPolazista_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziPrijevoznaSredstva).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.PrijevoznoSredstvo_Id);
            mb.Entity<PutniNaloziZaglavlje>().HasOptional(x => x.PutniNaloziStatus).WithMany(x => x.PutniNaloziZaglavlje).HasForeignKey(x => x.Status_Id);
            mb.Entity<PutniTroskoviStavke>().HasOptional(x => x.PutniNaloziNaciniPlacanja).WithMany(x => x.PutniTroskoviStavke).HasForeignKey(x => x.NacinPlacanja_Id);
            mb.Entity<PutniTroskoviStavke>().HasRequired(x => x.PutniNaloziZaglavlje).WithMany(x => x.PutniTroskoviStavke).HasForeignKey(x => x.PutniNaloziZaglavlje_Id);
            mb.Entity<PutniTroskoviStavke>().HasRequired(x => x.PutniNaloziZaglavlje1).WithMany(x => x.PutniTroskoviStavke1).HasForeignKey(x => x.PutniNaloziZaglavlje_Id);
            mb.Entity<PutniTroskoviStavke>().HasRequired(x => x.VrstaPlacanja).WithMany(x => x.PutniTroskoviStavke).HasForeignKey(x => x.VrstaTroska_Id);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasRequired(x => x.RenteonPravilaKnjizenjaZaglavlje).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdPraviloKnjizenjaZaglavlje);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasOptional(x => x.RenteonPoslovnice).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdPoslovnice);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasOptional(x => x.RenteonUsluge).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdUsluga);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasOptional(x => x.RenteonVrsteKartica).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdKarticar);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasRequired(x => x.RenteonVrstePlacanja).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdVrstaPlacanja);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasRequired(x => x.KontniPlan).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdKonto);
            mb.Entity<RenteonPravilaKnjizenjaStavke>().HasOptional(x => x.PoreznaStopa).WithMany(x => x.RenteonPravilaKnjizenjaStavke).HasForeignKey(x => x.IdStopaPoreza);
            mb.Entity<SaldakontiVeze>().HasOptional(x => x.Uplata).WithMany(x => x.SaldakontiVeze).HasForeignKey(x => x.Uplata_Id);
            // Uplata1 is the storno payment through StornoUplataId, separate from the payment
            // linked through Uplata_Id, and each fills its own collection on Uplata.
            mb.Entity<SaldakontiVeze>().HasOptional(x => x.Uplata1).WithMany(x => x.SaldakontiVeze1).HasForeignKey(x => x.StornoUplataId);
            mb.Entity<SystemTableGridColumns>().HasOptional(x => x.SystemTableGrids).WithMany(x => x.SystemTableGridColumns).HasForeignKey(x => x.SystemTableGridID);
            mb.Entity<TecajnaListaMaster>().HasOptional(x => x.TecajnaListaZaglavljeBanka).WithMany(x => x.TecajnaListaMaster).HasForeignKey(x => x.TecListaBanka_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.TecRazlikeZaglavlje).WithMany(x => x.TecRazlikeStavke).HasForeignKey(x => x.TecRazZaglavlje_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.Uplata).WithMany(x => x.TecRazlikeStavke).HasForeignKey(x => x.Uplata_Id);
            // Each reference in an exchange-difference item comes in a pair: Uplata, KnjigaIra and
            // KnjigaUra hold the original document, and the numbered navigation holds the storno
            // through the matching Storno column.
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.Uplata1).WithMany(x => x.TecRazlikeStavke1).HasForeignKey(x => x.StornoUplata_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.Valuta).WithMany(x => x.TecRazlikeStavke).HasForeignKey(x => x.Valuta_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.KnjigaIra).WithMany(x => x.TecRazlikeStavke).HasForeignKey(x => x.KnjigaIra_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.KnjigaIra1).WithMany(x => x.TecRazlikeStavke1).HasForeignKey(x => x.StornoIra_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.Valuta1).WithMany(x => x.TecRazlikeStavke1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.KnjigaUra).WithMany(x => x.TecRazlikeStavke).HasForeignKey(x => x.KnjigaUra_Id);
            mb.Entity<TecRazlikeStavke>().HasOptional(x => x.KnjigaUra1).WithMany(x => x.TecRazlikeStavke1).HasForeignKey(x => x.StornoUra_Id);
            mb.Entity<TecRazlikeZaglavlje>().HasOptional(x => x.TemeljnicaRadna).WithMany(x => x.TecRazlikeZaglavlje).HasForeignKey(x => x.RadnaTemeljnicaId);
            // This is the payment-to-cash-entry direction through BlagajnaStavkaID, independent of
            // the entry-to-payment link mapped above through Uplata_Id, so the two can point at
            // different rows.
            mb.Entity<Uplata>().HasOptional(x => x.BlagajnaUplatniceIsplatnice).WithMany(x => x.Uplata).HasForeignKey(x => x.BlagajnaStavkaID);
            mb.Entity<Uplata>().HasOptional(x => x.Valuta).WithMany(x => x.Uplata).HasForeignKey(x => x.ValutaId);
            mb.Entity<Uplata>().HasOptional(x => x.ObrtNacinPlacanja).WithMany(x => x.Uplata).HasForeignKey(x => x.VrstaPlacanjaId);
            mb.Entity<Uplata>().HasOptional(x => x.FinProjekti).WithMany(x => x.Uplata).HasForeignKey(x => x.ProjektId);
            mb.Entity<Uplata>().HasOptional(x => x.Valuta1).WithMany(x => x.Uplata1).HasForeignKey(x => x.ValutaEURId);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasRequired(x => x.KontniPlan).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdKonto);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasOptional(x => x.PoreznaStopa).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdStopaPoreza);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasOptional(x => x.ValreniaPoslovnice).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdPoslovnice);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasRequired(x => x.ValreniaPravilaKnjizenjaZaglavlje).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdPraviloKnjizenjaZaglavlje);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasOptional(x => x.ValreniaUsluge).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdUsluga);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasOptional(x => x.ValreniaVrsteKartica).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdKarticar);
            mb.Entity<ValreniaPravilaKnjizenjaStavke>().HasRequired(x => x.ValreniaVrstePlacanja).WithMany(x => x.ValreniaPravilaKnjizenjaStavke).HasForeignKey(x => x.IdVrstaPlacanja);
            // ZavrsniIzvjestajPozicijaId is optional, so a final-result item may exist without a
            // report position.
            mb.Entity<ZavrsniRezultatStavke>().HasOptional(x => x.ZavrsniRacunIzvjestajiPozicije).WithMany(x => x.ZavrsniRezultatStavke).HasForeignKey(x => x.ZavrsniIzvjestajPozicijaId);
        }
    }
}
