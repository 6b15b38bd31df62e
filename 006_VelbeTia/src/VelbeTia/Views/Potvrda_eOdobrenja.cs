/*
 * Shows a dialog for answering one incoming record whose type is eOdobrenje. The user either
 * accepts it, with a date and a non-zero amount from numericTextBox1, or rejects it with a typed
 * reason. Both choices go through SendResponse. It writes the decision onto the held record and
 * builds a nested outgoing-documents object holding a UBL application response and an attached
 * report. It then serializes that object to XML and passes it to the send API with credentials
 * from static arguments. When the send succeeds, or fails without an error object, the record is
 * saved through DSeRacun.UpdateUlazni and the dialog closes with OK.
 */
using DataServiceERacun;
using LanraLin;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Xml;

namespace VelbeTia.Views
{
    public partial class Potvrda_eOdobrenja : Form
    {
        /// <summary>
        /// The incoming record being answered. It is set once in the constructor, then mutated by
        /// SendResponse before it is sent and saved.
        /// </summary>
        private DataEvvarenMain.eRacun_Ulazni odobrenje;

        public Potvrda_eOdobrenja(DataEvvarenMain.eRacun_Ulazni rac)
        {
            this.InitializeComponent();

            odobrenje = rac;

            // Shows the document number and the amount formatted with N2 under the current
            // culture, so 1234.5 shows as 1,234.50 under an en-US culture.
            lblEOdobrenjePotvrda.Text = odobrenje.BrojDokumenta+ "\r\nIznos: " + odobrenje.Iznos.ToString("N2");
            // The type check ignores case because of ToLower. For any other type the DialogResult
            // is preset to Cancel, while the label above is still filled.
            if (rac.TipDokumenta.ToLower() != "eodobrenje")
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Returns true when the response was handed off, or when the send failed without an error
        /// object, and the record was saved. Returns false on a reported send error or on any
        /// exception. The accepted flag picks approval or rejection values at every point where
        /// they differ.
        /// </summary>
        private bool SendResponse(bool accepted = true)
        {
            try
            {
                // The decision fields are written onto the in-memory record before anything is
                // built or sent. If the send later fails, they stay changed on the object, but
                // UpdateUlazni runs only on the two success paths, so nothing is saved.
                if (accepted)
                {
                    odobrenje.eOdobrenjeOdobreno = true;
                    odobrenje.eOdobrenjeDatum = txtDatum.Value;
                    odobrenje.eOdobrenjeIznosPretp = numericTextBox1.ValueAsDcm;
                    odobrenje.eOdobrenjeRazlog = "";
                    odobrenje.eOdobrenjeKorisnik = VizitUserData.ERacunStatic.evvarenUser.KorisnikPrezime;
                }
                else
                {
                    odobrenje.eOdobrenjeOdobreno = false;
                    odobrenje.eOdobrenjeDatum = txtDatum.Value;
                    odobrenje.eOdobrenjeIznosPretp = numericTextBox1.ValueAsDcm;
                    // Only the reject path keeps the typed reason; the accept path stores an empty
                    // string. btnOdustani_Click has already refused an empty reason before this
                    // runs.
                    odobrenje.eOdobrenjeRazlog = txtRazlogOdbijanja.Text;
                    odobrenje.eOdobrenjeKorisnik = VizitUserData.ERacunStatic.evvarenUser.KorisnikPrezime;
                }





                MojERacunTest.OutgoingDocumentsData response = new MojERacunTest.OutgoingDocumentsData();
                // Own company data fills every sender field below. Convert.ToUInt64 throws
                // FormatException for non-numeric OIB text, and the catch at the end turns that
                // into false.
                DataEvvarenMain.PoslovniSubjekt moj = DataServiceMaticni.DSPoslovniSubjekt.GetPoslovniSubjekt(true);
                response.ResponseDocument = new MojERacunTest.OutgoingDocumentsDataResponseDocument();
                response.Header = new MojERacunTest.OutgoingDocumentsDataHeader();
                response.Header.Sender = new MojERacunTest.OutgoingDocumentsDataHeaderSender();
                response.Header.Sender.CompanyID = Convert.ToUInt64(moj.OIB);
                // The header email turns a null into an empty string. The sender
                // Contact.ElectronicMail further down takes moj.Email as it is.
                response.Header.Sender.ElectronicMail = moj.Email == null ? "" : moj.Email;
                response.Header.Recipient = new MojERacunTest.OutgoingDocumentsDataHeaderRecipient();
                response.Header.Recipient.CompanyID = Convert.ToUInt64(odobrenje.OIBPartnera);
                // The receiver email and address fall back to an empty string when the record has
                // no linked Partner. The same check is repeated in both receiver blocks below.
                response.Header.Recipient.ElectronicMail = odobrenje.Partner == null ? "" : odobrenje.Partner.Email;
                response.ResponseDocument.ResponseEnvelope = new MojERacunTest.OutgoingDocumentsDataResponseDocumentResponseEnvelope();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse = new MojERacunTest.ApplicationResponse();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty = new MojERacunTest.SenderParty();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PartyName = new MojERacunTest.SenderPartyPartyName();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PartyName.Name = moj.Naziv;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PartyLegalEntity = new MojERacunTest.SenderPartyPartyLegalEntity();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PartyLegalEntity.CompanyID = Convert.ToUInt64(moj.OIB);
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PartyLegalEntity.RegistrationName = moj.Naziv;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.Contact = new MojERacunTest.SenderPartyContact();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.Contact.ElectronicMail = moj.Email;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.Contact.Name = "";
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PostalAddress = new MojERacunTest.SenderPartyPostalAddress();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PostalAddress.AddressLine = new MojERacunTest.SenderPartyPostalAddressAddressLine();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.SenderParty.PostalAddress.AddressLine.Line = moj.Adresa + " " + moj.AdresaKucniBroj;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty = new MojERacunTest.ReceiverParty();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PartyName = new MojERacunTest.ReceiverPartyPartyName();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PartyName.Name = odobrenje.NazivPartnera;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PartyLegalEntity = new MojERacunTest.ReceiverPartyPartyLegalEntity();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PartyLegalEntity.CompanyID = Convert.ToUInt64(odobrenje.OIBPartnera);
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PartyLegalEntity.RegistrationName = odobrenje.NazivPartnera;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.Contact = new MojERacunTest.ReceiverPartyContact();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.Contact.ElectronicMail = odobrenje.Partner != null ? odobrenje.Partner.Email : "";
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PostalAddress = new MojERacunTest.ReceiverPartyPostalAddress();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PostalAddress.AddressLine = new MojERacunTest.ReceiverPartyPostalAddressAddressLine();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.ReceiverParty.PostalAddress.AddressLine.Line = odobrenje.Partner != null ? odobrenje.Partner.Adresa : "";
                // IssueDate and IssueTime both come from the clock at send time, not from the
                // document's own date; the attachment further down uses DatumDokumenta instead.
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.IssueDate = DateTime.Now;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.IssueTime = DateTime.Now.ToString("HH:mm:ss");
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse = new MojERacunTest.DocumentResponse();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.DocumentReference = new MojERacunTest.DocumentResponseDocumentReference();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.DocumentReference.DocumentType = (ushort)1;
                // The response ID is "O-" plus the document number, so "123" becomes "O-123". The
                // same value is used for the workflow DocumentID and for the attachment ID and
                // ParentDocumentID, and these must stay identical.
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.DocumentReference.ID = "O-"+odobrenje.BrojDokumenta;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.DocumentReference.IssueDate = DateTime.Now;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response = new MojERacunTest.DocumentResponseResponse();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status = new MojERacunTest.DocumentResponseResponseStatus();
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode = new MojERacunTest.StatusReasonCode();
                // These are the code-list attributes for the UBL DocumentStatusCode list at
                // version 2.1. They are the same for acceptance and rejection.
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.listAgencyID = (byte)5;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.listName = "DocumentStatusCode";
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.listVersionID = 2.1M;
                response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.listURI = "http://docs.oasis-open.org/ubl/os-UBL-2.1/cl/gc/default/DocumentStatusCode-2.1.gc";
                // The status reason is a fixed acceptance sentence or the user's rejection text.
                // The same accepted flag then picks APPROVED or REJECTED as the code value.
                if (accepted)
                    response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReason = new string[] { "Odobrenje prihvaćeno." };
                else
                    response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReason = new string[] { txtRazlogOdbijanja.Text };
                if (accepted)
                    response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.Value = "APPROVED";
                else
                    response.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.Value = "REJECTED";
                response.Header.DocumentWorkflow = new MojERacunTest.OutgoingDocumentsDataHeaderDocumentWorkflow();
                response.Header.DocumentWorkflow.DocumentID = "O-" + odobrenje.BrojDokumenta;
                response.Header.DocumentWorkflow.DocumentType = (byte)7;
                // Links the response to the incoming document through RacunId. A value outside the
                // UInt32 range makes Convert throw, and the catch returns false.
                response.Header.DocumentWorkflow.ReferencedElectronicID = Convert.ToUInt32(odobrenje.RacunId);
                response.Header.DocumentWorkflow.SignDocument = (byte)2;

                response.ResponseDocument.AttachedDocumentEnvelope = new MojERacunTest.OutgoingDocumentsDataResponseDocumentAttachedDocumentEnvelope();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument = new MojERacunTest.AttachedDocument();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.Attachment = new MojERacunTest.Attachment();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.Attachment.EmbeddedDocumentBinaryObject = new MojERacunTest.EmbeddedDocumentBinaryObject();
                // The report codes differ only in the last part between accept and reject. Both
                // calls render the report for odobrenje.Id passed as the "RacunId" parameter, and
                // the returned string becomes the embedded attachment content.
                string b64pdf = "";
                if (accepted)
                {
                    MemoryStream reportStream = BrinoRen.CallReport.GetReportStreamByCodes("ERA", "RAC", "004");
                    b64pdf = LanraLin.ReportsStatic.CreatePDFFromStream(DataManager.ConnectionStringData.ConnStrEvvarenData, reportStream, odobrenje.Id, "", "RacunId");
                }
                else
                {
                    MemoryStream reportStream = BrinoRen.CallReport.GetReportStreamByCodes("ERA", "RAC", "005");
                    b64pdf = LanraLin.ReportsStatic.CreatePDFFromStream(DataManager.ConnectionStringData.ConnStrEvvarenData, reportStream, odobrenje.Id, "", "RacunId");
                }
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.Attachment.EmbeddedDocumentBinaryObject.Value = b64pdf;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.Attachment.EmbeddedDocumentBinaryObject.filename = "test.pdf";
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.Attachment.EmbeddedDocumentBinaryObject.mimeCode = "application/pdf";
                // The attachment dates come from the document's own date, unlike the application
                // response, which uses the current time.
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.IssueDate = odobrenje.DatumDokumenta;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.IssueTime = odobrenje.DatumDokumenta.ToString("HH:mm:ss");
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ID = "O-" + odobrenje.BrojDokumenta;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ParentDocumentID = "O-" + odobrenje.BrojDokumenta;
                // These sender and receiver blocks repeat the application response ones field for
                // field. Changing how a party is filled means editing both places.
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty = new MojERacunTest.SenderParty();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyName = new MojERacunTest.SenderPartyPartyName();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyName.Name = moj.Naziv;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity = new MojERacunTest.SenderPartyPartyLegalEntity();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity.CompanyID = Convert.ToUInt64(moj.OIB);
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity.RegistrationName = moj.Naziv;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.Contact = new MojERacunTest.SenderPartyContact();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.Contact.ElectronicMail = moj.Email;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.Contact.Name = "";
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PostalAddress = new MojERacunTest.SenderPartyPostalAddress();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PostalAddress.AddressLine = new MojERacunTest.SenderPartyPostalAddressAddressLine();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PostalAddress.AddressLine.Line = moj.Adresa + " " + moj.AdresaKucniBroj;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty = new MojERacunTest.ReceiverParty();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PartyName = new MojERacunTest.ReceiverPartyPartyName();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PartyName.Name = odobrenje.NazivPartnera;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PartyLegalEntity = new MojERacunTest.ReceiverPartyPartyLegalEntity();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PartyLegalEntity.CompanyID = Convert.ToUInt64(odobrenje.OIBPartnera);
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PartyLegalEntity.RegistrationName = odobrenje.NazivPartnera;
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.Contact = new MojERacunTest.ReceiverPartyContact();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.Contact.ElectronicMail = odobrenje.Partner != null ? odobrenje.Partner.Email : "";
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PostalAddress = new MojERacunTest.ReceiverPartyPostalAddress();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PostalAddress.AddressLine = new MojERacunTest.ReceiverPartyPostalAddressAddressLine();
                response.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.ReceiverParty.PostalAddress.AddressLine.Line = odobrenje.Partner != null ? odobrenje.Partner.Adresa : "";

                // Registering the cac, cbc and ext prefixes makes XmlSerializer write those
                // prefixes for the UBL namespaces instead of generated ones.
                var namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();

                namespaces.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
                namespaces.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
                namespaces.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

                System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(MojERacunTest.OutgoingDocumentsData));

                // The object is serialized to memory, decoded as UTF-8 and reparsed into an
                // XmlDocument, so InnerXml yields the whole document as one string for q.File.
                MemoryStream ms = new MemoryStream();
                x.Serialize(ms, response, namespaces);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(System.Text.Encoding.UTF8.GetString(ms.ToArray()));

                MojERacun.QuerySend q = new MojERacun.QuerySend();

                // The company id, password, username and software id come from static arguments
                // and constants, not from the moj record. CompanyBu is sent empty.
                q.CompanyId = eRacunAPI.StaticsAndConstants.Args.Oib;
                q.CompanyBu = "";
                q.Password = eRacunAPI.StaticsAndConstants.Args.ERacunPass;
                q.SoftwareId = eRacunAPI.StaticsAndConstants.SOFTWAREID;
                q.Username = eRacunAPI.StaticsAndConstants.Args.ERacunIdNumber;
                q.File = doc.InnerXml;

                MojERacun.ResponseError error = null;
                MojERacun.ResponseMojERacun resp = null;
                // There are three outcomes. If Send returns true, the record is saved and the
                // method returns true. If it returns false with an error object, a generic message
                // is shown, the record is not saved and the method returns false. If it returns
                // false with a null error, the case is handled exactly like success.
                if (MojERacun.APICommunicator.Send(q, out resp, out error))
                {
                    //slanje uspjesno
                    DSeRacun.UpdateUlazni(odobrenje);
                    return true;
                }
                else
                {
                    //slanje neuspjesno
                    if (error != null)
                    {
                        // The message does not include the contents of error, so the user sees the
                        // same text for every reported send failure.
                        NXControlLibrary.UserControls.NXMsgBox.ShowError("Došlo je do pogreške!", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        return false;
                    }
                    else
                    {
                        DSeRacun.UpdateUlazni(odobrenje);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from conversion, report rendering, serialization or sending is
                // only written to the console. The user sees no message, and since the caller gets
                // false, the dialog stays open.
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reject handler. An empty reason is refused before anything is sent, but a reason made
        /// only of spaces passes. The dialog closes with OK only when SendResponse returns true;
        /// otherwise it stays open so the user can retry.
        /// </summary>
        private void btnOdustani_Click(object sender, EventArgs e)
        {
            if (txtRazlogOdbijanja.Text == "")
            {
                NXControlLibrary.UserControls.NXMsgBox.ShowError("Potrebno je navesti razlog odbijanja!", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // Passing false makes SendResponse store the typed reason and send REJECTED.
            if (SendResponse(false))
            {
                NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("eOdobrenje uspješno odbijeno.", "Uspjeh.", 1);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnPrihvati_Click(object sender, EventArgs e)
        {
            // Accept handler. Only exactly zero is refused, so a negative amount passes the check
            // and is sent as entered.
            if (numericTextBox1.ValueAsDcm==0)
            {
                NXControlLibrary.UserControls.NXMsgBox.ShowError("Potrebno je unijeti iznos pretporeza!", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // Passing true stores an empty reason and sends APPROVED with the acceptance report
            // attached. As with rejection, the dialog closes only after a successful send.
            if (SendResponse(true))
            {
                NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("eOdobrenje uspješno prihvaćeno.", "Uspjeh.", 1);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            // Closes the dialog without sending, and the record's decision fields are left
            // untouched.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
