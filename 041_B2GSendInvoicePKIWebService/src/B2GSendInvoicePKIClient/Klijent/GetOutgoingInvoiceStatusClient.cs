using System;
using B2GSendInvoicePKIClient.B2GSendInvoicePKIWebService;
using eRacunCenter;

namespace B2GSendInvoicePKIClient
{
    /// <summary>
    /// Status poslanog B2G računa (getB2GOutgoingInvoiceStatus): dostavljen ili ne, kada
    /// </summary>
    public static class GetOutgoingInvoiceStatusClient
    {
        private const string STATUS_MESSAGE_TYPE = "9011";

        public static RacunDostavljenInfo ProvjeriDaLiJeRacunDostavljen(PodaciPosiljatelja posiljatelj, string brojRacuna, string godinaIzdavanja, string serviceCert, string clientCert, string clientCertPass)
        {
            GetB2GOutgoingInvoiceStatusMsg poruka = new GetB2GOutgoingInvoiceStatusMsg
            {
                HeaderSupplier = new SupplierHeaderType { MessageID = Guid.NewGuid().ToString(), SupplierID = "9934:" + posiljatelj.OIB, MessageType = STATUS_MESSAGE_TYPE },
                SupplierInvoiceID = brojRacuna,
                InvoiceYear = godinaIzdavanja
            };

            using (var tvornica = FinaVeza.Kreiraj<eRacunB2GPortType>("FinaB2GServiceUrl", SendInvoiceClient.PROD_URL, clientCert, clientCertPass, serviceCert))
            {
                GetB2GOutgoingInvoiceStatusAckMsg ack = tvornica.CreateChannel().getB2GOutgoingInvoiceStatus(new getB2GOutgoingInvoiceStatusRequest { GetB2GOutgoingInvoiceStatusMsg = poruka }).GetB2GOutgoingInvoiceStatusAckMsg;
                return Info(ack?.InvoiceID, ack?.StatusCode, ack?.StatusText, ack?.StatusTimestamp, ack?.MessageAck?.AckStatusText);
            }
        }

        /// <summary>
        /// Odgovor servisa u RacunDostavljenInfo; dostavljen je račun sa statusom RECEIVED (B2G) ili DELIVERED (B2B), za nedostavljeni null (kao što ga čita WDostavljeni)
        /// </summary>
        public static RacunDostavljenInfo Info(string invoiceId, string statusCode, string statusText, DateTime? vrijeme, string napomena)
        {
            int id;
            bool dostavljen = statusCode == "RECEIVED" || statusCode == "DELIVERED";
            if (!dostavljen) return null;
            return new RacunDostavljenInfo
            {
                RacunId = int.TryParse(invoiceId, out id) ? id : (int?)null,
                DatumVrijemeDostavljen = vrijeme,
                StatusText = string.IsNullOrEmpty(statusText) ? statusCode : statusText,
                Napomena = napomena
            };
        }
    }
}
