/*
 * Lists outgoing invoices from the B2B invoice web service, filtered by status, and prints one
 * line per invoice. A port client comes from FinaGenericClient with the fixed server address and
 * the caller's certificate settings. The request carries a supplier header and a FilterType whose
 * single item is an InvoiceStatusType set to RECEIVED. The reply's Item is either the list or an
 * ErrorType; the method prints the matching output and then waits for console input.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;
using System.Dynamic;

namespace B2BFinaInvoiceENClient
{
    public class GetOutgoingInvoiceListClient
    {
        /// <summary>
        /// Message type code for the outgoing-invoice list request.
        /// </summary>
        private const string GET_OUTGOING_INVOICE_LIST_MESSAGE_TYPE = "9105";
        
        /// <summary>
        /// Takes no invoice ID, since the status filter is the only selection criterion, and prints
        /// the results instead of returning them.
        /// </summary>
        public void GetOutgoingInvoiceList(PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass)
        {
            

            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";

            String certificatePath2 = certificatePath;
            String certPass2 = certPass;
            String serviceCertPath2 = serviceCertPath;
                

            WSClient.FinaGenericClient finaGenericClient = new WSClient.FinaGenericClient();
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient = finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath2, certPass2, serviceCertPath2);


            //build service message
            GetB2BOutgoingInvoiceListMsg getOutgoingInvoiceListMessage = new GetB2BOutgoingInvoiceListMsg();

            HeaderSupplierType headerSupplierType = new HeaderSupplierType();
            headerSupplierType.MessageID = Guid.NewGuid().ToString();
            headerSupplierType.MessageType = GET_OUTGOING_INVOICE_LIST_MESSAGE_TYPE;
            // Same "9934:" plus OIB supplier identifier as in the single outgoing-invoice client.
            headerSupplierType.SupplierID = "9934:" + posiljatelj.OIB;
            getOutgoingInvoiceListMessage.HeaderSupplier = headerSupplierType;

            GetB2BOutgoingInvoiceListMsgData getOutgoingInvoiceListMsgData = new GetB2BOutgoingInvoiceListMsgData();
            GetB2BOutgoingInvoiceListMsgDataB2BOutgoingInvoiceList getOutgoingInvoiceListMsgDataOutgoingInvoiceList = new GetB2BOutgoingInvoiceListMsgDataB2BOutgoingInvoiceList();
            // FilterType.Items is an object array, so the kind of filter is carried by the type of
            // the element placed in it. Here it is a status filter; the receiver lookup puts a
            // TextSearchType in the same slot.
            FilterType filter = new FilterType();
            InvoiceStatusType invoiceStatusType = new InvoiceStatusType();
            // Fixed to RECEIVED; changing this value changes which outgoing invoices are listed.
            invoiceStatusType.StatusCode = InvoiceStatusTypeStatusCode.RECEIVED;
            // A one-element array, so only this status condition is sent.
            filter.Items = new object[] { invoiceStatusType };
            getOutgoingInvoiceListMsgDataOutgoingInvoiceList.Item = filter;
            getOutgoingInvoiceListMsgData.B2BOutgoingInvoiceList = getOutgoingInvoiceListMsgDataOutgoingInvoiceList;
            getOutgoingInvoiceListMessage.Data = getOutgoingInvoiceListMsgData;

            //now we call service
            GetB2BOutgoingInvoiceListAckMsg getOutgoingInvoiceListAckMsg = finaInvoiceB2BPortTypeClient.getB2BOutgoingInvoiceList(getOutgoingInvoiceListMessage);


            //response
            Console.Out.WriteLine("Response:");
            // Item holds either the list or an ErrorType; any other value prints nothing after
            // "Response:".
            if (getOutgoingInvoiceListAckMsg.Item is GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceList)
            {
                GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceList b2BOutgoingInvoiceList = (GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceList)getOutgoingInvoiceListAckMsg.Item;
                // Walks B2BOutgoingInvoice by index; an empty array prints no invoice lines.
                for (int i = 0; i < b2BOutgoingInvoiceList.B2BOutgoingInvoice.Length; i++)
                {
                    GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoice b2BOutgoingInvoice = b2BOutgoingInvoiceList.B2BOutgoingInvoice[i];
                    // Issue date and payable amount are joined into the line using their default
                    // string conversion.
                    Console.Out.WriteLine("Invoice ID: " + b2BOutgoingInvoice.InvoiceID + "\tDatum izdavanja: " +
                            b2BOutgoingInvoice.InvoiceIssueDate + "\tIznos: " +
                            b2BOutgoingInvoice.InvoicePayableAmount);
                }

            }
            else if (getOutgoingInvoiceListAckMsg.Item is ErrorType)
            {
                ErrorType errorType = (ErrorType)getOutgoingInvoiceListAckMsg.Item;
                Console.Out.WriteLine("Greška: " + errorType.ErrorMessage);

            }

            // Waits for a line of console input before returning.
            Console.In.ReadLine();

        }



    }




}
