/*
 * Flat row of ids, dates, amounts and partner text with no constructor and no navigation
 * properties. Related rows are reachable only through raw ids such as IdRacun, IdPartner and
 * IdIzjava, any of which may be null.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ValreniaPromet
    {
        public int Id { get; set; }
        public Nullable<int> IdRacun { get; set; }
        public Nullable<int> IdPartner { get; set; }
        public string BrojRacuna { get; set; }
        public Nullable<System.DateTime> DatumRacuna { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public string OznakaPoslovnice { get; set; }
        public string Valuta { get; set; }
        /// <summary>
        /// Tecaj and the amounts below are nullable decimals, so null stays distinct from zero and
        /// lifted arithmetic carries it through: OsnovicaIznos 100 plus PorezIznos null gives null,
        /// not 100.
        /// </summary>
        public Nullable<decimal> Tecaj { get; set; }
        public Nullable<decimal> StopaPoreza { get; set; }
        public Nullable<decimal> OsnovicaIznos { get; set; }
        public Nullable<decimal> PorezIznos { get; set; }
        public Nullable<decimal> RacunIznos { get; set; }
        public Nullable<int> IdIzjava { get; set; }
        public string IzjavaOpis { get; set; }
        public string NacinPlacanja { get; set; }
        public string VrstaKreditneKartice { get; set; }
        public string SifraUsluge { get; set; }
        public string NazivUsluge { get; set; }
        public Nullable<int> IndikatorTransfera { get; set; }
        public string PartnerNaziv { get; set; }
        public string PartnerAdresa { get; set; }
        public string PostanskiBroj { get; set; }
        public string PartnerGrad { get; set; }
        public string OznakaDrzave2 { get; set; }
        public string OznakaDrzave3 { get; set; }
        public string PartnerEmail { get; set; }
        public string PartnerVatBroj { get; set; }
        public string PartnerDodatakVatBroj { get; set; }
        /// <summary>
        /// The Zaglavlje totals are stored apart from OsnovicaIznos, PorezIznos and RacunIznos, and
        /// nothing in this class checks that they agree.
        /// </summary>
        public Nullable<decimal> ZaglavljeRacunaOsnovica { get; set; }
        public Nullable<decimal> ZaglavljeRacunaPDV { get; set; }
        public Nullable<decimal> ZaglavljeRacunaIznosRacuna { get; set; }
        public Nullable<System.DateTime> DatumUvoza { get; set; }
        /// <summary>
        /// isZaUvoz is false on a new instance, while DatumUvoza stays null until something sets
        /// it.
        /// </summary>
        public bool isZaUvoz { get; set; }
        public Nullable<int> PartnerTip { get; set; }
        public Nullable<int> FiskalizacijaTip { get; set; }
    }
}
