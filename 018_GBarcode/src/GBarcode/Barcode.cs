namespace GBarcode
{
    /// <summary>
    /// Klasa sa parametrima potrebnim za generiranje 2D koda
    /// </summary>
    public class Barcode
    {

        #region PublicProperties
        /// <summary>
        /// Oznaka valute U2D kodu (3 znaka, npr: HRK, EUR, USD)
        /// </summary>
        public string OznakaValute { get; set; }

        /// <summary>
        /// Iznos transakcije
        /// </summary>
        public string Iznos { get; set; }

        /// <summary>
        /// Naziv platitelja U2D kodu (doseg: 30 znakova)
        /// </summary>
        public string NazivPlatitelja { get; set; }

        /// <summary>
        /// Ulica i broj platitelja
        /// </summary>
        public string AdresaPlatitelja1 { get; set; }

        /// <summary>
        /// Postanski broj i mjesto platitelja
        /// </summary>
        public string AdresaPlatitelja2 { get; set; }

        /// <summary>
        /// Naziv primatelja
        /// </summary>
        public string NazivPrimatelja { get; set; }

        /// <summary>
        /// Ulica i broj primatelja
        /// </summary>
        public string AdresaPrimatelja1 { get; set; }

        /// <summary>
        /// Postanski broj i mjesto primatelja
        /// </summary>
        public string AdresaPrimatelja2 { get; set; }

        /// <summary>
        /// IBAN primatelja
        /// </summary>
        public string IBANPrimatelja { get; set; }

        /// <summary>
        /// Model reference
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Poziv na broj
        /// </summary>
        public string PozivNaBroj { get; set; }

        /// <summary>
        /// Referenca namjene uplate
        /// </summary>
        public string SifraNamjene { get; set; }

        /// <summary>
        /// Opis placanja
        /// </summary>
        public string OpisPlacanja { get; set; }
        #endregion PublicProperties
    }

}
