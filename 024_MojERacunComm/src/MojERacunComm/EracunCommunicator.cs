/*
 * Sends, builds, checks and retrieves e-invoices through one of two providers chosen by
 * EracunProviders. For Fina, the caller's attachments are copied field by field into the B2G or
 * B2B client's own attachment type, chosen by the B2B flag, and then passed to that client. For
 * MojERacun, they are copied into MojERacun.AttachmentIn, turned into an XmlDocument by
 * MojERacunCreator, and posted through PosaljiMojERacun. PosaljiMojERacun reads its credentials
 * from the static MojERacun.MojERacunProfile, so SetMojERacunCreds has to run before any MojERacun
 * send. Every public method catches exceptions and turns them into null, false, an error string or
 * a console message instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EracunCommunicator
{
    /// <summary>
    /// Holds send and get outcome flags, a MojERacun error and a list of MojERacun responses in one
    /// object; none of the methods below fill it.
    /// </summary>
    public class CommunicatorResponse
    {
        public bool SendOk { get; set; }
        public bool GetOk { get; set; }
        public MojERacun.ResponseError ResponseMojERacun { get; set; }
        public List<MojERacun.ResponseMojERacun> ListInovicesMojERacun { get; set; }
        public CommunicatorResponse()
        {

        }



    }

    /// <summary>
    /// Fina is 0, so a default or uninitialised EracunProviders value selects Fina in every switch
    /// below.
    /// </summary>
    public enum EracunProviders
    {
        Fina = 0,
        MojERacun = 1
    };

    /// <summary>
    /// Provider-neutral attachment that callers fill in. Each public method copies its four fields
    /// into the chosen provider's own attachment class before use.
    /// </summary>
    public class AttachmentIn
    {
        public string Filename { get; set; }
        public string Type { get; set; }
        public string Base64Value { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// All four strings start as "" rather than null, so a field the caller never sets is
        /// copied to the provider class as an empty string.
        /// </summary>
        public AttachmentIn()
        {
            Filename = "";
            Type = "";
            Base64Value = "";
            FilePath = "";
        }
    }

    public static class MainCommunicator
    {
        
        /// <summary>
        /// Returns object: for Fina, the result of the B2G or B2B client's getSignedInvoice; for
        /// MojERacun, an XmlDocument. It returns null for a provider outside the enum or on any
        /// exception. certPath and certPass are used only for Fina, and odobrenje only for
        /// MojERacun, so callers must cast the result to the type their provider gives.
        /// </summary>
        public static object CreateERacun(EracunProviders provider, eRacunCenter.EracunClass item, List<AttachmentIn> ListaAttachments, string certPath = "", string certPass = "",bool B2B = false, bool odobrenje = false)
        {
            try
            {
                // Never changes from false, so getSignedInvoice always gets false for its
                // production argument from this method.
                bool prodInvoice = false;
                switch (provider)
                {
                    case EracunProviders.Fina:
                        //Konverzija iz Eracun u Fina Eracun attachments klase    
                        if (!B2B)
                        {
                            List<B2GSendInvoicePKIClient.AttachmentFina> ListaAttachmentsFina = new List<B2GSendInvoicePKIClient.AttachmentFina>();

                            // A null ListaAttachments makes this foreach throw; the outer catch
                            // logs the message and the method returns null.
                            foreach (AttachmentIn atach in ListaAttachments)
                            {
                                B2GSendInvoicePKIClient.AttachmentFina atachFina = new B2GSendInvoicePKIClient.AttachmentFina();
                                atachFina.Base64Value = atach.Base64Value;
                                atachFina.Filename = atach.Filename;
                                atachFina.FilePath = atach.FilePath;
                                atachFina.Type = atach.Type;
                                ListaAttachmentsFina.Add(atachFina);
                            }


                            return new B2GSendInvoicePKIClient.XML.CreateInvoiceXML().getSignedInvoice(item, ListaAttachmentsFina, certPath, certPass, prodInvoice);
                        }
                        else
                        {
                            List<B2BSendInvoicePKIClient.AttachmentFina> ListaAttachmentsFina = new List<B2BSendInvoicePKIClient.AttachmentFina>();

                            foreach (AttachmentIn atach in ListaAttachments)
                            {
                                B2BSendInvoicePKIClient.AttachmentFina atachFina = new B2BSendInvoicePKIClient.AttachmentFina();
                                atachFina.Base64Value = atach.Base64Value;
                                atachFina.Filename = atach.Filename;
                                atachFina.FilePath = atach.FilePath;
                                atachFina.Type = atach.Type;
                                ListaAttachmentsFina.Add(atachFina);
                            }


                            return new B2BSendInvoicePKIClient.XML.CreateInvoiceXML().getSignedInvoice(item, ListaAttachmentsFina, certPath, certPass, prodInvoice);
                        }
                    case EracunProviders.MojERacun:
                        List<MojERacun.AttachmentIn> MojERacunInvoices = new List<MojERacun.AttachmentIn>();
                    // This loop has its own try, so if it throws partway, the message is logged
                    // and the XML below is still built from the attachments copied so far.
                    try
                    {
                        foreach (AttachmentIn atach in ListaAttachments)
                        {
                            MojERacun.AttachmentIn atachMojERacun = new MojERacun.AttachmentIn();
                            atachMojERacun.Base64Value = atach.Base64Value;
                            atachMojERacun.Filename = atach.Filename;
                            atachMojERacun.FilePath = atach.FilePath;
                            atachMojERacun.Type = atach.Type;
                            MojERacunInvoices.Add(atachMojERacun);
                        }
                    }
                     catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                       
                    }
                        XmlDocument xDoc = null;

                    // odobrenje true builds the document with CreateMojEodobrejeXMLEU; otherwise
                    // CreateMojEracunXMLEU builds it. Both take the same item and attachment list.
                    if (odobrenje)
                    {
                        xDoc = MojERacun.MojERacunCreator.CreateMojEodobrejeXMLEU(item, MojERacunInvoices);
                    }
                    else
                    {
                        xDoc = MojERacun.MojERacunCreator.CreateMojEracunXMLEU(item, MojERacunInvoices);
                    }
                    

                        return xDoc;


                   
                }

                // Reached only for a value outside the two enum members, for example
                // (EracunProviders)5.
                return null;
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Only the MojERacun branch sends anything. The Fina branch and the default return true
        /// without making any call, and the catch returns false.
        /// </summary>
        public static bool PosaljiRacun(string xml, EracunProviders provider)
        {
            try
            {
                switch (provider)
                {
                    case EracunProviders.Fina:



                        return true;



                    case EracunProviders.MojERacun:
                        // Kept as locals, so the electronic id and the error message from the send
                        // are dropped and the caller only sees the bool.
                        string id = "", greska = "";
                        return PosaljiMojERacun(xml, ref id, ref greska);
                    default:

                        return true;

                }
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Public, static and mutable, so its value is shared by every call. Each Fina send passes
        /// it to the client as a relative path.
        /// </summary>
        public static string EracunCertProdukcija = "FINA\\e-Racun.cer";

        /// <summary>
        /// Builds and sends in one call and reports through invoiceId and error. error is cleared
        /// before the try and invoiceId just inside it, so both read "" unless the provider sets
        /// them. For Fina, success is judged only by error still being "" after the client call.
        /// </summary>
        public static bool PosaljiRacun(eRacunCenter.EracunClass item, List<AttachmentIn> ListaAttachments,  EracunProviders provider, ref string invoiceId, ref string error,bool B2B = false, string certificateUrl = "", string certificatePass = "")
        {
            // A local that is always false, so the block below never runs, EracunCertProdukcija
            // keeps its current value, and the Fina clients get false for their demo argument.
            bool certDemo = false;

            if (certDemo)
            {
                EracunCertProdukcija = "FINA\\e-invoice_DEMO.cer";
            }
            
            error = "";
            try
            {
                invoiceId = "";

                switch (provider)
                {
                    case EracunProviders.Fina:
                        //Konverzija iz Eracun u Fina Eracun attachments klase
                        if (!B2B)
                        {
                            List<B2GSendInvoicePKIClient.AttachmentFina> ListaAttachmentsFina = new List<B2GSendInvoicePKIClient.AttachmentFina>();

                            foreach (AttachmentIn atach in ListaAttachments)
                            {
                                B2GSendInvoicePKIClient.AttachmentFina atachFina = new B2GSendInvoicePKIClient.AttachmentFina();
                                atachFina.Base64Value = atach.Base64Value;
                                atachFina.Filename = atach.Filename;
                                atachFina.FilePath = atach.FilePath;
                                atachFina.Type = atach.Type;
                                ListaAttachmentsFina.Add(atachFina);
                            }

                            // The client writes the assigned id and any error back through the ref
                            // parameters; the result is read from error on the next line.
                            B2GSendInvoicePKIClient.SendInvoiceClient.PosaljiFinaERacun(item, ListaAttachmentsFina, ref invoiceId, ref error, certificateUrl, certificatePass, EracunCertProdukcija, certDemo);
                            if (error == "")
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            List<B2BSendInvoicePKIClient.AttachmentFina> ListaAttachmentsFina = new List<B2BSendInvoicePKIClient.AttachmentFina>();

                            foreach (AttachmentIn atach in ListaAttachments)
                            {
                                B2BSendInvoicePKIClient.AttachmentFina atachFina = new B2BSendInvoicePKIClient.AttachmentFina();
                                atachFina.Base64Value = atach.Base64Value;
                                atachFina.Filename = atach.Filename;
                                atachFina.FilePath = atach.FilePath;
                                atachFina.Type = atach.Type;
                                ListaAttachmentsFina.Add(atachFina);
                            }

                            B2BSendInvoicePKIClient.SendInvoiceClient.PosaljiFinaERacun(item, ListaAttachmentsFina, ref invoiceId, ref error, certificateUrl, certificatePass, EracunCertProdukcija, certDemo);
                            if (error == "")
                            {
                                return true;
                            }
                            return false;
                        }



                    case EracunProviders.MojERacun:
                        // Uses CreateERacun's defaults, so odobrenje is false and an invoice
                        // document is always built, never an approval. If creation fails,
                        // CreateERacun returns null and the as-cast gives null. The && then skips
                        // the send and the method returns false with error still "".
                        XmlDocument racun = CreateERacun(provider, item, ListaAttachments) as XmlDocument;
                        return racun != null && PosaljiMojERacun(racun.OuterXml, ref invoiceId, ref error);
                    default:

                        break;
                }
                // Reached only through the default branch's break.
                return false;
            }
            catch (Exception ex)
            {

                // Any exception from attachment copying, XML creation or the send ends here. error
                // gets its message, and invoiceId stays "" unless a provider had already set it.
                error = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Builds a QuerySend from the static MojERacunProfile values plus the XML text and calls
        /// APICommunicator.Send. On success it copies ElectronicId into invoiceId. On failure it
        /// turns the ResponseError into a message through GetErrorMessageFromResponse. It has no
        /// try of its own; both callers call it inside theirs.
        /// </summary>
        private static bool PosaljiMojERacun(string xml, ref string invoiceId, ref string error)
        {
            MojERacun.QuerySend upit = new MojERacun.QuerySend { Username = MojERacun.MojERacunProfile.Username, Password = MojERacun.MojERacunProfile.Password, CompanyId = MojERacun.MojERacunProfile.OIB, SoftwareId = MojERacun.MojERacunProfile.SoftwareId, File = xml };
            MojERacun.ResponseMojERacun odgovor;
            MojERacun.ResponseError greska;
            if (MojERacun.APICommunicator.Send(upit, out odgovor, out greska))
            {
                invoiceId = odgovor.ElectronicId;
                return true;
            }
            error = MojERacun.APICommunicator.GetErrorMessageFromResponse(greska);
            return false;
        }

        /// <summary>
        /// Asks the B2G status client whether the invoice with this number and issue year was
        /// delivered. Any exception gives null, so null means the check failed, with no reason
        /// kept.
        /// </summary>
        public static eRacunCenter.RacunDostavljenInfo ProvjeriRacunJeDostavljen(eRacunCenter.PodaciPosiljatelja posiljatelj, string brojRacuna, string godinaIzdavanja, string serviceCert, string clientCert, string clientCertPass)
        {
            try
            {
                return B2GSendInvoicePKIClient.GetOutgoingInvoiceStatusClient.ProvjeriDaLiJeRacunDostavljen(posiljatelj, brojRacuna, godinaIzdavanja, serviceCert, clientCert, clientCertPass);
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Same as the B2G check but through the B2B client; an exception also gives null.
        /// </summary>
        public static eRacunCenter.RacunDostavljenInfo ProvjeriRacunJeDostavljenB2B(eRacunCenter.PodaciPosiljatelja posiljatelj, string brojRacuna, string godinaIzdavanja, string serviceCert, string clientCert, string clientCertPass)
        {
            try
            {
                return B2BSendInvoicePKIClient.GetOutgoingStatusClient.ProvjeriDaLiJeRacunDostavljen(posiljatelj, brojRacuna, godinaIzdavanja, serviceCert, clientCert, clientCertPass);
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Overwrites the shared static MojERacunProfile fields that PosaljiMojERacun reads. Every
        /// later MojERacun send uses these values until this is called again. SoftwareId is always
        /// set to the same fixed string, whatever the arguments.
        /// </summary>
        public static void SetMojERacunCreds(string eRacunDemoIdNumber, string eRacunDemoPass, string oib)
        {
            try
            {
                MojERacun.MojERacunProfile.Username = eRacunDemoIdNumber;
                MojERacun.MojERacunProfile.Password = eRacunDemoPass;
                MojERacun.MojERacunProfile.SoftwareId = "YOUR-SOFTWARE-ID";
                MojERacun.MojERacunProfile.OIB = oib;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);

            }
        }

        //Funkcije za preuzimanje računa iz aplikacije

        //B2B Invoices
        public static B2BFinaInvoiceENClient.B2BFinaInvoiceWS.GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList ReceiveFINAB2BInvoices(eRacunCenter.PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass, bool period = false, DateTime? odDatum = null, DateTime? doDatum = null, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode StatusCode = default(B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode), bool changeStatusConfirmed = true )
        {
            // Passes every argument unchanged to the B2B incoming invoice list client. period,
            // odDatum and doDatum go through as given, and StatusCode defaults to the enum's zero
            // value. On an exception it logs the message and returns null, so callers cannot tell
            // an error from a null result.
            try
            {
                return new B2BFinaInvoiceENClient.GetIncomingInvoiceListClient().GetInvoiceList(posiljatelj, serviceCertPath, certificatePath, certPass, period, odDatum, doDatum, StatusCode, changeStatusConfirmed);
            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }


        //B2G Invoices
        public static FinaInvoiceB2GENClient.FinaInvoiceWS.GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList ReceiveFINAB2GInvoices(eRacunCenter.PodaciPosiljatelja posiljatelj, string serviceCertPath, string certificatePath, string certPass, bool period = false, DateTime? odDatum = null, DateTime? doDatum = null, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode StatusCode = default(FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode), bool changeStatusConfirmed = true)
        {
            // B2G counterpart of the B2B list fetch: it passes the same argument set to
            // ReceiveIncomingInvoiceClient.ReceiveInvoiceList and also logs and returns null on
            // any exception.
            try
            {
                return new FinaInvoiceB2GENClient.ReceiveIncomingInvoiceClient().ReceiveInvoiceList(posiljatelj, serviceCertPath, certificatePath, certPass, period, odDatum, doDatum, StatusCode, changeStatusConfirmed);
            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
    }


  
   
}
