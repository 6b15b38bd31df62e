using System;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;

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

            AsymmetricSecurityBindingElement sigurnost = (AsymmetricSecurityBindingElement)SecurityBindingElement.CreateMutualCertificateBindingElement(
                MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10, true);
            sigurnost.IncludeTimestamp = true;
            sigurnost.EnableUnsecuredResponse = true;
            sigurnost.SetKeyDerivation(false);

            TransportBindingElement prijenos = serverUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            prijenos.MaxReceivedMessageSize = int.MaxValue;
            CustomBinding binding = new CustomBinding(sigurnost, new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8), prijenos);

            EndpointAddress endpoint = new EndpointAddress(new Uri(serverUrl), EndpointIdentity.CreateDnsIdentity(servicePrincipalName));
            FinaInvoiceB2BPortTypeClient client = new FinaInvoiceB2BPortTypeClient(binding, endpoint);
            client.ClientCredentials.ClientCertificate.Certificate = new X509Certificate2(certificatePath, certPass, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
            client.ClientCredentials.ServiceCertificate.DefaultCertificate = new X509Certificate2(serviceCertPath);
            return client;
        }
    }
}
