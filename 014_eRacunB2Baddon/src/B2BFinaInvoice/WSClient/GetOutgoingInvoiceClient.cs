/*
 * Fetches one outgoing invoice by ID, with the supplier identified by the sender's OIB, through a
 * client built per call by FinaGenericClient. The reply's Item holds either the invoice or an
 * ErrorType, and a type test picks the branch. For an invoice, the code prints its ID and status,
 * decodes the invoice or credit-note envelope bytes as UTF-8 and prints them. When a PDF is
 * present, it writes the PDF to the temp folder as the invoice ID plus ".pdf", replacing any file
 * of that name. Errors are printed rather than thrown. The method then waits for a console line
 * before returning.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;
using System.IO;
using System.Dynamic;

namespace B2BFinaInvoiceENClient
{
    public class GetOutgoingInvoiceClient
    {
        /// <summary>
        /// Message type code placed in the supplier header of every fetch request.
        /// </summary>
        private const string GET_OUTGOING_INVOICE_MESSAGE_TYPE = "9107";
        

        public void GetOutgoingInvoice(String invoiceId, PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass)
        {
            

            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";
            String certificatePath2 = certificatePath;
            String certPass2 = certPass;
            String serviceCertPath2 = serviceCertPath;
            
            WSClient.FinaGenericClient finaGenericClient=new WSClient.FinaGenericClient();
            // A new client is built on every call and nothing is kept between calls.
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient= finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath2, certPass2, serviceCertPath2);

            //build service message
            GetB2BOutgoingInvoiceMsg getOutgoingInvoiceMessage = new GetB2BOutgoingInvoiceMsg();

            HeaderSupplierType headerSupplierType = new HeaderSupplierType();
            headerSupplierType.MessageID = Guid.NewGuid().ToString();
            headerSupplierType.MessageType = GET_OUTGOING_INVOICE_MESSAGE_TYPE;
            // The supplier ID uses the same "9934:" prefix before the OIB, so OIB 12345678901
            // gives "9934:12345678901".
            headerSupplierType.SupplierID = "9934:" + posiljatelj.OIB;
            getOutgoingInvoiceMessage.HeaderSupplier = headerSupplierType;

            GetB2BOutgoingInvoiceMsgData getOutgoingInvoiceMsgData = new GetB2BOutgoingInvoiceMsgData();
            GetB2BOutgoingInvoiceMsgDataB2BOutgoingInvoice getOutgoingInvoiceMsgDataOutgoingInvoice = new GetB2BOutgoingInvoiceMsgDataB2BOutgoingInvoice();
            getOutgoingInvoiceMsgDataOutgoingInvoice.InvoiceID = invoiceId;
            getOutgoingInvoiceMsgData.B2BOutgoingInvoice = getOutgoingInvoiceMsgDataOutgoingInvoice;
            getOutgoingInvoiceMessage.Data = getOutgoingInvoiceMsgData;

            //now we call service
            GetB2BOutgoingInvoiceAckMsg getOutgoingInvoiceAckMsg = finaInvoiceB2BPortTypeClient.getB2BOutgoingInvoice(getOutgoingInvoiceMessage);

            //response
            Console.Out.WriteLine("Response:");
            // Item is a choice field, and if it is neither type, only "Response:" is printed
            // before the wait for input.
            if (getOutgoingInvoiceAckMsg.Item is GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice)
            {
                GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice getOutgoingInvoice = (GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice)getOutgoingInvoiceAckMsg.Item;
                // InvoiceStatus is read without a null check, so a reply without a status would
                // throw here.
                Console.Out.WriteLine("Invoice ID: " + getOutgoingInvoice.InvoiceID + "\tStatus: " + 
                    getOutgoingInvoice.InvoiceStatus.StatusCode);
                // ItemElementName tells which envelope Item holds, and that decides whether the
                // bytes are treated as an invoice or a credit note.
                if (getOutgoingInvoice.OutgoingInvoiceEnvelope.ItemElementName.Equals(ItemChoiceType1.InvoiceEnvelope))
                {
                    byte[] docXML = (byte[])getOutgoingInvoice.OutgoingInvoiceEnvelope.Item;
                    Console.Out.WriteLine(System.Text.Encoding.UTF8.GetString(docXML)); //Xml cjelina


                }
                // This is a separate if, but ItemElementName holds one value, so at most one of
                // the two branches prints XML.
                if (getOutgoingInvoice.OutgoingInvoiceEnvelope.ItemElementName.Equals(ItemChoiceType1.CreditNoteEnvelope))
                {
                    byte[] docXML = (byte[])getOutgoingInvoice.OutgoingInvoiceEnvelope.Item;
                    Console.Out.WriteLine(System.Text.Encoding.UTF8.GetString(docXML)); //Xml cjelina
                }

                //Za vizualizaciju
                if (getOutgoingInvoice.OutgoingInvoiceEnvelope.PdfDocument != null)
                    File.WriteAllBytes(Path.Combine(Path.GetTempPath(), getOutgoingInvoice.InvoiceID + ".pdf"), getOutgoingInvoice.OutgoingInvoiceEnvelope.PdfDocument);

            }
            else if (getOutgoingInvoiceAckMsg.Item is ErrorType)
            {
                // The error is only printed, so the caller gets a normal return and cannot tell
                // the fetch failed.
                ErrorType errorType = (ErrorType)getOutgoingInvoiceAckMsg.Item;
                Console.Out.WriteLine("Greška: " + errorType.ErrorMessage);

            }

            // Blocks until a line arrives on standard input, and ReadLine returns null at end of
            // input, which lets redirected runs finish.
            Console.In.ReadLine();

        }



    }




}
