/*
 * Defines one stavka of a Renteon posting rule. Required ids point at the header, the variable,
 * the payment type and the konto. Optional ids point at a partner, usluga, poslovnica, card type
 * and tax rate, and the isDuguje and isPartnerRezident flags sit alongside them. Three extra
 * strings carry display text that is not stored with the entity.
 */
namespace DataEvvarenMain
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class RenteonPravilaKnjizenjaStavke
    {
        public int Id { get; set; }
        public Nullable<int> IdKarticar { get; set; }
        public int IdKnjizenjePraviloVarijabla { get; set; }
        public Nullable<int> IdPartner { get; set; }
        public Nullable<int> IdUsluga { get; set; }
        public int IdPraviloKnjizenjaZaglavlje { get; set; }
        public bool isDuguje { get; set; }
        public int IdVrstaPlacanja { get; set; }
        public Nullable<int> IdPoslovnice { get; set; }
        /// <summary>
        /// IdKonto is a short, unlike the int ids around it, so it can hold values only up to
        /// 32767.
        /// </summary>
        public short IdKonto { get; set; }
        public Nullable<int> IdStopaPoreza { get; set; }
        /// <summary>
        /// Being a nullable bool, isPartnerRezident can stay unset as a third state besides true
        /// and false.
        /// </summary>
        public Nullable<bool> isPartnerRezident { get; set; }
    
        public virtual RenteonPravilaKnjizenjaZaglavlje RenteonPravilaKnjizenjaZaglavlje { get; set; }
        public virtual KnjizenjePraviloVarijabla KnjizenjePraviloVarijabla { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual RenteonPoslovnice RenteonPoslovnice { get; set; }
        public virtual RenteonUsluge RenteonUsluge { get; set; }
        public virtual RenteonVrsteKartica RenteonVrsteKartica { get; set; }
        public virtual RenteonVrstePlacanja RenteonVrstePlacanja { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual PoreznaStopa PoreznaStopa { get; set; }

        /// <summary>
        /// NotMapped keeps these three strings out of the database mapping; they are null until
        /// code sets them and are not restored when the entity is loaded again.
        /// </summary>
        [NotMapped]
        public string KarticarExp { get; set; }
        [NotMapped]
        public string OpisExp { get; set; }
        [NotMapped]
        public string SifraExp { get; set; }

    }
}
