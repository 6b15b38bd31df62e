using System;
using System.Configuration;
using System.ServiceModel;
using eRacunCenter;

namespace B2GSendInvoicePKIClient
{
    /// <summary>
    /// Veza na FINA servis (FinaPotpisanaVeza u eRacunCenter). Adresa iz postavke (appSettings ključ), inače zadana FINA adresa.
    /// </summary>
    public static class FinaVeza
    {
        public static ChannelFactory<T> Kreiraj<T>(string postavka, string zadanaAdresa, string certificatePath, string certPass, string serviceCertPath)
        {
            string adresa = ConfigurationManager.AppSettings[postavka];
            if (string.IsNullOrEmpty(adresa))
                adresa = zadanaAdresa;

            ChannelFactory<T> tvornica = new ChannelFactory<T>(FinaPotpisanaVeza.Binding(adresa), new EndpointAddress(new Uri(adresa), EndpointIdentity.CreateDnsIdentity("e-Račun")));
            FinaPotpisanaVeza.Certifikati(tvornica.Credentials, certificatePath, certPass, serviceCertPath);
            return tvornica;
        }
    }
}
