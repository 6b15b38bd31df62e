using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// Podaci partnera (primatelj prvi put pozvao/registrirao se u FINAeRačun)
    /// </summary>
    public class PodaciPartnera
    {
        #region Obvezni podaci

        /// <summary>
        /// OIB partnera
        /// </summary>
        public string OIB { get; set; }

        /// <summary>
        /// PDV identifikacijski broj
        /// </summary>
        public string VAT { get; set; }

        /// <summary>
        /// Naziv partnera
        /// </summary>
        public string Naziv { get; set; }

        #endregion

        #region Opcionalni podaci

        /// <summary>
        /// Adresa partnera
        /// </summary>
        public string Adresa { get; set; }

        /// <summary>
        /// Broj adrese
        /// </summary>
        public string AdresaBroj { get; set; }

        /// <summary>
        /// Grad/Mjesto partnera – samo u slučaju da dalje generira prikaz
        /// </summary>
        public string Mjesto { get; set; }

        /// <summary>
        /// Žiro račun partnera - IBAN
        /// </summary>
        public string IBAN { get; set; }

        /// <summary>
        /// Poštanski broj
        /// </summary>
        public string PostanskiBroj { get; set; }

        /// <summary>
        /// Email partnera – predlažemo jer bi partneri vidjeli tko ih je uopće pozvao/registrirao
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Odgovorna osoba koja je pozvala partnera
        /// </summary>
        public string OdgovornaOsoba { get; set; }

        /// <summary>
        /// Oznaka zemlje ISO3166, Npr.: HR
        /// </summary>
        public string OznakaZemlje { get; set; }

        /// <summary>
        /// Naziv zemlje, Npr.:Hrvatska, Republika Hrvatska
        /// </summary>
        public string NazivZemlje { get; set; }

        /// <summary>
        /// Šifra poslovne jedinice – unutar partnerovog sustava i politike 
        /// </summary>
        public string SifraPoslovneJedinice { get; set; }

        #endregion

        public PodaciPartnera()
        {
            OIB = "";
            VAT = "";
            Naziv = "";
            Adresa = "";
            AdresaBroj = "";
            Mjesto = "";
            IBAN = "";
            PostanskiBroj = "";
            Email = "";
            OdgovornaOsoba = "";
            SifraPoslovneJedinice = "";
            NazivZemlje = "Republika Hrvatska";
        }
    }
}
