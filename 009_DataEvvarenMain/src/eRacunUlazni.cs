/*
 * Holds one e-invoice record with receipt date and receiver, partner text and an optional Partner
 * link, and XML content. It also has transfer flags, a dispute group (RacunOsporen,
 * RazlogOsporavanja, DatumVrijemeOsporenja) and a group of eOdobrenje fields. CheckedExp is backed
 * by the explicit field _checkedExp and only stores a flag. TipDokumentaExp supplies "eRačun" when
 * TipDokumenta is null or empty.
 */
using System;

namespace DataEvvarenMain
{
    public class eRacun_Ulazni
    {
        public string TipDokumentaExp
        {
            get
            {
                // Both null and "" give "eRačun", while a value of spaces is returned unchanged.
                if (TipDokumenta == null || TipDokumenta == "")
                {
                    return "eRačun";
                }
                return TipDokumenta;
            }
        }

        /// <summary>
        /// Starts false for each new instance. Only the CheckedExp accessors touch it.
        /// </summary>
        bool _checkedExp;
        public bool CheckedExp
        {
            get { return _checkedExp; }
            set { _checkedExp = value; }
        }

        public int Id { get; set; }
        public string BrojDokumenta { get; set; }
        public string OIBPartnera { get; set; }
        public Nullable<int> Partner_ID { get; set; }
        public string SifraPartnera { get; set; }
        public string NazivPartnera { get; set; }
        public System.DateTime DatumPrimanja { get; set; }
        public string Primio { get; set; }
        public System.DateTime DatumDokumenta { get; set; }
        public decimal Iznos { get; set; }
        public bool IsRead { get; set; }
        public string RacunId { get; set; }
        public bool ContainsAttachmets { get; set; }
        public string Xml { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// These nullable flags have three states, and null is distinct from false, so a test such
        /// as == true treats null the same as false.
        /// </summary>
        public Nullable<bool> PrebacenProtokol { get; set; }
        public Nullable<bool> PrebacenUraIra { get; set; }
        public Nullable<bool> RacunOsporen { get; set; }
        public string RazlogOsporavanja { get; set; }
        public string TipDokumenta { get; set; }
        /// <summary>
        /// The eOdobrenje fields are all nullable types or strings, so a row without any eOdobrenje
        /// data simply leaves them null.
        /// </summary>
        public Nullable<bool> eOdobrenjeOdobreno { get; set; }
        public Nullable<System.DateTime> eOdobrenjeDatum { get; set; }
        public string eOdobrenjeRazlog { get; set; }
        public Nullable<decimal> eOdobrenjeIznosPretp { get; set; }
        public string eOdobrenjeBrojDok { get; set; }
        public Nullable<int> eOdobrenjeId { get; set; }
        public  string eOdobrenjeKorisnik { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public Nullable<System.DateTime> DatumVrijemeOsporenja { get; set; }
        public string OznakaValute { get; set; }
    
        public virtual Partner Partner { get; set; }
    }
}
