using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// Podaci pošiljatelja (pošiljatelj prvi put pozvao/registrirao se u FINAeRačun ⇒ njemu se slanje eRačuna omogućava automatski)
    /// </summary>
    public class PodaciPosiljatelja
    {
        #region Obvezni podaci

        /// <summary>
        /// OIB pošiljatelja
        /// </summary>
        public string OIB { get; set; }

        /// <summary>
        /// PDV identifikacijski broj
        /// </summary>
        public string VAT { get; set; }

        /// <summary>
        /// Naziv pošiljatelja
        /// </summary>
        public string Naziv { get; set; }

        #endregion

        #region Opcionalni podaci

        /// <summary>
        /// Adresa pošiljatelja
        /// </summary>
        public string Adresa { get; set; }

        /// <summary>
        /// Broj adrese
        /// </summary>
        public string AdresaBroj { get; set; }

        /// <summary>
        /// Grad/Mjesto pošiljatelja – samo u slučaju da dalje generira prikaz
        /// </summary>
        public string Mjesto { get; set; }

        /// <summary>
        /// Žiro račun pošiljatelja - IBAN
        /// </summary>
        public string IBAN { get; set; }

        /// <summary>
        /// Poštanski broj
        /// </summary>
        public string PostanskiBroj { get; set; }

        /// <summary>
        /// Email pošiljatelja – predlažemo jer bi partneri vidjeli tko ih je uopće pozvao/registrirao
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Odgovorna osoba koja pozvala partnera
        /// </summary>
        public string OdgovornaOsoba { get; set; }

        /// <summary>
        /// Odgovorna osoba koja pozvala partnera - Telefon
        /// </summary>
        public string OdgovornaOsobaTelefon { get; set; }

        /// <summary>
        /// Odgovorna osoba koja pozvala partnera - E-mail
        /// </summary>
        public string OdgovornaOsobaEmail { get; set; }

        /// <summary>
        /// Oznaka zemlje ISO3166, Npr.: HR
        /// </summary>
        public string OznakaZemlje { get; set; }

        /// <summary>
        /// Ime i Prezime korisnika koji je poslao/potvrdio slanje eRačuna
        /// </summary>
        public string KorisnikKojiSaljeImePrezime { get; set; }

        #endregion

        public PodaciPosiljatelja()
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
            OznakaZemlje = "";
            KorisnikKojiSaljeImePrezime = "";
        }
    }
}
