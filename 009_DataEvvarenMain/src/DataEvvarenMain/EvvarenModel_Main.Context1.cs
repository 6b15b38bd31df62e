/*
 * Declares more Entity Framework entity classes whose only behaviour is in their constructors:
 * every class with a collection navigation creates each collection as an empty HashSet. A newly
 * built object can therefore have related items added before it is saved, with no null check.
 * Relationships run both ways: DMSDokumenti is reachable through the collections of
 * DMSArhinetJediniceMjere, DMSDokumentiCuvanje, DMSDokumentiVrste, DMSDostaveVrste,
 * DMSMjestaPohrane and DMSTajnosti, and points back at each through a single navigation. Ids use
 * several widths (byte, short, int, nullable), and a foreign-key property has to match the width
 * of the key it refers to. Several classes also hold plain id columns with no navigation, which a
 * caller must resolve by query.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    /// <summary>
    /// DjelatnikId is a string while RadnoMjesto_Id is a nullable int, so the linked Djelatnik is
    /// keyed by text and the DjelatnikRadnoMjesto link is optional.
    /// </summary>
    public class DjelatnikInfo
    {
        public int Id { get; set; }
        public string Zvanje { get; set; }
        public string DjelatnikId { get; set; }
        public string Iban { get; set; }
        public int? RadnoMjesto_Id { get; set; }
        public bool Aktivan { get; set; }
        public virtual DjelatnikRadnoMjesto DjelatnikRadnoMjesto { get; set; }
        public virtual Djelatnik Djelatnik { get; set; }
    }
    public class DjelatnikRadnoMjesto
    {
        /// <summary>
        /// Starting DjelatnikInfo as an empty set means the inverse side of
        /// DjelatnikInfo.DjelatnikRadnoMjesto can be enumerated or added to on a new object.
        /// </summary>
        public DjelatnikRadnoMjesto()
        {
            this.DjelatnikInfo = new HashSet<DjelatnikInfo>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DjelatnikInfo> DjelatnikInfo { get; set; }
    }

    /// <summary>
    /// Holds two inverse collections: technical units that reference this entry and DMSDokumenti
    /// rows that use it. Both are created empty so either can be filled before the first save.
    /// </summary>
    public class DMSArhinetJediniceMjere
    {
        public DMSArhinetJediniceMjere()
        {
            this.DMSArhinetTehnickeJedinice = new HashSet<DMSArhinetTehnickeJedinice>();
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string ArhinetOznaka { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSArhinetTehnickeJedinice> DMSArhinetTehnickeJedinice { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }
    /// <summary>
    /// DMSArhinetMediji has neither a collection nor a navigation, so nothing in this model links
    /// other rows to it except by plain id.
    /// </summary>
    public class DMSArhinetMediji
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string ArhinetOznaka { get; set; }
        public bool Aktivan { get; set; }
    }
    public class DMSArhinetTehnickeJedinice
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string ArhinetOznaka { get; set; }
        /// <summary>
        /// ArhinetJMId is nullable, so a technical unit may exist with no DMSArhinetJediniceMjere.
        /// ArhinetVelicina is a nullable decimal, so a size can keep a fractional value or be
        /// absent.
        /// </summary>
        public int? ArhinetJMId { get; set; }
        public decimal? ArhinetVelicina { get; set; }
        public bool Aktivan { get; set; }
        public virtual DMSArhinetJediniceMjere DMSArhinetJediniceMjere { get; set; }
    }
    public class DMSDokumentiCuvanje
    {
        public DMSDokumentiCuvanje()
        {
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        /// <summary>
        /// GodineCuvanja is a non-nullable int, while ArhinetOznakaCuvanja may be null. Code
        /// reading this row can rely on the first but must check the second.
        /// </summary>
        public int GodineCuvanja { get; set; }
        public int? ArhinetOznakaCuvanja { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }
    /// <summary>
    /// Reachable from both a DMSPredmeti and a DMSDokumenti collection, so one DMSDokumentiVrste
    /// value can be shared by rows of both kinds.
    /// </summary>
    public class DMSDokumentiVrste
    {
        public DMSDokumentiVrste()
        {
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }
    public class DMSDostaveVrste
    {
        public DMSDostaveVrste()
        {
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }
    public class DMSKlase
    {
        public DMSKlase()
        {
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
        }
        public int Id { get; set; }
        /// <summary>
        /// Both GodineCuvanja and Godina are nullable here, unlike the non-nullable GodineCuvanja
        /// of DMSDokumentiCuvanje, so a DMSKlase entry may carry neither value.
        /// </summary>
        public int? GodineCuvanja { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        public int? Godina { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
    }
    public class DMSMjestaPohrane
    {
        public DMSMjestaPohrane()
        {
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        /// <summary>
        /// ParentID is a nullable int with no matching navigation, so reaching the row it refers to
        /// takes a separate lookup by Id.
        /// </summary>
        public int? ParentID { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }
    public class DMSTajnosti
    {
        public DMSTajnosti()
        {
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
        public int Id { get; set; }
        public string Oznaka { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Razina is a non-nullable int, so every DMSTajnosti row has a value for it, 0 on a new
        /// object until set.
        /// </summary>
        public int Razina { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
    }

    public class DMSUredi
    {
        public DMSUredi()
        {
            this.DMSPredmeti = new HashSet<DMSPredmeti>();
        }
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
    }

    public class Dokument
    {
        /// <summary>
        /// All six collections start empty, including Partner, so a Dokument created in code can
        /// have Protokol, KnjigaIra, KnjigaUra and Partner items added before saving.
        /// </summary>
        public Dokument()
        {
            this.Dokument_MjestoTroska = new HashSet<Dokument_MjestoTroska>();
            this.Dokument_Status = new HashSet<Dokument_Status>();
            this.Protokol = new HashSet<Protokol>();
            this.KnjigaIra = new HashSet<KnjigaIra>();
            this.KnjigaUra = new HashSet<KnjigaUra>();
            this.Partner = new HashSet<Partner>();
        }

        /// <summary>
        /// Id is a short, so foreign keys to a Dokument, such as Dokument_MjestoTroska.Dokument_Id
        /// and Dokument_Status.Dokument_Id, are shorts as well, and ids cannot exceed 32767.
        /// </summary>
        public short Id { get; set; }
        /// <summary>
        /// Aplikacija_Id is a byte, limited to 0 through 255, and has no navigation in this class.
        /// </summary>
        public byte Aplikacija_Id { get; set; }
        public string Naziv { get; set; }
        public bool Ulazni { get; set; }
        public bool Izlazni { get; set; }
        public bool Interni { get; set; }
        public bool Analiticki { get; set; }
        public bool Devizni { get; set; }
        /// <summary>
        /// NalogVrsta_Id, KnjigaVrsta_Id and KnjizenjePravilo_Id are nullable shorts paired with
        /// navigations of matching names, so a Dokument may have none of them set.
        /// </summary>
        public Nullable<short> NalogVrsta_Id { get; set; }
        public Nullable<short> KnjigaVrsta_Id { get; set; }
        public bool AutoKnjizenje { get; set; }
        public Nullable<short> KnjizenjePravilo_Id { get; set; }
        public bool SkidanjeOvjere { get; set; }
        public bool PocetnoStanje { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
        public string SifraExt { get; set; }
        /// <summary>
        /// These three flags are nullable, so null is a third state distinct from false. A check
        /// such as ReverseChargeDok == true evaluates to false when the value is null.
        /// </summary>
        public Nullable<bool> ReverseChargeDok { get; set; }
        public Nullable<bool> VidljivUProtokol { get; set; }
        public Nullable<bool> Osnovni { get; set; }
        public virtual KnjigaVrsta KnjigaVrsta { get; set; }
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual ICollection<Dokument_MjestoTroska> Dokument_MjestoTroska { get; set; }
        public virtual NalogVrsta NalogVrsta { get; set; }
        public virtual ICollection<Dokument_Status> Dokument_Status { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
        public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
        public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
        public virtual ICollection<Partner> Partner { get; set; }
    }

    /// <summary>
    /// Modul and Modul_Id, like Korisnik_Id and Status_Id, are plain numbers with no navigation
    /// property, so any related row has to be fetched by querying on these values.
    /// </summary>
    public class DokumentPovijest
    {
        public int Id { get; set; }
        public System.DateTime Datum { get; set; }
        public short Korisnik_Id { get; set; }
        public short Modul { get; set; }
        public int Modul_Id { get; set; }
        public short Status_Id { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
    }
    /// <summary>
    /// Has no property named Id or Dokument_MjestoTroskaId, so EF's key convention finds nothing
    /// and the key must come from the model configuration. The class also holds an
    /// OrganizacijskaJedinica navigation without a matching id property.
    /// </summary>
    public class Dokument_MjestoTroska
    {
        public short Dokument_Id { get; set; }
        public short MjestoTroska_Id { get; set; }

        public virtual Dokument Dokument { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
    }

    /// <summary>
    /// Likewise has no Id property. Its Aktivan flag belongs to the pairing of one Dokument_Id and
    /// one Status_Id rather than to either side.
    /// </summary>
    public class Dokument_Status
    {
        public short Dokument_Id { get; set; }
        public short Status_Id { get; set; }
        public bool Aktivan { get; set; }

        public virtual Dokument Dokument { get; set; }
        public virtual Status Status { get; set; }
    }
    public class Drzava
    {
        public Drzava()
        {
            // Six collections are created empty, so a new Drzava can be given Mjesto, PutniNalozi
            // and Dnevnik entries before it is saved.
            this.Mjesto = new HashSet<Mjesto>();
            this.PutniNaloziDnevnice = new HashSet<PutniNaloziDnevnice>();
            this.PutniNaloziDnevniceObracun = new HashSet<PutniNaloziDnevniceObracun>();
            this.PutniNaloziOdrediste = new HashSet<PutniNaloziOdrediste>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
        }

        public short Id { get; set; }
        public string Naziv { get; set; }
        public string Kod { get; set; }
        public Nullable<short> PozivniBroj { get; set; }
        public bool EU { get; set; }
        public bool Aktivan { get; set; }
        public bool OSTALO { get; set; }
        public string ISOnumber { get; set; }
        public virtual ICollection<Mjesto> Mjesto { get; set; }
        public virtual ICollection<PutniNaloziDnevnice> PutniNaloziDnevnice { get; set; }
        public virtual ICollection<PutniNaloziDnevniceObracun> PutniNaloziDnevniceObracun { get; set; }
        public virtual ICollection<PutniNaloziOdrediste> PutniNaloziOdrediste { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
    }
    /// <summary>
    /// Cijena, JedMjere_Id and PoreznaStopa_Id are all nullable, so an eRacunArtikal can be saved
    /// without a price value, an eRacunJedinicaMjere or a PoreznaStopa.
    /// </summary>
    public class eRacunArtikal
    {
        public eRacunArtikal()
        {
            this.eRacunDokumentStavke = new HashSet<eRacunDokumentStavke>();
        }

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        public bool Usluga { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> Cijena { get; set; }
        public Nullable<int> JedMjere_Id { get; set; }
        public Nullable<int> PoreznaStopa_Id { get; set; }
        public virtual eRacunJedinicaMjere eRacunJedinicaMjere { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }
        public virtual ICollection<eRacunDokumentStavke> eRacunDokumentStavke { get; set; }
    }
    public class eRacunDokumentRobno
    {
        public eRacunDokumentRobno()
        {
            this.eRacunDokumentZaglavlje = new HashSet<eRacunDokumentZaglavlje>();
        }

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<eRacunDokumentZaglavlje> eRacunDokumentZaglavlje { get; set; }
    }
    public class eRacunDokumentZaglavlje
    {
        public eRacunDokumentZaglavlje()
        {
            this.eRacunDokumentStavke = new HashSet<eRacunDokumentStavke>();
        }

        public int Id { get; set; }
        /// <summary>
        /// DokumentRobno_Id and Partner_Id are non-nullable ints, so each header must reference
        /// both an eRacunDokumentRobno and a Partner, while the other ids in this class are
        /// optional.
        /// </summary>
        public int DokumentRobno_Id { get; set; }
        public string OznakaNarudzbe { get; set; }
        public int RbrDokumenta { get; set; }
        public string BrojDokumenta { get; set; }
        public System.DateTime DatumDokument { get; set; }
        /// <summary>
        /// GodinaDokument and MjesecDokument repeat parts of DatumDokument as separate ints.
        /// Nothing in this class keeps them in step, so setting DatumDokument to a day in February
        /// also needs MjesecDokument set to 2.
        /// </summary>
        public int GodinaDokument { get; set; }
        public int MjesecDokument { get; set; }
        public int Partner_Id { get; set; }
        public string DokumentOznaka { get; set; }
        public string PozivNabroj { get; set; }
        public Nullable<System.DateTime> DatumIsporuke { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public Nullable<int> DokumentMjestoIzdavanja_Id { get; set; }
        public Nullable<int> NacinPlacanja_Id { get; set; }
        public string Napomena { get; set; }
        public string Fakturirao { get; set; }
        public string IBANPlacanja { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> IzjavaOslobodjenjaID { get; set; }
        public Nullable<System.DateTime> DatumIVrijemeIzdavanja { get; set; }
        public string SifraPoslovneJedinice { get; set; }
        public string BrojUgovora { get; set; }
        public string ModelPlacanja { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// Barcode2D holds raw bytes; as an array it can be null even though it is not declared
        /// Nullable.
        /// </summary>
        public byte[] Barcode2D { get; set; }
        public Nullable<decimal> IznosPredujma { get; set; }
        public Nullable<bool> Odobrenja { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        /// <summary>
        /// ValutaId is a nullable short with no navigation in this class, so it refers to another
        /// row only by number.
        /// </summary>
        public Nullable<short> ValutaId { get; set; }
        public virtual eRacunDokumentRobno eRacunDokumentRobno { get; set; }
        public virtual ICollection<eRacunDokumentStavke> eRacunDokumentStavke { get; set; }
        public virtual Partner Partner { get; set; }
    }
    public class eRacunIzjavaOslobodjenjaPDV
    {
        public eRacunIzjavaOslobodjenjaPDV()
        {
            this.eRacunDokumentStavke = new HashSet<eRacunDokumentStavke>();
        }

        public int Id { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
        public virtual ICollection<eRacunDokumentStavke> eRacunDokumentStavke { get; set; }
    }
    public class eRacunXMLs
    {
        public int Id { get; set; }
        /// <summary>
        /// These six nullable ids have no navigations. A row refers to other records only through
        /// whichever of them holds a value, and nothing here stops more than one from being set.
        /// </summary>
        public Nullable<int> UlazniId { get; set; }
        public Nullable<int> PoslaniId { get; set; }
        public Nullable<int> NeuspjehId { get; set; }
        public Nullable<int> DostavljenId { get; set; }
        public Nullable<int> OpomenaId { get; set; }
        public Nullable<int> IzlaznaOpomenaId { get; set; }
        public string FileNam { get; set; }
        public string Extension { get; set; }
        public Nullable<System.DateTime> DocumentDateTime { get; set; }
        public Nullable<System.DateTime> DateSaved { get; set; }
        public bool Aktivan { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// SevenZip is a plain flag. The class holds no file content of its own, only FileNam,
        /// Extension and the GUID string.
        /// </summary>
        public bool SevenZip { get; set; }
    }
    /// <summary>
    /// IznosOpomene is non-nullable while IznosPoreza is nullable. BrOp is an int kept alongside
    /// the string BrojOpomene, and no Partner navigation exists, only the nullable Partner_Id.
    /// </summary>
    public class eRacun_Opomene
    {
        public int Id { get; set; }
        public System.DateTime DatumOpomene { get; set; }
        public string BrojOpomene { get; set; }
        public string OpomenaID { get; set; }
        public string PartnerNaziv { get; set; }
        public string PartnerOIB { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public string OpomenaText { get; set; }
        public decimal IznosOpomene { get; set; }
        public Nullable<decimal> IznosPoreza { get; set; }
        public bool IsRead { get; set; }
        public string Primio { get; set; }
        public bool Aktivan { get; set; }
        public bool ContainsAttachments { get; set; }
        public string XML { get; set; }
        public int BrOp { get; set; }
        public string OznakaValute { get; set; }
    }
    /// <summary>
    /// Has the same shape as eRacun_Opomene plus DatumPrimanja, but without the int BrOp. It also
    /// links no Partner navigation, keeping PartnerNaziv and PartnerOIB as copied text.
    /// </summary>
    public class eRacun_OpomeneUlazne
    {
        public int Id { get; set; }
        public System.DateTime DatumOpomene { get; set; }
        public System.DateTime DatumPrimanja { get; set; }
        public string OpomenaID { get; set; }
        public string PartnerNaziv { get; set; }
        public string PartnerOIB { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public string OpomenaText { get; set; }
        public decimal IznosOpomene { get; set; }
        public Nullable<decimal> IznosPoreza { get; set; }
        public bool IsRead { get; set; }
        public string Primio { get; set; }
        public bool Aktivan { get; set; }
        public bool ContainsAttachments { get; set; }
        public string XML { get; set; }
        public string BrojOpomene { get; set; }
        public string OznakaValute { get; set; }
    }
    /// <summary>
    /// Unlike eRacun_Opomene, this class links a Partner navigation through the nullable
    /// Partner_Id. DatumPDV is nullable, while DatumDokumenta, DatumSlanja and DatumOtkazivanja are
    /// required.
    /// </summary>
    public class eRacun_Otkazani
    {
        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public string OIBPartnera { get; set; }
        public string SifraPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public System.DateTime DatumSlanja { get; set; }
        public System.DateTime DatumOtkazivanja { get; set; }
        public decimal Iznos { get; set; }
        public string RacunId { get; set; }
        public string Mail { get; set; }
        public bool IsRead { get; set; }
        public bool ContainsAttachmets { get; set; }
        public string Xml { get; set; }
        public bool Aktivan { get; set; }
        public string Otkazao { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public string OznakaValute { get; set; }

        public virtual Partner Partner { get; set; }
    }
    /// <summary>
    /// Its nullable bools each have three states, so code that treats null as false must do so
    /// itself; for example, FinaB2G == true is false when the column is null.
    /// </summary>
    public class eRacun_Podesavanje
    {
        public int Id { get; set; }
        public string eRacunId { get; set; }
        public string Password { get; set; }
        public int Minute { get; set; }
        public bool Demo { get; set; }
        public string eRacunDemoId { get; set; }
        public string DemoPassword { get; set; }
        public short AutomatskiRefresh { get; set; }
        public string RootLocation { get; set; }
        public string OznakaOperatera { get; set; }
        public Nullable<bool> FinaB2G { get; set; }
        public Nullable<bool> FinaB2B { get; set; }
        public string FinaCertificateLocation { get; set; }
        public string FinaCertificatePassword { get; set; }
        public string BrojDokumentaPrefix { get; set; }
        public string BrojDokumentaPostfix { get; set; }
        public Nullable<bool> BrisiNeuspjeleKojiSuDostavljeni { get; set; }
        public Nullable<bool> UcitajSamoPrimljeneRacune { get; set; }
        public string RacunFooterText { get; set; }
        public string LokacijaXMLEracun { get; set; }
        public Nullable<bool> PohraniXMLRacuneNaFileSystem { get; set; }
        public string BrojOdobrenjaPrefix { get; set; }
        public string BrojOdobrenjaPostfix { get; set; }
        public Nullable<bool> EPoslovanjeAPI { get; set; }
    }
    public class EraPristupnaTocka
    {
        /// <summary>
        /// Both collections start empty, so a new EraPristupnaTocka can receive
        /// EraPristupnaTockaOvlasti and EraPristupnaTockaPostavke entries before saving. Its active
        /// flag is named IsAktivan rather than Aktivan.
        /// </summary>
        public EraPristupnaTocka()
        {
            this.EraPristupnaTockaOvlasti = new HashSet<EraPristupnaTockaOvlasti>();
            this.EraPristupnaTockaPostavke = new HashSet<EraPristupnaTockaPostavke>();
        }

        public int Id { get; set; }
        public int SwIdentifikator { get; set; }
        public string SwIdentifikatorOpis { get; set; }
        public bool IsAktivan { get; set; }
        public virtual ICollection<EraPristupnaTockaOvlasti> EraPristupnaTockaOvlasti { get; set; }
        public virtual ICollection<EraPristupnaTockaPostavke> EraPristupnaTockaPostavke { get; set; }
    }

    public class EraPristupnaTockaOvlasti
    {
        public int Id { get; set; }
        public bool OvlastenjeZaPrimanjeUblDokumenata { get; set; }
        public bool OvlastenjeZaFiskalizacijskeUsluge { get; set; }
        public bool OvlastenjeZaSlanjeUblDokumenata { get; set; }
        /// <summary>
        /// EraPristupnaTocka_Id is a non-nullable int, so every row holds some value. On a new
        /// object it is 0 until set directly, or until the EraPristupnaTocka navigation is assigned
        /// and the context saves.
        /// </summary>
        public int EraPristupnaTocka_Id { get; set; }
        public virtual EraPristupnaTocka EraPristupnaTocka { get; set; }
    }
}
