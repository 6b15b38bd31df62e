/*
 * Fetches one incoming invoice from the B2B invoice web service, either as its XML envelope text
 * or as a PDF visualisation saved to a temporary file. Both public methods repeat the same steps:
 * they obtain a port client from FinaGenericClient, build a buyer header with a new GUID and the
 * buyer's OIB, wrap the invoice ID in a GetB2BIncomingInvoiceMsg, and call getB2BIncomingInvoice.
 * The reply's Item holds either the invoice or an ErrorType. Each method turns an error, or any
 * result it does not use, into an empty string, so callers must treat an empty return as failure.
 * The two methods share only the message type constant.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;
using System.IO;
using System.Dynamic;
using System.Net.NetworkInformation;
using B2BFinaInvoiceENClient.WSClient;

namespace B2BFinaInvoiceENClient
{
    /**
     * 
     * 
     Klijent koji šalje primatelj zahtjev usluzi {@code B2BFinaInvoiceWebService} radi 
     * dohvata podataka o ulaznim računima u obliku cjeline e-računa i vizualizacije u 
     * PDF formatu. 
     *
     **/
    public class GetIncomingInvoiceClient
    {
        /// <summary>
        /// Message type code placed in the header of both the XML and the PDF requests.
        /// </summary>
        private const string GET_INCOMING_INVOICE_MESSAGE_TYPE = "9103";
        

        /// <summary>
        /// Returns the invoice XML decoded as UTF-8. It returns an empty string when the service
        /// reports an error, when Item is of another type, or when the envelope is not an
        /// InvoiceEnvelope.
        /// </summary>
        public string GetIncoimingInvoice(string invoiceID, PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass) {
            

            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";
            String certificatePath2 = certificatePath;
            String certPass2 = certPass;
            String serviceCertPath2 = serviceCertPath;

            WSClient.FinaGenericClient finaGenericClient=new WSClient.FinaGenericClient();
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient= finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath2, certPass2, serviceCertPath2);
            
            //build service message
            GetB2BIncomingInvoiceMsg getB2BIncomingInvoiceMsg = new GetB2BIncomingInvoiceMsg();


            HeaderBuyerType headerBuyerType = new HeaderBuyerType();
            headerBuyerType.MessageID = Guid.NewGuid().ToString();
            headerBuyerType.MessageType = GET_INCOMING_INVOICE_MESSAGE_TYPE;
            // The OIB gets the "9934:" prefix, as in the other clients.
            headerBuyerType.BuyerID = "9934:" + posiljatelj.OIB;
            getB2BIncomingInvoiceMsg.HeaderBuyer = headerBuyerType;

            GetB2BIncomingInvoiceMsgData getB2BIncomingInvoiceMsgData = new GetB2BIncomingInvoiceMsgData();
            GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice getB2BIncomingInvoiceMsgDataB2BIncomingInvoice = new GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice();
            getB2BIncomingInvoiceMsgDataB2BIncomingInvoice.InvoiceID = invoiceID;
            getB2BIncomingInvoiceMsgData.B2BIncomingInvoice = getB2BIncomingInvoiceMsgDataB2BIncomingInvoice;
            getB2BIncomingInvoiceMsg.Data = getB2BIncomingInvoiceMsgData;

            //now we call service
            GetB2BIncomingInvoiceAckMsg getB2BIncomingInvoiceAckMsg = finaInvoiceB2BPortTypeClient.getB2BIncomingInvoice(getB2BIncomingInvoiceMsg);

            //response
            Console.Out.WriteLine("Response:");

            // Item holds either the invoice or an ErrorType, and type tests pick the branch.
            if (getB2BIncomingInvoiceAckMsg.Item is GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice)
            {
                GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice getB2BIncomingInvoice1 = (GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice)getB2BIncomingInvoiceAckMsg.Item;
                Console.Out.WriteLine("Invoice ID: " + getB2BIncomingInvoice1.InvoiceID + "\tStatus: " +
                        getB2BIncomingInvoice1.InvoiceStatus.StatusCode);
                // ItemElementName tells which envelope kind Item holds. Only InvoiceEnvelope is
                // decoded here; other kinds fall through to the empty return.
                if (getB2BIncomingInvoice1.IncomingInvoiceEnvelope.ItemElementName.Equals(ItemChoiceType.InvoiceEnvelope))
                {
                    byte[] docXML = (byte[])getB2BIncomingInvoice1.IncomingInvoiceEnvelope.Item;
                    // The envelope bytes are decoded as UTF-8 and returned as the XML string.
                    return System.Text.Encoding.UTF8.GetString(docXML);
                }
                // Reached when an invoice was found but its envelope is of another kind: the ID
                // and status are already printed, yet the caller gets an empty string.
                return "";

            }
            else if (getB2BIncomingInvoiceAckMsg.Item is ErrorType)
            {
                ErrorType errorType = (ErrorType)getB2BIncomingInvoiceAckMsg.Item;
                Console.Out.WriteLine("Greška: " + errorType.ErrorMessage);
                // The error goes only to the console; the caller sees the same empty string as in
                // the other failure cases.
                return "";
            }
            // Reached when Item is neither type, including when it is null, because an is-test on
            // null is false.
            return "";
        


        }


        /// <summary>
        /// Sends the same request as GetIncoimingInvoice. It returns the full path of a PDF written
        /// from the envelope's PdfDocument, or an empty string on error or when Item is of another
        /// type.
        /// </summary>
        public string GetIncoimingInvoicePdf(string invoiceID, PodaciPosiljatelja posiljatelj, String serviceCertPath, String certificatePath, String certPass)
        {
            String serverUrl = "https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService";
            String servicePrincipalName = "e-Račun";
            String certificatePath2 = certificatePath;
            String certPass2 = certPass;
            String serviceCertPath2 = serviceCertPath;

            WSClient.FinaGenericClient finaGenericClient=new WSClient.FinaGenericClient();
            FinaInvoiceB2BPortTypeClient finaInvoiceB2BPortTypeClient= finaGenericClient.GetFinaGenericClient(serverUrl, servicePrincipalName, certificatePath2, certPass2, serviceCertPath2);

            //build service message
            GetB2BIncomingInvoiceMsg getB2BIncomingInvoiceMsg = new GetB2BIncomingInvoiceMsg();


            HeaderBuyerType headerBuyerType = new HeaderBuyerType();
            headerBuyerType.MessageID = Guid.NewGuid().ToString();
            headerBuyerType.MessageType = GET_INCOMING_INVOICE_MESSAGE_TYPE;
            headerBuyerType.BuyerID = "9934:" + posiljatelj.OIB;
            getB2BIncomingInvoiceMsg.HeaderBuyer = headerBuyerType;

            GetB2BIncomingInvoiceMsgData getB2BIncomingInvoiceMsgData = new GetB2BIncomingInvoiceMsgData();
            GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice getB2BIncomingInvoiceMsgDataB2BIncomingInvoice = new GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice();
            getB2BIncomingInvoiceMsgDataB2BIncomingInvoice.InvoiceID = invoiceID;
            getB2BIncomingInvoiceMsgData.B2BIncomingInvoice = getB2BIncomingInvoiceMsgDataB2BIncomingInvoice;
            getB2BIncomingInvoiceMsg.Data = getB2BIncomingInvoiceMsgData;

            //now we call service
            GetB2BIncomingInvoiceAckMsg getB2BIncomingInvoiceAckMsg = finaInvoiceB2BPortTypeClient.getB2BIncomingInvoice(getB2BIncomingInvoiceMsg);

            //response
            Console.Out.WriteLine("Response:");
            if (getB2BIncomingInvoiceAckMsg.Item is GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice)
            {
                GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice getB2BIncomingInvoice = (GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice)getB2BIncomingInvoiceAckMsg.Item;
                // Files go in a FINA_VISUALISATION subfolder of the user's temp directory, which
                // is created the first time it is needed.
                string tempFolder = Path.Combine(Path.GetTempPath(), "FINA_VISUALISATION");
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
                // The file name is the invoice ID, an underscore, and the local time to the
                // second, e.g. ID 123 gives 123_dd_MM_yyyy_HH_mm_ss.pdf with the current time
                // filled in. Two calls for the same ID within one second produce the same name.
                string imeFile = Path.Combine(tempFolder, $"{getB2BIncomingInvoice.InvoiceID}_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}.pdf");
                // WriteAllBytes creates the file or overwrites an existing one with the PDF bytes
                // as received, so a same-second repeat replaces the earlier file.
                File.WriteAllBytes(imeFile, getB2BIncomingInvoice.IncomingInvoiceEnvelope.PdfDocument); //Za vizualizaciju
                // The caller receives the path and is left with the file; nothing in this class
                // deletes it.
                return imeFile;
            }
            else if (getB2BIncomingInvoiceAckMsg.Item is ErrorType)
            {
                ErrorType errorType = (ErrorType)getB2BIncomingInvoiceAckMsg.Item;
                Console.Out.WriteLine("Greška: " + errorType.ErrorMessage);
                // The error text is printed only; the return value does not tell an error apart
                // from an unknown reply.
                return "";
            }
            return "";
        



        }


    }




}
