/*
 * An entity row that ties a ValreniaPravilaKnjizenjaZaglavlje header and a
 * KnjizenjePraviloVarijabla to an account. It also refers to an optional branch, card type,
 * partner, service and tax rate, each id paired with a navigation property, plus three strings
 * that are not stored.
 */
using System;

namespace DataEvvarenMain
{
    public class ValreniaPravilaKnjizenjaStavke
    {
        /// <summary>
        /// NotMapped keeps these three strings out of the database mapping. They hold only what
        /// code assigns at runtime and are lost when the row is reloaded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string KarticarExp { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string OpisExp { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string SifraExp { get; set; }
        public int Id { get; set; }
        public int IdVrstaPlacanja { get; set; }
        /// <summary>
        /// Nullable ids may be left unset. In that case the matching navigation property has
        /// nothing to point to.
        /// </summary>
        public Nullable<int> IdPoslovnice { get; set; }
        public Nullable<int> IdKarticar { get; set; }
        public int IdKnjizenjePraviloVarijabla { get; set; }
        public Nullable<int> IdPartner { get; set; }
        public Nullable<int> IdUsluga { get; set; }
        public int IdPraviloKnjizenjaZaglavlje { get; set; }
        public bool isDuguje { get; set; }
        public short IdKonto { get; set; }
        public Nullable<int> IdStopaPoreza { get; set; }
        /// <summary>
        /// A nullable bool, so it can be true, false or left unset.
        /// </summary>
        public Nullable<bool> isPartnerRezident { get; set; }

        public virtual KnjizenjePraviloVarijabla KnjizenjePraviloVarijabla { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }
        public virtual ValreniaPoslovnice ValreniaPoslovnice { get; set; }
        public virtual ValreniaPravilaKnjizenjaZaglavlje ValreniaPravilaKnjizenjaZaglavlje { get; set; }
        public virtual ValreniaUsluge ValreniaUsluge { get; set; }
        public virtual ValreniaVrsteKartica ValreniaVrsteKartica { get; set; }
        public virtual ValreniaVrstePlacanja ValreniaVrstePlacanja { get; set; }
    }
}
