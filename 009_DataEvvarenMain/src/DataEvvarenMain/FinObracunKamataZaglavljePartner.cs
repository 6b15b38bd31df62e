/*
 * Extends one partner's row of an interest calculation with display properties for binding. It
 * links to its header, partner, account plan, two Valuta rows and its own interest items. The
 * button caption and colour both depend only on whether RacunId has a value, so they change
 * together. The two currency properties read Oznaka from the Valuta and Valuta1 navigations.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;

    public partial class FinObracunKamataZaglavljePartner
    {
        public string ButtonIzdajRacun
        {
            get
            {
                // With a RacunId such as 42, the caption is "Poništi račun"; with none, it is
                // "Kreiraj račun". BojaBotunaRacun uses the same test, giving DarkRed and Green.
                if (this.RacunId.HasValue)
                {
                    return "Poništi račun";
                }
                else
                {
                    return "Kreiraj račun";
                }
            }
        }

        public string ValutaEUR
        {
            get
            {
                // When Valuta1 is null, this returns null instead of a currency code.
                return this.Valuta1 != null ? this.Valuta1.Oznaka : null;
            }
        }

        public string ValutaKunska
        {
            get
            {
                // This has no null check, so Valuta must be set or loadable whenever this property
                // is read.
                return this.Valuta.Oznaka;
            }
        }

        public string BojaBotunaRacun
        {
            get
            {
                // This mirrors the test at ButtonIzdajRacun, so the colour matches the caption's
                // state.
                if (this.RacunId.HasValue)
                {
                    return "DarkRed";
                }
                else
                {
                    return "Green";
                }
            }
        }

        public FinObracunKamataZaglavljePartner()
        {
            // The items collection starts empty so a new row can take items before it is saved.
            this.FinObracunKamataStavke = new HashSet<FinObracunKamataStavke>();
        }

        public int Id { get; set; }
        public Nullable<int> FinObracunKamataZaglavljeId { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public Nullable<int> RacunId { get; set; }
        public string BrojRacuna { get; set; }
        public string BrojSpecifikacije { get; set; }
        public Nullable<int> BrojacSpecifikacije { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public Nullable<decimal> IznosKamate { get; set; }
        public Nullable<decimal> IznosKamateDev { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<short> KontoId { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> RadnaTemeljnica_Id { get; set; }
        public Nullable<int> Temeljnica_Id { get; set; }
        public Nullable<System.DateTime> DatumProizvoljRacuna { get; set; }
        public Nullable<decimal> IznosKamateEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
    
        public virtual FinObracunKamataZaglavlje FinObracunKamataZaglavlje { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<FinObracunKamataStavke> FinObracunKamataStavke { get; set; }
        /// <summary>
        /// This is the navigation that ValutaEUR reads.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }
    }
}
