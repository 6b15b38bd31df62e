using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;

namespace eRacunCenter
{
    /// <summary>
    /// Veza na FINA servise (B2G, B2B): SOAP 1.1 poruke potpisane certifikatom korisnika (.p12), odgovor provjeren certifikatom servisa (.cer)
    /// </summary>
    public static class FinaPotpisanaVeza
    {
        public static CustomBinding Binding(string adresa)
        {
            AsymmetricSecurityBindingElement sigurnost = (AsymmetricSecurityBindingElement)SecurityBindingElement.CreateMutualCertificateBindingElement(
                MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10, true);
            sigurnost.IncludeTimestamp = true;
            sigurnost.EnableUnsecuredResponse = true;
            sigurnost.SetKeyDerivation(false);

            TransportBindingElement prijenos = adresa.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            prijenos.MaxReceivedMessageSize = int.MaxValue;
            return new CustomBinding(sigurnost, new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8), prijenos);
        }

        public static void Certifikati(ClientCredentials vjerodajnice, string certificatePath, string certPass, string serviceCertPath)
        {
            vjerodajnice.ClientCertificate.Certificate = new X509Certificate2(certificatePath, certPass, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
            vjerodajnice.ServiceCertificate.DefaultCertificate = new X509Certificate2(serviceCertPath);
        }
    }
}
