/*
 * Entity holding a period, bank and account data, order counts and amounts stored twice: once in a
 * base set and once in an EUR set. The Exp properties choose between the two sets by the year of
 * OdDatuma. Years after 2022 read the EUR fields and Valuta; earlier years read the base fields
 * and Valuta1. All of them read OdDatuma.Value, so OdDatuma must be set before any of them is
 * used. OznakaExp is a plain settable flag.
 */
using System;

namespace DataEvvarenMain
{
    public partial class ProtokolIzvod
    {
        /// <summary>
        /// This flag is not derived from any stored field; it keeps whatever the caller sets.
        /// </summary>
        public bool OznakaExp
        {
            get;
            set;
        }
        /// <summary>
        /// For example, OdDatuma in 2023 returns IznosIsplataEUR and in 2022 returns IznosIsplata.
        /// A null in the chosen field is returned as null and is not replaced by the other field.
        /// </summary>
        public decimal? IznosIsplataExp
        {
            get
            {
                if (this.OdDatuma.Value.Year > 2022)
                {
                    return IznosIsplataEUR;
                }
                else
                {
                    return IznosIsplata;
                }
            }
        }
        /// <summary>
        /// Same year rule for IznosUplataEUR and IznosUplata.
        /// </summary>
        public decimal? IznosUplataExp
        {
            get
            {
                if (this.OdDatuma.Value.Year > 2022)
                {
                    return IznosUplataEUR;
                }
                else
                {
                    return IznosUplata;
                }
            }
        }
        /// <summary>
        /// Same year rule for PrethStanje. The choice follows OdDatuma, not DoDatuma, so a period
        /// spanning the year change uses the set chosen by its start.
        /// </summary>
        public decimal? PrethStanjeExp
        {
            get
            {
                if (this.OdDatuma.Value.Year > 2022)
                {
                    return PrethStanjeEUR;
                }
                else
                {
                    return PrethStanje;
                }
            }
        }
        /// <summary>
        /// Same year rule for TrenutnoStanjeEUR and TrenutnoStanje.
        /// </summary>
        public decimal? TrenutnoStanjeExp
        {
            get
            {
                if (this.OdDatuma.Value.Year > 2022)
                {
                    return TrenutnoStanjeEUR;
                }
                else
                {
                    return TrenutnoStanje;
                }
            }
        }
        /// <summary>
        /// Years after 2022 read Oznaka from Valuta, earlier years from Valuta1. The chosen
        /// navigation must be loaded.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (this.OdDatuma.Value.Year > 2022)
                {
                    return this.Valuta.Oznaka;
                }
                else
                {
                    return this.Valuta1.Oznaka;
                }
            }
        }

        public int Id { get; set; }
        public Nullable<System.DateTime> OdDatuma { get; set; }
        public Nullable<System.DateTime> DoDatuma { get; set; }
        public Nullable<System.DateTime> DatumUvodjenja { get; set; }
        public Nullable<short> BankaId { get; set; }
        public string BankaNaziv { get; set; }
        public string IbanRacuna { get; set; }
        public string IzvodIdentifikatorBroj { get; set; }
        public string BrojIzvoda { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<int> BrojNalogaIsplata { get; set; }
        public Nullable<int> BrojNalogaUplata { get; set; }
        public Nullable<decimal> IznosUplata { get; set; }
        public string KorisnikUveo { get; set; }
        public bool Knjizen { get; set; }
        public Nullable<int> TemeljnicaId { get; set; }
        public Nullable<decimal> IznosIsplata { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> RadnaTemeljnicaId { get; set; }
        public Nullable<decimal> PrethStanje { get; set; }
        public Nullable<decimal> TrenutnoStanje { get; set; }
        /// <summary>
        /// Devizni has no effect on which amounts the Exp properties return; only OdDatuma does.
        /// </summary>
        public Nullable<bool> Devizni { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<decimal> IznosIsplataEUR { get; set; }
        public Nullable<decimal> IznosUplataEUR { get; set; }
        public Nullable<decimal> PrethStanjeEUR { get; set; }
        public Nullable<decimal> TrenutnoStanjeEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }

        public virtual Valuta Valuta { get; set; }
        public virtual Banka Banka { get; set; }
        public virtual Valuta Valuta1 { get; set; }
    }
}
