using System;
using System.IO;
using eRacunCenter;
using FinaInvoiceB2GENClient.FinaInvoiceWS;

namespace FinaInvoiceB2GENClient
{
    /// <summary>
    /// Dohvat ulaznog B2G računa: cjelina e-računa (XML) ili vizualizacija (PDF u %TEMP%\FINA_VISUALISATION)
    /// </summary>
    public class GetIncomingInvoiceClient
    {
        private const string GET_INCOMING_INVOICE_MESSAGE_TYPE = "9203";

        private GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice Dohvati(string invoiceID, PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass, ref string error)
        {
            using (var tvornica = B2GSendInvoicePKIClient.FinaVeza.Kreiraj<FinaInvoiceB2GPortType>("FinaB2GIncomingServiceUrl", ReceiveIncomingInvoiceClient.PROD_URL, certificatePath, certPass, serviceCertPath))
            {
                GetB2GIncomingInvoiceMsg poruka = new GetB2GIncomingInvoiceMsg
                {
                    HeaderBuyer = new HeaderBuyerType { MessageID = Guid.NewGuid().ToString(), MessageType = GET_INCOMING_INVOICE_MESSAGE_TYPE, BuyerID = "9934:" + posiljatelj.OIB },
                    InvoiceID = invoiceID
                };
                GetB2GIncomingInvoiceAckMsg odgovor = tvornica.CreateChannel().getB2GIncomingInvoice(new InInvZahtjev { GetB2GIncomingInvoiceMsg = poruka }).GetB2GIncomingInvoiceAckMsg;
                if (odgovor.Item is ErrorType)
                {
                    error = "Greška: " + ((ErrorType)odgovor.Item).ErrorMessage;
                    return null;
                }
                return odgovor.Item as GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice;
            }
        }

        public string GetIncoimingInvoice(string invoiceID, PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass)
        {
            string error = "";
            GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice racun = Dohvati(invoiceID, posiljatelj, serviceCertPath, certificatePath, certPass, ref error);
            if (racun?.InvoiceEnvelope == null)
            {
                Console.Out.WriteLine(error);
                return "";
            }
            return System.Text.Encoding.UTF8.GetString(racun.InvoiceEnvelope);
        }

        public string GetIncoimingInvoicePdf(string invoiceID, PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass, ref string error)
        {
            GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice racun = Dohvati(invoiceID, posiljatelj, serviceCertPath, certificatePath, certPass, ref error);
            if (racun?.PdfDocument == null)
                return "";
            string tempFolder = Path.Combine(Path.GetTempPath(), "FINA_VISUALISATION");
            Directory.CreateDirectory(tempFolder);
            string imeFile = Path.Combine(tempFolder, $"{racun.InvoiceID}_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}.pdf");
            File.WriteAllBytes(imeFile, racun.PdfDocument);
            return imeFile;
        }
    }

    /// <summary>
    /// Potvrda primitka ulaznog B2G računa (status recieved)
    /// </summary>
    public class ChangeIncomingInvoiceStatus
    {
        private const string CHANGE_INVOICE_STATUS_MESSAGE_TYPE = "9207";

        public void ChangeStatus(string invoiceID, PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass)
        {
            using (var tvornica = B2GSendInvoicePKIClient.FinaVeza.Kreiraj<FinaInvoiceB2GPortType>("FinaB2GIncomingServiceUrl", ReceiveIncomingInvoiceClient.PROD_URL, certificatePath, certPass, serviceCertPath))
            {
                ChangeB2GIncomingInvoiceStatusAckMsg ack = tvornica.CreateChannel().changeB2GIncomingInvoiceStatus(new InStatusZahtjev
                {
                    ChangeB2GIncomingInvoiceStatusMsg = new ChangeB2GIncomingInvoiceStatusMsg
                    {
                        HeaderBuyer = new HeaderBuyerType { MessageID = Guid.NewGuid().ToString(), MessageType = CHANGE_INVOICE_STATUS_MESSAGE_TYPE, BuyerID = "9934:" + posiljatelj.OIB },
                        InvoiceID = invoiceID,
                        StatusCode = InvoiceStatusTypeStatusCode.recieved
                    }
                }).ChangeB2GIncomingInvoiceStatusAckMsg;
                if (ack?.Error != null)
                {
                    Console.Out.WriteLine("Greška: " + ack.Error.ErrorMessage);
                    throw new InvalidOperationException(ack.Error.ErrorMessage);
                }
            }
        }
    }
}
