/*
 * Sends a signed invoice to the B2G service. PosaljiFinaERacun only builds the B2G message around
 * the signed bytes and calls the service. Posalji, which the B2B client also uses, does the
 * signing, interprets the reply, and reports the outcome through the ref parameters.
 */
using System;
using System.Collections.Generic;
using B2GSendInvoicePKIClient.B2GSendInvoicePKIWebService;
using eRacunCenter;

namespace B2GSendInvoicePKIClient
{
    /// <summary>
    /// Slanje potpisanog eRačuna FINA B2G servisu (sendB2GOutgoingInvoice)
    /// </summary>
    public static class SendInvoiceClient
    {
        public const string PROD_URL = "https://webservisi.fina.hr/B2GSendInvoicePKIWebService/services/B2GSendInvoicePKIWebService";
        public const string DEMO_URL = "https://prez.fina.hr/B2GSendInvoicePKIWebService/services/B2GSendInvoicePKIWebService";
        private const string SEND_MESSAGE_TYPE = "9001";

        public static void PosaljiFinaERacun(EracunClass item, List<AttachmentFina> atts, ref string invoiceId, ref string error, string certificateUrl, string certificatePass, string serviceCert, bool demo)
        {
            // The lambda runs inside Posalji's try block, so a service or connection failure
            // becomes error text rather than an exception thrown to the caller.
            Posalji(item, atts, ref invoiceId, ref error, certificateUrl, certificatePass, demo, racun =>
            {
                // The B2G message nests the invoice fields under Data, while the B2B message keeps
                // them at the top level.
                SendB2GOutgoingInvoiceMsg poruka = new SendB2GOutgoingInvoiceMsg
                {
                    HeaderSupplier = new SupplierHeaderType { MessageID = Guid.NewGuid().ToString(), SupplierID = "9934:" + item.PodaciPosiljatelja.OIB, MessageType = SEND_MESSAGE_TYPE },
                    Data = new SendB2GOutgoingInvoiceData
                    {
                        XMLStandard = "UBL",
                        SupplierInvoiceID = item.Racun.BrojRacuna,
                        BuyerID = "9934:" + item.PodaciPrimatelja.OIB,
                        InvoiceEnvelope = racun
                    }
                };

                using (var tvornica = FinaVeza.Kreiraj<eRacunB2GPortType>("FinaB2GServiceUrl", demo ? DEMO_URL : PROD_URL, certificateUrl, certificatePass, serviceCert))
                {
                    SendB2GOutgoingInvoiceAckMsg ack = tvornica.CreateChannel().sendB2GOutgoingInvoice(new sendB2GOutgoingInvoiceRequest { SendB2GOutgoingInvoiceMsg = poruka }).SendB2GOutgoingInvoiceAckMsg;
                    // The description joins the acknowledgement code and text with a space. It is
                    // null when there is no MessageAck, which Posalji reports as "nema odgovora".
                    return (ack?.InvoiceID, ack?.MessageAck?.AckStatus, ack?.MessageAck == null ? null : ack.MessageAck.AckStatusCode + " " + ack.MessageAck.AckStatusText);
                }
            });
        }

        /// <summary>
        /// Potpisani račun (UTF-8) preda servisu (posalji vraća InvoiceID, AckStatus i opis potvrde, opis null bez potvrde)
        /// i upiše InvoiceID ili grešku; isto za B2G i B2B
        /// </summary>
        public static void Posalji(EracunClass item, List<AttachmentFina> atts, ref string invoiceId, ref string error, string certificateUrl, string certificatePass, bool demo, Func<byte[], (string id, string status, string opis)> posalji)
        {
            try
            {
                // demo is inverted into the prod flag the builder takes, and signing uses the same
                // certificate file and password as the connection.
                var ack = posalji(new XML.CreateInvoiceXML().getSignedInvoice(item, atts, certificateUrl, certificatePass, !demo));
                // Only ACCEPTED counts as success. Each path writes just one of the two ref values
                // and leaves the other as the caller passed it.
                if (ack.status == "ACCEPTED")
                    invoiceId = ack.id;
                else
                    error = "FINA nije zaprimila račun: " + (ack.opis ?? "nema odgovora");
            }
            catch (Exception ex)
            {
                // Any exception ends here with its message, whether it comes from reading the
                // certificate, building or signing the XML, or calling the service.
                error = "Greška kod slanja računa FINA servisu: " + ex.Message;
            }
        }
    }
}
