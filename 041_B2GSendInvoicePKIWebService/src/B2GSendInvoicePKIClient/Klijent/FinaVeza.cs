using System;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace B2GSendInvoicePKIClient
{
    /// <summary>
    /// Veza na FINA servis: SOAP 1.1 poruke potpisane certifikatom korisnika (.p12), odgovor provjeren certifikatom servisa (.cer).
    /// Adresa iz postavke (appSettings ključ), inače zadana FINA adresa.
    /// </summary>
    public static class FinaVeza
    {
        public static ChannelFactory<T> Kreiraj<T>(string postavka, string zadanaAdresa, string certificatePath, string certPass, string serviceCertPath)
        {
            string adresa = ConfigurationManager.AppSettings[postavka];
            if (string.IsNullOrEmpty(adresa))
                adresa = zadanaAdresa;

            AsymmetricSecurityBindingElement sigurnost = (AsymmetricSecurityBindingElement)SecurityBindingElement.CreateMutualCertificateBindingElement(
                MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10, true);
            sigurnost.IncludeTimestamp = true;
            sigurnost.EnableUnsecuredResponse = true;
            sigurnost.SetKeyDerivation(false);

            TransportBindingElement prijenos = adresa.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            prijenos.MaxReceivedMessageSize = int.MaxValue;
            CustomBinding binding = new CustomBinding(sigurnost, new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8), prijenos);

            ChannelFactory<T> tvornica = new ChannelFactory<T>(binding, new EndpointAddress(new Uri(adresa), EndpointIdentity.CreateDnsIdentity("e-Račun")));
            tvornica.Credentials.ClientCertificate.Certificate = new X509Certificate2(certificatePath, certPass, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
            tvornica.Credentials.ServiceCertificate.DefaultCertificate = new X509Certificate2(serviceCertPath);
            return tvornica;
        }
    }
}
