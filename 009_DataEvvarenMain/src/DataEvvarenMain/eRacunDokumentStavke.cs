/*
 * Line entity of an eRacunDokumentZaglavlje with quantity, tax rate, prices and a discount, linked
 * to an article, a unit and an optional eRacunIzjavaOslobodjenjaPDV. Two string properties compute
 * the line's total without and with tax, formatted to two decimals. OslobodjenoPDVOpisExp is a
 * plain settable string.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class eRacunDokumentStavke
    {
        public string OslobodjenoPDVOpisExp
        {
            get;
            set;
        }
        public int Id { get; set; }
        public int DokumentZaglavlje_Id { get; set; }
        public int Artikal_Id { get; set; }
        public decimal Kolicina { get; set; }
        public int JedinicaMjere_Id { get; set; }
        public decimal PoreznaStopa { get; set; }
        public Nullable<decimal> CijenaKn { get; set; }
        public Nullable<decimal> CijenaDev { get; set; }
        public Nullable<int> Valuta_Id { get; set; }
        public Nullable<decimal> TecajIznos { get; set; }
        public Nullable<decimal> RabatIznos { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> IzjavaOslobodjenjaPDV_Id { get; set; }
    
        public virtual eRacunArtikal eRacunArtikal { get; set; }
        public virtual eRacunDokumentZaglavlje eRacunDokumentZaglavlje { get; set; }
        public virtual eRacunIzjavaOslobodjenjaPDV eRacunIzjavaOslobodjenjaPDV { get; set; }
        public virtual eRacunJedinicaMjere eRacunJedinicaMjere { get; set; }

        /// <summary>
        /// Computes CijenaKn times Kolicina minus RabatIznos, so RabatIznos acts as an amount, not
        /// a percentage. The result is formatted "N2" in the current culture; for example, 12.50 ×
        /// 3 − 2.50 gives "35.00". A null CijenaKn or RabatIznos makes .Value throw, and the catch
        /// returns "-.--".
        /// </summary>
        public string CijenaBezPDVExp
        {
            get
            {
                try
                {
                    decimal UkupnoBezRabat = (this.CijenaKn.Value * this.Kolicina);
                    decimal PopustIznos = this.RabatIznos.Value;
                    decimal Osnovica = UkupnoBezRabat - PopustIznos;
                    decimal ObracunPorez = Math.Round((Osnovica * this.PoreznaStopa / 100), 2, MidpointRounding.AwayFromZero);
                    return (UkupnoBezRabat - PopustIznos).ToString("N2"); 

                }
                catch
                {
                    return "-.--";
                }
            }
        }
        /// <summary>
        /// Takes the same base and adds tax of Osnovica × PoreznaStopa / 100, rounded to 2 decimals
        /// with halves away from zero. For example, base 10.10 at rate 5 gives 0.505, rounded to
        /// 0.51, so the result is "10.61". The base itself is not rounded before the addition. A
        /// null CijenaKn or RabatIznos gives "-.--".
        /// </summary>
        public string CijenaPDVExp
        {
            get
            {
                try
                {
                    decimal UkupnoBezRabat = (this.CijenaKn.Value * this.Kolicina);
                    decimal PopustIznos = this.RabatIznos.Value;
                    decimal Osnovica = UkupnoBezRabat - PopustIznos;
                    decimal ObracunPorez = Math.Round((Osnovica * this.PoreznaStopa / 100), 2, MidpointRounding.AwayFromZero);
                    return (UkupnoBezRabat - PopustIznos + ObracunPorez).ToString("N2");
                }
                catch
                {
                    return "-.--";
                }
            }
        }

    }
}
