using System;
using System.Configuration;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;

namespace B2BFinaInvoiceENClient.WSClient
{
    /// <summary>
    /// Klijent FINA B2B servisa: SOAP 1.1 poruke potpisane certifikatom korisnika (.p12), odgovor provjeren certifikatom servisa (.cer)
    /// </summary>
    public class FinaGenericClient
    {
        public FinaInvoiceB2BPortTypeClient GetFinaGenericClient(String serverUrl, String servicePrincipalName, String certificatePath, String certPass, String serviceCertPath)
        {
            // adresa servisa iz postavki (FinaB2BServiceUrl), inače zadana FINA adresa
            string adresa = ConfigurationManager.AppSettings["FinaB2BServiceUrl"];
            if (!string.IsNullOrEmpty(adresa))
                serverUrl = adresa;

            EndpointAddress endpoint = new EndpointAddress(new Uri(serverUrl), EndpointIdentity.CreateDnsIdentity(servicePrincipalName));
            FinaInvoiceB2BPortTypeClient client = new FinaInvoiceB2BPortTypeClient(FinaPotpisanaVeza.Binding(serverUrl), endpoint);
            FinaPotpisanaVeza.Certifikati(client.ClientCredentials, certificatePath, certPass, serviceCertPath);
            return client;
        }
    }
}
