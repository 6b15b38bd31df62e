/*
 * User settings keyed by a string ID. They cover Protokol view choices, EvvarenRobno connection
 * strings, PDV form names, mail fields, per-list load counts paired with UcitajSve flags, and a
 * few plain bool switches.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PostavkeKorisnik
    {
        public string ID { get; set; }
        /// <summary>
        /// A byte value from 0 to 255 that defaults to 0.
        /// </summary>
        public byte ProtokolDefaultView { get; set; }
        public Nullable<short> ProtokolMjestoTroska { get; set; }
        public Nullable<short> ProtokolOJ { get; set; }
        public string ProtokolKorisnikZaduzen { get; set; }
        public bool ProtokolDatumUnosaMogucnostIzmjene { get; set; }
        public Nullable<bool> ProtokolPrikaziPodatkeNaStartu { get; set; }
        public Nullable<bool> ProtokolPrikaziObraduNaStartu { get; set; }
        /// <summary>
        /// An optional decimal; null means no ZoomLevel is stored.
        /// </summary>
        public Nullable<decimal> ZoomLevel { get; set; }
        /// <summary>
        /// Server, password, database name and user name are four separate strings. Nothing in this
        /// class combines or validates them.
        /// </summary>
        public string EvvarenRobnoServer { get; set; }
        public string EvvarenRobnoPass { get; set; }
        public string EvvarenRobnoDBName { get; set; }
        public string EvvarenRobnoUserName { get; set; }
        public string LokacijaIzvoznihDatoteka { get; set; }
        public string PDVObrazacAdresant { get; set; }
        public string PDVKreatorIme { get; set; }
        public string PDVKreatorPrezime { get; set; }
        public Nullable<bool> ObavijestiPrilikomSpremanja { get; set; }
        public string OperativaUvozKorisnickoIme { get; set; }
        public Nullable<bool> NePitajInformacijePozivNaBroj { get; set; }
        public string NaljepnicePisac { get; set; }
        /// <summary>
        /// Three optional ints; null means no value is stored for that list.
        /// </summary>
        public Nullable<int> BrojZapisaUcitavanjeUra { get; set; }
        public Nullable<int> BrojZapisaUcitavanjeIra { get; set; }
        public Nullable<int> BrojZapisaUcitavanjeUplate { get; set; }
        public Nullable<int> UvozXmlPraviloKnjizenjaId { get; set; }
        public string SMTPMail { get; set; }
        public string MailUsername { get; set; }
        public string MailPassword { get; set; }
        public string MailAdress { get; set; }
        /// <summary>
        /// An optional int that is null when unset.
        /// </summary>
        public Nullable<int> MailPort { get; set; }
        /// <summary>
        /// Each UcitajSve flag sits next to a BrojUcitanih int. The class does not link the two, so
        /// each must be read on its own.
        /// </summary>
        public Nullable<bool> UcitajSveUplata { get; set; }
        public Nullable<int> UplataBrojUcitanih { get; set; }
        public Nullable<bool> UcitajSveKnjigaURA { get; set; }
        public Nullable<int> KnjigaURABrojUcitanih { get; set; }
        public Nullable<bool> UcitajSveKnjigaIRA { get; set; }
        public Nullable<int> KnjigaIRABrojUcitanih { get; set; }
        public Nullable<bool> SpremajZadnjeParametreIspisa { get; set; }
        /// <summary>
        /// Three plain bools that default to false, unlike the nullable flags above.
        /// </summary>
        public bool ProtokolKontiranjeAutoPopUp { get; set; }
        public bool EvvarenRobnoIsLinkaniServer { get; set; }
        public bool ContainsComboBoxSearchModeUkljucen { get; set; }
    }
}
