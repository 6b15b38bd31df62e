/*
 * Describes one line of a posting rule. It names a KontoId, a side in isDuguje and a sign in
 * Predznak, and it carries optional ids and nullable flags such as IsKartica, IsGotovina and
 * TipFakture. For those flags, null is a state distinct from true or false. Most optional ids have
 * a matching virtual reference: header, branch, document, variable, partner, tax rate and document
 * item.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EskulapPravilaKnjizenjaStavke
    {
        public int Id { get; set; }
        public Nullable<int> PraviloKnjizenjaZaglavljeId { get; set; }
        public Nullable<int> PoslovnicaId { get; set; }
        public Nullable<int> DokumentEskulapId { get; set; }
        public Nullable<int> KnjizenjePraviloVarijablaId { get; set; }
        public Nullable<int> KarticaId { get; set; }
        public Nullable<int> PartnerId { get; set; }
        /// <summary>
        /// KontoId is a required short, unlike the nullable ids around it, so every rule line
        /// carries a konto.
        /// </summary>
        public short KontoId { get; set; }
        public bool isDuguje { get; set; }
        public int Predznak { get; set; }
        public Nullable<int> StopaPorezaId { get; set; }
        /// <summary>
        /// The nullable bools from here on have three states, so code reading them must handle null
        /// apart from false.
        /// </summary>
        public Nullable<bool> isPartnerRezident { get; set; }
        public Nullable<bool> IsKartica { get; set; }
        public Nullable<bool> IsGotovina { get; set; }
        public Nullable<bool> IsTransakcija { get; set; }
        public Nullable<bool> isPoklonBon { get; set; }
        public Nullable<bool> isRacunDonacija { get; set; }
        public Nullable<int> TipFakture { get; set; }
        public Nullable<bool> isFakturaZaUsluge { get; set; }
        public Nullable<bool> isFakturaDoznaka { get; set; }
        public Nullable<bool> isReproMaterijal { get; set; }
        public Nullable<bool> isMedjuskladisnicaZaduzenje { get; set; }
        public Nullable<int> TipVlastitePotrosnje { get; set; }
        public Nullable<int> TipKnjigeBlagajne { get; set; }
        public Nullable<int> EskulapDokumentStavkeId { get; set; }
        /// <summary>
        /// isGratisUlazniRacun is a plain bool, while its konto id GratisUlazniRacunKontoId may be
        /// null.
        /// </summary>
        public bool isGratisUlazniRacun { get; set; }
        public Nullable<short> GratisUlazniRacunKontoId { get; set; }

        public virtual EskulapDokument EskulapDokument { get; set; }
        public virtual EskulapPoslovnice EskulapPoslovnice { get; set; }
        public virtual EskulapPravilaKnjizenjaZaglavlje EskulapPravilaKnjizenjaZaglavlje { get; set; }
        public virtual KnjizenjePraviloVarijabla KnjizenjePraviloVarijabla { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }
        public virtual EskulapDokumentStavke EskulapDokumentStavke { get; set; }
        /// <summary>
        /// This is a second reference to KontniPlan. The entity holds two konto ids, KontoId and
        /// GratisUlazniRacunKontoId, and the model mapping decides which of the two references each
        /// one backs.
        /// </summary>
        public virtual KontniPlan KontniPlan1 { get; set; }
    }
}
