/*
 * Looks up receivers registered with the B2B invoice web service by searching on a fixed OIB, and
 * prints each business branch returned. The private method builds a port client from literal
 * connection settings, sends a supplier header plus a FilterType holding one TextSearchType, and
 * calls getReceiverList. Each entry in BusinessBranchList is printed as a block of labelled lines;
 * a null list prints nothing.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;

namespace B2BFinaInvoiceENClient
{
    internal class GetReceiverListClient
    {
        

        /// <summary>
        /// Message type code for the receiver-list request.
        /// </summary>
        private const string GET_RECEIVER_LIST_MESSAGE_TYPE = "50041";
        
        /// <summary>
        /// Every input, including the OIB being searched, is a literal in the body, so the method
        /// takes no parameters.
        /// </summary>
        private void GetReceiverList()
        {
            //parameters for service
            String serverUrl = "https://prez.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-invoice";
            String certificatePath = "putanja_do_datoteke.p12";
            String certPass = "password_datoteke_p12";
            String serviceCertPath = "putanja_do/e-invoice_DEMO.cer";

            WSClient.FinaGenericClient finaGenericClient=new WSClient.FinaGenericClient();
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient= finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath, certPass, serviceCertPath);

            //build service message
            GetReceiverListMsg getReceiverListMessage = new GetReceiverListMsg();

            HeaderSupplierType headerSupplierType = new HeaderSupplierType();
            headerSupplierType.MessageID = Guid.NewGuid().ToString();
            headerSupplierType.MessageType = GET_RECEIVER_LIST_MESSAGE_TYPE;
            // The sender is identified with the same "9934:" plus OIB form as in the other
            // clients, here with a fixed OIB.
            headerSupplierType.SupplierID = "9934:12345678901";
            getReceiverListMessage.HeaderSupplier = headerSupplierType;

            GetReceiverListMsgData getReceiverListMsgData = new GetReceiverListMsgData();
            GetReceiverListMsgDataReceiverList getReceiverListMsgDataReceiverList = new GetReceiverListMsgDataReceiverList();
            FilterType filter = new FilterType();
            TextSearchType searchText = new TextSearchType();

            // SearchField names the field to match, and SearchValue is the text it is compared
            // with.
            searchText.SearchField = "OIB";
            searchText.SearchValue = "10987654321";
            // The text search is the only item in the filter, in the same object-array form the
            // outgoing list client uses for its status filter.
            filter.Items = new object[]{ searchText };

            getReceiverListMsgDataReceiverList.Filter = filter;
            getReceiverListMsgData.ReceiverList = getReceiverListMsgDataReceiverList;
            getReceiverListMessage.Data = getReceiverListMsgData;

            //now we call service
            GetReceiverListAckMsg getReceiverListAckMsg = finaInvoiceB2BPortTypeClient.getReceiverList(getReceiverListMessage);

            //response
            if (getReceiverListAckMsg.BusinessBranchList != null)
            {
                // One block is printed per branch, so a receiver with several branches appears
                // once for each branch.
                for (int i = 0; i < getReceiverListAckMsg.BusinessBranchList.Length; i++)
                {
                    // Receiver is read from each branch for the name and OIB lines, alongside the
                    // branch's own name, code and scheme name.
                    GetReceiverListAckMsgBusinessBranch branch = getReceiverListAckMsg.BusinessBranchList[i];
                    Console.Out.WriteLine("***** PRETINAC ******");
                    Console.Out.WriteLine("Naziv: " + branch.Receiver.RegistrationName);
                    Console.Out.WriteLine("OIB: " + branch.Receiver.CompanyID);
                    Console.Out.WriteLine("Naziv pretinca: " + branch.BusinessBranchName);
                    Console.Out.WriteLine("Šifra pretinca: " + branch.BusinessBranchCode);
                    Console.Out.WriteLine("Opis šifre pretinca: " + branch.SchemeName);
                }
            }
            

            // Waits for a line of console input before returning.
            Console.In.ReadLine();

        }





    }




}
