/*
 * Console entry point that checks contact with the B2B invoice web service by sending an echo
 * message and printing the text that comes back. It builds a port client through FinaGenericClient
 * from literal connection settings, fills a buyer header and an echo payload, calls echo, and
 * writes the reply's EchoData to the console before waiting for input.
 */
using System;
using System.ServiceModel;
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using eRacunCenter;
using System.Dynamic;

namespace B2BFinaInvoiceENClient
{
    internal class EchoClient
    {
        private const string ECHO_MESSAGE_TYPE = "9999";
        
        /// <summary>
        /// args is ignored; every connection setting is a literal in the method body.
        /// </summary>
        private static void Main(string[] args)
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
            EchoBuyerMsg echoBuyerMessage = new EchoBuyerMsg();
            HeaderBuyerType headerBuyerType = new HeaderBuyerType();
            headerBuyerType.MessageID = Guid.NewGuid().ToString();
            headerBuyerType.MessageType = ECHO_MESSAGE_TYPE;
            // Uses the same "9934:" plus OIB form as the other clients, here with a fixed OIB.
            headerBuyerType.BuyerID = "9934:12345678901";
            echoBuyerMessage.HeaderBuyer = headerBuyerType;

            EchoBuyerMsgData echoBuyerMsgData = new EchoBuyerMsgData();
            EchoBuyerMsgDataEchoData echoBuyerMsgDataEchoData = new EchoBuyerMsgDataEchoData();
            // Payload text sent to the service; the reply's EchoData.Echo is printed below so the
            // two can be compared.
            echoBuyerMsgDataEchoData.Echo = "Hello service!!";
            echoBuyerMsgData.EchoData = echoBuyerMsgDataEchoData;
            echoBuyerMessage.Data = echoBuyerMsgData;

            //now we call service
            EchoBuyerAckMsg echoBuyerAckMsg = finaInvoiceB2BPortTypeClient.echo(echoBuyerMessage);

            //response
            Console.Out.WriteLine("Response:");
            // Unlike the other clients, no error field is checked, and EchoData is read directly.
            Console.Out.WriteLine("EchoData: " + echoBuyerAckMsg.EchoData.Echo);
            
            Console.In.ReadLine();

        }





    }




}
