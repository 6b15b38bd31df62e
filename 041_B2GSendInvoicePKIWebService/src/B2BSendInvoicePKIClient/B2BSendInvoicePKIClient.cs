/*
 * Sends invoices to the B2B service and checks their delivery status by reusing the B2G client.
 * The B2B attachment type derives from the B2G one, so attachment lists are cast element by
 * element and passed to the shared signing and sending path. Only the message shape and the
 * service call differ from B2G. PosaljiFinaERacun hands a lambda to
 * B2GSendInvoicePKIClient.SendInvoiceClient.Posalji, which signs the invoice and calls the lambda
 * with the UTF-8 bytes. The status check maps its reply through the B2G Info method, so both
 * services produce the same RacunDostavljenInfo result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using B2BSendInvoicePKIClient.B2BSendInvoicePKIWebService;
using eRacunCenter;

// Slanje eRačuna FINA B2B servisu: isti postupak kao B2G (B2GSendInvoicePKIClient), drugi servis i poruke
namespace B2BSendInvoicePKIClient
{
    /// <summary>
    /// Adds no members. It gives B2B callers their own attachment type, and because it derives from
    /// the B2G class, the Cast calls below succeed for every element.
    /// </summary>
    public class AttachmentFina : B2GSendInvoicePKIClient.AttachmentFina
    {
    }

    public static class SendInvoiceClient
    {
        public const string PROD_URL = "https://webservisi.fina.hr/B2BSendInvoicePKIWebService/services/B2BSendInvoicePKIWebService";
        public const string DEMO_URL = "https://prez.fina.hr/B2BSendInvoicePKIWebService/services/B2BSendInvoicePKIWebService";
        private const string SEND_MESSAGE_TYPE = "9101";

        public static void PosaljiFinaERacun(EracunClass item, List<AttachmentFina> atts, ref string invoiceId, ref string error, string certificateUrl, string certificatePass, string serviceCert, bool demo)
        {
            // A null attachment list stays null through the conditional cast, and the signing step
            // then treats it as having no attachments. The tuple the lambda returns decides the
            // outcome: only status ACCEPTED writes invoiceId.
            B2GSendInvoicePKIClient.SendInvoiceClient.Posalji(item, atts?.Cast<B2GSendInvoicePKIClient.AttachmentFina>().ToList(), ref invoiceId, ref error, certificateUrl, certificatePass, demo, racun =>
            {
                SendB2BOutgoingInvoiceMsg poruka = new SendB2BOutgoingInvoiceMsg
                {
                    HeaderSupplier = new SupplierHeaderType { MessageID = Guid.NewGuid().ToString(), SupplierID = "9934:" + item.PodaciPosiljatelja.OIB, MessageType = SEND_MESSAGE_TYPE },
                    XMLStandard = "UBL",
                    SupplierInvoiceID = item.Racun.BrojRacuna,
                    BuyerID = "9934:" + item.PodaciPrimatelja.OIB,
                    InvoiceEnvelope = racun
                };
                // The address comes from appSettings key FinaB2BSendServiceUrl when it is set,
                // otherwise from the demo or production constant. The factory is disposed after
                // this single call.
                using (var tvornica = B2GSendInvoicePKIClient.FinaVeza.Kreiraj<eRacunB2BPortType>("FinaB2BSendServiceUrl", demo ? DEMO_URL : PROD_URL, certificateUrl, certificatePass, serviceCert))
                {
                    SendB2BOutgoingInvoiceAckMsg ack = tvornica.CreateChannel().sendB2BOutgoingInvoice(new SendZahtjev { SendB2BOutgoingInvoiceMsg = poruka }).SendB2BOutgoingInvoiceAckMsg;
                    // If the reply or its MessageAck is missing, the status and description are
                    // null, and Posalji reports the invoice as not received with no answer text.
                    // When MessageAck exists, the description is the status code and text joined
                    // by a space.
                    return (ack?.InvoiceID, ack?.MessageAck?.AckStatus, ack?.MessageAck == null ? null : ack.MessageAck.AckStatusCode + " " + ack.MessageAck.AckStatusText);
                }
            });
        }
    }

    public static class GetOutgoingStatusClient
    {
        private const string STATUS_MESSAGE_TYPE = "9111";

        /// <summary>
        /// Unlike sending, this has no demo switch: the address is the production constant unless
        /// appSettings overrides it.
        /// </summary>
        public static RacunDostavljenInfo ProvjeriDaLiJeRacunDostavljen(PodaciPosiljatelja posiljatelj, string brojRacuna, string godinaIzdavanja, string serviceCert, string clientCert, string clientCertPass)
        {
            GetB2BOutgoingInvoiceStatusMsg poruka = new GetB2BOutgoingInvoiceStatusMsg
            {
                HeaderSupplier = new SupplierHeaderType { MessageID = Guid.NewGuid().ToString(), SupplierID = "9934:" + posiljatelj.OIB, MessageType = STATUS_MESSAGE_TYPE },
                SupplierInvoiceID = brojRacuna,
                InvoiceYear = godinaIzdavanja
            };
            using (var tvornica = B2GSendInvoicePKIClient.FinaVeza.Kreiraj<eRacunB2BPortType>("FinaB2BSendServiceUrl", SendInvoiceClient.PROD_URL, clientCert, clientCertPass, serviceCert))
            {
                GetB2BOutgoingInvoiceStatusAckMsg ack = tvornica.CreateChannel().getB2BOutgoingInvoiceStatus(new StatusZahtjev { GetB2BOutgoingInvoiceStatusMsg = poruka }).GetB2BOutgoingInvoiceStatusAckMsg;
                // Only a RECEIVED or DELIVERED status code produces a result; any other code, or
                // no reply at all, returns null.
                return B2GSendInvoicePKIClient.GetOutgoingInvoiceStatusClient.Info(ack?.InvoiceID, ack?.StatusCode, ack?.StatusText, ack?.StatusTimestamp, ack?.MessageAck?.AckStatusText);
            }
        }
    }
}

namespace B2BSendInvoicePKIClient.XML
{
    public class CreateInvoiceXML
    {
        /// <summary>
        /// Casts the attachments and delegates to the B2G builder, so B2B invoices are built and
        /// signed exactly like B2G ones.
        /// </summary>
        public byte[] getSignedInvoice(EracunClass item, List<AttachmentFina> atts, string certPath, string certPass, bool prod)
        {
            return new B2GSendInvoicePKIClient.XML.CreateInvoiceXML().getSignedInvoice(item, atts?.Cast<B2GSendInvoicePKIClient.AttachmentFina>().ToList(), certPath, certPass, prod);
        }
    }
}
