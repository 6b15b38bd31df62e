/*
 * Settings stored as typed properties. Most flags are Nullable<bool> and can be null, true or
 * false, while ZakljucajPorezniPeriod and isZakljucenjePoreznogPeriodaAktivno are plain bools that
 * default to false. The record also carries path and text settings, an optional int
 * DanZakljPoreznogPeriodaUMjesecu, an optional short DokumentUvozRobnogId and a required
 * DatumPocetkaPrimjeneEIzvjestavanje.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PostavkeFinancijsko
    {
        public int Id { get; set; }
        /// <summary>
        /// This optional int is null when unset. The class itself does not limit it to a range such
        /// as 1 to 31.
        /// </summary>
        public Nullable<int> DanZakljPoreznogPeriodaUMjesecu { get; set; }
        public bool ZakljucajPorezniPeriod { get; set; }
        /// <summary>
        /// Two separate path strings, both null until they are set.
        /// </summary>
        public string OperativaUvozPath { get; set; }
        public string OperativaUvozPathCompleted { get; set; }
        public Nullable<bool> GenerirajBrojTemeljniceURadnu { get; set; }
        public Nullable<bool> UnosKrozTemeljnicu { get; set; }
        public Nullable<bool> KnjiziNeuravnotezenuTemeljnicu { get; set; }
        public Nullable<short> DokumentUvozRobnogId { get; set; }
        public Nullable<bool> PrijenosMjestaTroskaIzOstalih { get; set; }
        public Nullable<bool> UnosDuplogOiba { get; set; }
        public string IspisKnjizenjePo { get; set; }
        public string JezikIspisa { get; set; }
        public Nullable<bool> ZabranaKnjizenjaTroznamenkastihKonta { get; set; }
        public Nullable<bool> RucniUnosBrojevaURAIRA { get; set; }
        public string ZadnjaSifraPartnera { get; set; }
        public Nullable<bool> UvozIzvodaUzVodeciBrojBanke { get; set; }
        public Nullable<bool> USustavuPDV { get; set; }
        public Nullable<bool> InkasatorBlagajna { get; set; }
        public Nullable<bool> PitajAkoNijeURavnoteziPrijeKnjizenja { get; set; }
        public Nullable<bool> DatumPdvMozeBitiVeciOdTemeljnice { get; set; }
        public Nullable<bool> AutomatskiPoveziRacunePrilikomKnjizenjaIzvoda { get; set; }
        /// <summary>
        /// Prefix and postfix are separate strings, and both are null on a new object.
        /// </summary>
        public string ObracunKamataRacunPrefix { get; set; }
        public string ObracunKamataRacunPostfix { get; set; }
        public Nullable<bool> VodjenjeProjekta { get; set; }
        public Nullable<bool> DeviznaProtukonta { get; set; }
        public Nullable<bool> Euro { get; set; }
        public bool isZakljucenjePoreznogPeriodaAktivno { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a new object holds DateTime.MinValue until the date
        /// is set.
        /// </summary>
        public System.DateTime DatumPocetkaPrimjeneEIzvjestavanje { get; set; }
    }
}
