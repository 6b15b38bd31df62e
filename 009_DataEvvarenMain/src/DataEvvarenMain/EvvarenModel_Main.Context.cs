/*
 * Declares Entity Framework 6 entity classes that carry column values, foreign-key ids and virtual
 * navigation properties. A few read-only properties build display strings from other fields on
 * every read. eracun_Neuspjeli and DMSDokumenti point at Partner and other entities through
 * navigations, while KnjigaURACustom and PartnerCust hold only scalar values. No class here runs
 * any logic beyond those string getters, so all state lives in properties set by the caller or by
 * the context when it materialises rows.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DataEvvarenMain
{
    /// <summary>
    /// Partner_Id is nullable, and SifraPartnera, OIBPartnera and NazivPartnera are separate
    /// strings, so a row still holds partner text when Partner_Id is null and no Partner is linked.
    /// </summary>
    public class eracun_Neuspjeli
    {
        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public int? Partner_Id { get; set; }
        public string SifraPartnera { get; set; }
        public string OIBPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public System.DateTime DatumSlanja { get; set; }
        public System.DateTime DatumNeuspjeha { get; set; }
        public decimal Iznos { get; set; }
        public string Poslao { get; set; }
        public string RacunId { get; set; }
        public string Mail { get; set; }
        public bool ContainsAttachmets { get; set; }
        public bool IsRead { get; set; }
        public bool Aktivan { get; set; }
        public string TipDokumenta { get; set; }
        public string OznakaValute { get; set; }
        public virtual Partner Partner { get; set; }
    }
    /// <summary>
    /// Dokument_Id is a nullable short, the same width as Dokument.Id. Godina is a short and Mjesec
    /// a byte, so the year and month are stored as two small numbers rather than as a date.
    /// </summary>
    public class KnjigaURACustom
    {
        public int Id { get; set; }
        public DateTime DatumUvodjenje { get; set; }
        public string KorisnikUvodjenje_Id { get; set; }
        public int KnjigaURABroj { get; set; }
        public short Godina { get; set; }
        public byte Mjesec { get; set; }
        public int? Protokol_Id { get; set; }
        public short? Dokument_Id { get; set;}
    }
    public class PartnerCust
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string NazivExp { get { return Naziv; } }
        /// <summary>
        /// Concatenates with no space before the bracket: Naziv "ABC" and Sifra "12" give
        /// "ABC(12)". A null part becomes an empty string, so a null Sifra gives "ABC()".
        /// </summary>
        public string NazivExpSifra { get { return Naziv + "(" + Sifra + ")"; } }
    }
    public class DMSDokumenti
    {
        public int Id { get; set; }
        public int PredmetId { get; set; }
        public string UrudzbeniBroj { get; set; }
        public int UrudzbeniBrojNR { get; set; }
        /// <summary>
        /// A null UrudzbeniBrojVrijednost is replaced by an empty string, but the dash is still
        /// added, so UrudzbeniBroj "A1" with no value yields "A1-".
        /// </summary>
        public string UrudzbeniBrojExp { get { return UrudzbeniBroj + "-" + (UrudzbeniBrojVrijednost == null ? "" : UrudzbeniBrojVrijednost); } }
        public int? PosiljateljId { get; set; }
        public int? PrimateljId { get; set; }
        public int SmjerId { get; set; }
        public short? OrganizacijskaJednicaId { get; set; }
        public string DjelatnikId { get; set; }
        public int? MjestoCuvanjaId { get; set; }
        public int? DokumentVrstaId { get; set; }
        public int? OznakaTajnostiId { get; set; }
        public int? DostavaVrstaId { get; set; }
        public DateTime DatumVrijemeStvaranja { get; set; }
        public DateTime? DatumNastanak { get; set; }
        public DateTime? DatumPrimitak { get; set; }
        public DateTime? DatumUpis { get; set; }
        public DateTime? DatumRazvodjenje { get; set; }
        public DateTime? DatumRjesenje { get; set; }
        public string DokumentNaziv { get; set; }
        public string DokumentNapomena { get; set; }
        public int? ArhivPeriodIzlucivanjaId { get; set; }
        public int? ArhivCuvanjeGodina { get; set; }
        public int? ArhivMedijId { get; set; }
        public int? JedinicaMjereId { get; set; }
        public int? ArhivTehnickaJednicaID { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// Only StatusId 1 maps to "U radu"; every other value, including 0 or 2, yields "Ad acta".
        /// </summary>
        public string StatusExp { get { if(StatusId == 1) return "U radu"; else return "Ad acta"; } }
        public bool Aktivan { get; set; }
        public string UrudzbeniBrojVrijednost { get; set; }
        public virtual Djelatnik Djelatnik { get; set; }
        public virtual DMSArhinetJediniceMjere DMSArhinetJediniceMjere { get; set; }
        public virtual DMSDokumentiCuvanje DMSDokumentiCuvanje { get; set; }
        public virtual DMSDokumentiVrste DMSDokumentiVrste { get; set; }
        public virtual DMSDostaveVrste DMSDostaveVrste { get; set; }
        public virtual DMSMjestaPohrane DMSMjestaPohrane { get; set; }
        public virtual DMSPredmeti DMSPredmeti { get; set; }
        public virtual DMSTajnosti DMSTajnosti { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        /// <summary>
        /// Two Partner navigations of the same type sit beside PosiljateljId and PrimateljId. Which
        /// id each one uses is decided by the model mapping, not by anything in this class.
        /// </summary>
        public virtual Partner Partner { get; set; }
        public virtual Partner Partner1 { get; set; }
    }
}
