/*
 * Lists incoming B2G invoices, always filtered by status and optionally by a date range. By
 * default it also confirms each listed invoice that is not yet confirmed. The list request uses
 * its own connection. Each confirmation is a separate ChangeIncomingInvoiceStatus.ChangeStatus
 * call with its own connection, made only after the whole list has arrived.
 */
using System;
using System.Collections.Generic;
using eRacunCenter;
using FinaInvoiceB2GENClient.FinaInvoiceWS;

namespace FinaInvoiceB2GENClient
{
    /// <summary>
    /// Dohvat popisa ulaznih B2G računa (po statusu, po želji i za razdoblje), uz potvrdu primitka dohvaćenih (status recieved)
    /// </summary>
    public class ReceiveIncomingInvoiceClient
    {
        /// <summary>
        /// Passed to FinaVeza.Kreiraj together with the FinaB2GIncomingServiceUrl key, here and in
        /// both classes of GetIncomingInvoiceClient.cs.
        /// </summary>
        public const string PROD_URL = "https://webservisi.fina.hr/FinaInvoiceB2GWebService/services/FinaInvoiceB2GWebService";
        private const string GET_INCOMING_INVOICE_LIST_MESSAGE_TYPE = "9201";

        public GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList ReceiveInvoiceList(PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass, bool period = false, DateTime? odDatum = null, DateTime? doDatum = null, InvoiceStatusTypeStatusCode StatusCode = default(InvoiceStatusTypeStatusCode), bool changeStatusConfirmed = true)
        {
            using (var tvornica = B2GSendInvoicePKIClient.FinaVeza.Kreiraj<FinaInvoiceB2GPortType>("FinaB2GIncomingServiceUrl", PROD_URL, certificatePath, certPass, serviceCertPath))
            {
                // The status filter is always sent; with StatusCode left at its default it carries
                // the enum's zero value.
                List<object> filteri = new List<object> { new InvoiceStatusType { StatusCode = StatusCode } };
                if (period)
                    filteri.Add(new DateRangeType { From = odDatum ?? DateTime.Today, To = doDatum ?? DateTime.Today });
                GetB2GIncomingInvoiceListMsg poruka = new GetB2GIncomingInvoiceListMsg
                {
                    HeaderBuyer = new HeaderBuyerType { MessageID = Guid.NewGuid().ToString(), MessageType = GET_INCOMING_INVOICE_LIST_MESSAGE_TYPE, BuyerID = "9934:" + posiljatelj.OIB },
                    Filter = new FilterType { Items = filteri.ToArray() }
                };

                GetB2GIncomingInvoiceListAckMsg odgovor = tvornica.CreateChannel().getB2GIncomingInvoiceList(new InListZahtjev { GetB2GIncomingInvoiceListMsg = poruka }).GetB2GIncomingInvoiceListAckMsg;
                // An error reply is printed and gives null, so callers must tell null apart from a
                // list with no invoices.
                if (odgovor.Item is ErrorType)
                {
                    Console.Out.WriteLine("Greška: " + ((ErrorType)odgovor.Item).ErrorMessage);
                    return null;
                }

                GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList popis = (GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList)odgovor.Item;
                if (changeStatusConfirmed && popis?.B2GIncomingInvoice != null)
                {
                    foreach (var racun in popis.B2GIncomingInvoice)
                    {
                        // Only invoices with no status or with status sent are confirmed. The
                        // returned list still shows the statuses as fetched, not as changed here.
                        if (racun.InvoiceStatus == null || racun.InvoiceStatus.StatusCode == InvoiceStatusTypeStatusCode.sent)
                            new ChangeIncomingInvoiceStatus().ChangeStatus(racun.InvoiceID, posiljatelj, serviceCertPath, certificatePath, certPass);
                    }
                }
                return popis;
            }
        }
    }
}
