/*
 * Sends one request that marks an incoming invoice as receiving-confirmed, with the buyer
 * identified by the sender's OIB. Each call builds a fresh service client from FinaGenericClient
 * using the given certificate paths and password. It then nests the invoice ID and status into the
 * message, sends it and prints the acknowledgement status. A returned error is printed and then
 * thrown, so failures reach the caller as exceptions.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;
using System.Dynamic;
using B2BFinaInvoiceENClient.WSClient;

namespace B2BFinaInvoiceENClient
{
    public class ChangeIncomingInvoiceStatus
    {
        /// <summary>
        /// Message type code placed in the buyer header of every status-change request.
        /// </summary>
        private const string CHANGE_INVOICE_STATUS_MESSAGE_TYPE = "107";
        

        public void ChangeStatus(String invoiceID, PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass)
        {

            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";
            String certificatePath2 = certificatePath;
            String certPass2 = certPass;
            String serviceCertPath2 = serviceCertPath;


            

            WSClient.FinaGenericClient finaGenericClient=new WSClient.FinaGenericClient();
            // The client is created on every call and never cached, so each ChangeStatus pays for
            // its own client setup.
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient= finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath2, certPass2, serviceCertPath2);

            ChangeB2BIncomingInvoiceStatusMsg changeB2BIncomingInvoiceStatusMsg = new ChangeB2BIncomingInvoiceStatusMsg();


            HeaderBuyerType headerBuyerType = new HeaderBuyerType();
            // A new GUID per call gives each request a distinct message ID, even when the same
            // invoice is confirmed twice.
            headerBuyerType.MessageID = Guid.NewGuid().ToString();
            headerBuyerType.MessageType = CHANGE_INVOICE_STATUS_MESSAGE_TYPE;
            // The buyer ID is the OIB with a "9934:" prefix, so an OIB of 12345678901 becomes
            // "9934:12345678901".
            headerBuyerType.BuyerID = "9934:" + posiljatelj.OIB;
            changeB2BIncomingInvoiceStatusMsg.HeaderBuyer = headerBuyerType;

            ChangeB2BIncomingInvoiceStatusMsgData changeB2BIncomingInvoiceStatusMsgData = new ChangeB2BIncomingInvoiceStatusMsgData();
            ChangeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus changeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus = new ChangeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus();
            changeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus.InvoiceID=invoiceID;
            InvoiceStatusType invoiceStatusType = new InvoiceStatusType();
            // The status is fixed to RECEIVING_CONFIRMED, so this method cannot send any other
            // status.
            invoiceStatusType.StatusCode = InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED;
            changeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus.InvoiceStatus=invoiceStatusType;
            changeB2BIncomingInvoiceStatusMsgData.B2BIncomingInvoiceStatus = changeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus;
            // The nesting runs status, then status wrapper, then data, then message, and all of it
            // must be in place before the service call.
            changeB2BIncomingInvoiceStatusMsg.Data = changeB2BIncomingInvoiceStatusMsgData;

            //now we call service
            ChangeB2BIncomingInvoiceStatusAckMsg changeB2BIncomingInvoiceStatusAckMsg = finaInvoiceB2BPortTypeClient.changeB2BIncomingInvoiceStatus(changeB2BIncomingInvoiceStatusMsg);

            //response
            Console.Out.WriteLine("Response:");
            // The acknowledgement status is printed before the error check, so it appears even for
            // a failed request.
            Console.Out.WriteLine(changeB2BIncomingInvoiceStatusAckMsg.MessageAck.AckStatus);
            // A non-null Error is turned into an InvalidOperationException carrying the service's
            // message, and callers must catch it.
            if (changeB2BIncomingInvoiceStatusAckMsg.Error != null)
            {
                Console.Out.WriteLine(changeB2BIncomingInvoiceStatusAckMsg.Error.ErrorMessage);
                throw new InvalidOperationException(changeB2BIncomingInvoiceStatusAckMsg.Error.ErrorMessage);
            }

        }





    }




}
