using System;
using System.Collections.Generic;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;

namespace B2BFinaInvoiceENClient
{
    /// <summary>
    /// Dohvat popisa ulaznih računa primatelja (po statusu, po želji i za razdoblje), uz potvrdu primitka dohvaćenih
    /// </summary>
    public class GetIncomingInvoiceListClient
    {
        private const string GET_INCOMING_INVOICE_LIST_MESSAGE_TYPE = "9101";

        public GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList GetInvoiceList(PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass, bool period = false, DateTime? odDatum = null, DateTime? doDatum = null, InvoiceStatusTypeStatusCode StatusCode = InvoiceStatusTypeStatusCode.RECEIVED, bool changeStatusConfirmed = true)
        {
            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";

            WSClient.FinaGenericClient finaGenericClient = new WSClient.FinaGenericClient();
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient = finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath, certPass, serviceCertPath);

            GetB2BIncomingInvoiceListMsg poruka = new GetB2BIncomingInvoiceListMsg();
            poruka.HeaderBuyer = new HeaderBuyerType { MessageID = Guid.NewGuid().ToString(), MessageType = GET_INCOMING_INVOICE_LIST_MESSAGE_TYPE, BuyerID = "9934:" + posiljatelj.OIB };

            List<object> filteri = new List<object> { new InvoiceStatusType { StatusCode = StatusCode } };
            if (period)
                filteri.Add(new DateRangeType { From = odDatum ?? DateTime.Today, To = doDatum ?? DateTime.Today });
            poruka.Data = new GetB2BIncomingInvoiceListMsgData { B2BIncomingInvoiceList = new GetB2BIncomingInvoiceListMsgDataB2BIncomingInvoiceList { Filter = new FilterType { Items = filteri.ToArray() } } };

            GetB2BIncomingInvoiceListAckMsg odgovor = finaInvoiceB2BPortTypeClient.getB2BIncomingInvoiceList(poruka);

            if (odgovor.Item is ErrorType)
            {
                Console.Out.WriteLine("Greška: " + ((ErrorType)odgovor.Item).ErrorMessage);
                return null;
            }

            GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList popis = (GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList)odgovor.Item;
            if (changeStatusConfirmed && popis?.B2BIncomingInvoice != null)
            {
                foreach (var racun in popis.B2BIncomingInvoice)
                {
                    if (racun.InvoiceStatus == null || racun.InvoiceStatus.StatusCode != InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED)
                        new ChangeIncomingInvoiceStatus().ChangeStatus(racun.InvoiceID, posiljatelj, serviceCertPath, certificatePath, certPass);
                }
            }
            return popis;
        }
    }
}
