/*
 * A WPF user control that lists stored incoming e-invoice records (eRacun_Ulazni) in a DGUlazni
 * grid, imports new documents from remote e-invoice services, and handles the grid's row buttons.
 * The import methods all follow one path: fetch the document XML, deserialize it into UBL types,
 * work out the supplier name, tax number, currency and attachment flag, look for an existing
 * record by electronic ID and then by document number, partner and date, and insert only when none
 * is found. When SpremajRacuneNaFileSystem is set, the XML is written to the file system after the
 * insert. The row handlers then read it back from there instead of from the Xml column. The
 * constructor wires the grid, runs the FINA imports when that service is enabled, and then calls
 * LoadData. LoadData rebuilds the shared oc collection and the cv view bound to the grid.
 * Settings, credentials and the current user all come from the static ERacunStatic and
 * StaticsAndConstants members.
 */
using B2BFinaInvoiceENClient.B2BFinaInvoiceWS;
using DataManager;
using DataEvvarenMain;
using DataServiceAttached;
using DataServiceEventLog;
using DataServiceMaticni;
using eRacunAPI;
using eRacunCenter;
using HelpManager;
using Microsoft.Win32;
using MojERacun;
using MojERacunTest;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using LanraLin.Views.DataGrids;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.Serialization;
using VizitUserData;
using VelbeTia;
using VelbeTia.Views;

namespace LanraLin.Views
{
    /// <summary>
    /// Interaction logic for WUlazni.xaml
    /// </summary>
    public partial class WUlazni : UserControl
    {
        /// <summary>
        /// creates an instance of a UserControl for selecting the Ulazni
        /// </summary>
        public WUlazni()
        {
            // InitializeComponent has to run first, because every later step touches named XAML
            // elements such as mainDG, btnRucniUvozRacuna and btnDohvatiPerioda, and those fields
            // are still null before it runs.
            InitializeComponent();

            this.bw.DoWork += new DoWorkEventHandler(this.Bw_DoWork);
            this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw_RunWorkerCompleted);

            // configure custom data grid module
            mainDG.CustDataGrid = new DGUlazni();
            // The period button starts collapsed. btnDohvatiPerioda_Click is the only handler here
            // that shows gridPeriod, so the manual date-range fetch panel opens only if this
            // button is made visible.
            this.btnDohvatiPerioda.Visibility = Visibility.Collapsed;
            // LoadingRow runs as each grid row is created. DgModules_LoadingRow uses it to make
            // unread records bold and disputed records red.
            this.mainDG.CustDataGrid.LoadingRow += new EventHandler<DataGridRowEventArgs>(this.DgModules_LoadingRow);
            ((DGUlazni)this.mainDG.CustDataGrid).ContentButtonClickDelete += new EventHandler(this.WUlazni_ContentButtonClickDelete);
            ((DGUlazni)this.mainDG.CustDataGrid).ContentButtonClick += new EventHandler(this.WUlazni_ContentButtonClick);
            ((DGUlazni)this.mainDG.CustDataGrid).ContentButtonClickOspori += new EventHandler(this.WUlazni_ContentButtonClickOspori);
            ((DGUlazni)this.mainDG.CustDataGrid).ContentButtonClickPrivitak += new EventHandler(this.WUlazni_ContentButtonClickPrivitak);
            ((DGUlazni)this.mainDG.CustDataGrid).ContentButtonClickIzvoz += new EventHandler(this.WUlazni_ContentButtonClickIzvoz);
            // bw event handler
            BackgroundWorker bwProvjeriZadnjihMjesecDana = new BackgroundWorker();
            bwProvjeriZadnjihMjesecDana.DoWork += new DoWorkEventHandler(this.BwProvjeriZadnjihMjesecDana_DoWork);
            bwProvjeriZadnjihMjesecDana.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BwProvjeriZadnjihMjesecDana_RunWorkerCompleted);
            // Each selection change re-evaluates whether btnPotvrdaOdobrenja is shown. The button
            // depends on the selected record's TipDokumenta.
            this.mainDG.CustDataGrid.SelectionChanged += new SelectionChangedEventHandler(this.MainDG_CustomGridSelectionChanged);
            // Hidden-column settings are keyed by the user's KorisnikID and the grid's
            // DataGridIdentifier. That is why this runs after CustDataGrid has been assigned a
            // DGUlazni: the identifier comes from that instance. Changes the user makes are
            // written back through the event subscribed on the next line.
            this.mainDG.ReadListOfHiddenColumns = DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.DataGridIdentifier);
            this.mainDG.WriteHiddenColumnsInDatabase += new EventHandler<HiddenColumnsEventArgs>(VizitUserData.ERacunStatic.SaveHiddenColumnsEvent);
            // Sort settings are stored the same way, but are keyed by the grid's GuidId rather
            // than its DataGridIdentifier. EvvarenStatic.SaveSortedColumnsEvent persists later
            // changes.
            this.mainDG.ReadListSortedColumns = EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.GuidId);
            this.mainDG.WriteSortedColumnsInDatabase += new EventHandler<HiddenColumnsEventArgs>(EvvarenStatic.SaveSortedColumnsEvent);
            // init database actions
            DbActions = HelpManager.HelpEnums.DatabaseActions.NONE;


            // The manual import button is shown only to SUPERADMIN. If reading the flag throws,
            // the error goes to the console and the button keeps whatever visibility the XAML gave
            // it.
            try
            {
                if (VizitUserData.ERacunStatic.SUPERADMIN)
                {
                    this.btnRucniUvozRacuna.Visibility = Visibility.Visible;
                }
                else
                {
                    this.btnRucniUvozRacuna.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);

            }

            // In FINA mode the constructor imports synchronously before the first LoadData. The
            // grid is therefore filled only after all four service requests have returned or
            // failed. Their errors are swallowed inside GetUlazniFina and GetUlazniFinaB2G, so
            // construction continues either way.
            if (ERacunStatic.UseFINAService) 
            {
                // The lower bound of the import range comes from DSeRacun.GetMaxDateFromUlani, and
                // the upper bound is the current time. A null result is passed on unchanged as
                // datumOd.
                DateTime? maxDate = DataServiceERacun.DSeRacun.GetMaxDateFromUlani();
                // The B2B service is queried once per status, first RECEIVED and then
                // RECEIVING_CONFIRMED. Only the RECEIVING_CONFIRMED pass can send a status change
                // back for newly added invoices.
                GetUlazniFina(true, maxDate, DateTime.Now, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode.RECEIVED);
                GetUlazniFina(true, maxDate, DateTime.Now, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED);
                // The B2G service is queried for sent and then recieved. As in the B2B case, only
                // the recieved pass can push a status change for records it inserts.
                GetUlazniFinaB2G(true, maxDate, DateTime.Now, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.sent);
                GetUlazniFinaB2G(true, maxDate, DateTime.Now, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.recieved);
            }
   
            // LoadData runs after the imports so that rows inserted by them appear in the first
            // view of the grid.
            LoadData();
            this.mainDG.Focus();
            // Selecting index 0 also raises SelectionChanged, so the credit-note button is set for
            // the first row straight away. Any exception from the assignment is ignored.
            try { this.mainDG.CustDataGrid.SelectedIndex = 0; } catch { }
        }

       
        #region Events and Variables

        /// <summary>
        /// cv is the view the grid is bound to. OfflineRefreshData builds it over a List copy of
        /// oc, so later edits to oc only show after the next OfflineRefreshData call.
        /// </summary>
        ListCollectionView cv;
        /// <summary>
        /// oc holds the records from the last load. OfflineRefreshData clears and refills it on
        /// each refresh and snapshots it into cv; the grid never binds to it directly.
        /// </summary>
        private ObservableCollection<object> oc = new ObservableCollection<object>();
        private BackgroundWorker bw = new BackgroundWorker();

        public HelpManager.HelpEnums.DatabaseActions DbActions { get; set; }

        public string NameOfUserControl { get; set; }

        string sistemciMsg = @"

 ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        /// <summary>
        /// These namespaces are used for LINQ to XML lookups. GetXml combines xmlns with the
        /// envelope element names, and urn, cac and cbc with the invoice inside it. XName equality
        /// compares both the namespace and the local name, so each string must match the namespace
        /// URI in the incoming XML exactly, or Element returns null.
        /// </summary>
        XNamespace xmlns = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2";
        XNamespace xmlns2 = "http://ubl.moj-eracun.hr/v1.2/xsd";
        XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
        XNamespace schemaLocation = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2 OutgoingInvoicesData.xsd";
        XNamespace schemaLocation01 = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 HRInvoice.xsd";
        XNamespace schemaLocationReminder = "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2 UBL-Reminder-2.1.xsd";
        XNamespace xmlns3 = "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2";
        XNamespace ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
        XNamespace urn = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        XNamespace urnRem = "oasis:names:specification:ubl:schema:xsd:Reminder-2";
        XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        XNamespace sac = "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2";
        XNamespace sig = "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2";

        #region Privitci

        /// <summary>
        /// Disputes the selected incoming invoice through APICommunicator.UpdateStatus. The local
        /// record is marked as disputed only when the remote call reports success.
        /// </summary>
        private void WUlazni_ContentButtonClickOspori(object sender, EventArgs e)
        {
            try
            {

                // In FINA mode disputing is not offered. The user gets an auto-hiding notice and
                // nothing is sent.
                if (VizitUserData.ERacunStatic.UseFINAService) 
                {
                    NXMsgBox.ShowAutoHide("Trenutno nije dostupno.", "Nije dostupno", 2);
                    return;
                }
                // With no row selected, SelectedItem is null and the handler returns without any
                // message.
                eRacun_Ulazni erIzlazni0 = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                if (erIzlazni0 == null)
                {
                    return;
                }
                // Imamo odabran red na glavnom datagridu
                string razlogOsporavanja = "";
                RazlogOsporavanja rOsp = new RazlogOsporavanja();
                // RazlogOsporavanja is a Windows Forms dialog, which is why its result is compared
                // with System.Windows.Forms.DialogResult. Only OK continues, carrying the entered
                // reason; any other result exits before anything is sent or stored.
                if(rOsp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    razlogOsporavanja = rOsp.TextOsporavanja;
                }
                else
                {
                    // EXIT
                    return;
                }
                // Dohvatiti ulazni zapis
                eRacun_Ulazni tmpRacun = DataServiceERacun.DSeRacun.GetUlazniByID(erIzlazni0.Id);

                #region MojERacun
                // The status query is filled from StaticsAndConstants (software ID and company
                // OIB) and from the eRacun settings (username and password). ElectronicId is the
                // stored RacunId, i.e. the identifier the service gave the document, not the local
                // database Id.
                QueryChangeStatus qcs = new QueryChangeStatus();
                qcs.SoftwareId = StaticsAndConstants.SOFTWAREID;
                qcs.CompanyBu = "";
                qcs.CompanyId = StaticsAndConstants.Args.Oib;
                qcs.ElectronicId = tmpRacun.RacunId;
                qcs.Password = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.Password;
                qcs.Username = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
                qcs.RejectReason = razlogOsporavanja;

                // StatusId is sent as the literal "1", together with RejectReason holding the text
                // from the dialog.
                qcs.StatusId = "1";

                #endregion

                // The record is read again by Id so the update works on a fresh copy. If
                // UpdateStatus succeeds but this read returns null, the success message still
                // appears while nothing is changed locally.
                eRacun_Ulazni temp = DataServiceERacun.DSeRacun.GetUlazniByID(tmpRacun.Id);
                if (APICommunicator.UpdateStatus(qcs))
                {
                    // treba updatirati u lokalnoj bazi racun
                    if (temp != null) 
                    {
                        // These three fields are set only after a successful remote update.
                        // DgModules_LoadingRow turns a read row red when RacunOsporen is true, but
                        // the grid shows this only after a reload or refresh.
                        temp.RacunOsporen = true;
                        temp.RazlogOsporavanja = razlogOsporavanja;
                        temp.DatumVrijemeOsporenja = DateTime.Now;
                        DataServiceERacun.DSeRacun.UpdateUlazni(temp);
                    }
                   
                    NXMsgBox.ShowAutoHide("Račun je osporen", "Račun", 1);
                }
                else
                {
                    // A false return from UpdateStatus leaves the local record untouched and shows
                    // an error box. Exceptions, by contrast, only reach the console through the
                    // catch below.
                    NXMsgBox.ShowError("Račun nije uspješno osporen!", "Greška!");
                }

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }
        /// <summary>
        /// Saves the selected invoice's XML to a file the user picks, after a licence check.
        /// </summary>
        private void WUlazni_ContentButtonClickIzvoz(object sender, EventArgs e)
        {
            try
            {
                // If LicenceStatics.CheckLicence(57) returns false, the handler exits without
                // showing anything here.
                if (!LicenceStatics.CheckLicence(57)) return;

                // If no row is selected, reading erIzlazni0.Id throws, and the catch at the end
                // shows that exception's message.
                eRacun_Ulazni erIzlazni0 = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                // Dohvatiti ulazni zapis
                eRacun_Ulazni tmpRacun = DataServiceERacun.DSeRacun.GetUlazniByID(erIzlazni0.Id);
                if (tmpRacun != null)
                {

                    string oibBroj = string.Empty;
                    XDocument xDocument = new XDocument();
                    // Where the XML comes from must match how the import stored it. In file-system
                    // mode the import may have emptied the Xml column after saving the file, so
                    // the text is loaded through SaveAndFetchDocuments by record Id and storage
                    // location. Otherwise the Xml column is parsed.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem) 
                    {
                       xDocument = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunUlazniXML(tmpRacun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else 
                    {
                        xDocument = XDocument.Parse(tmpRacun.Xml);
                    }
                 
                      SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // The suggested file name is the trimmed document number plus .xml. Forward
                    // and back slashes become dashes so the name cannot be read as a folder path;
                    // for example "15/1/1" becomes "15-1-1.xml".
                    saveFileDialog.FileName = tmpRacun.BrojDokumenta.Trim()+".xml";
                    saveFileDialog.FileName = saveFileDialog.FileName.Replace("/", "-").Replace("\\", "-");
                    // SaveFileDialog.ShowDialog returns a nullable bool, so only an explicit true
                    // goes on to write the file. Cancel returns quietly.
                    if (saveFileDialog.ShowDialog() != true) return;
                    // The saved file is written from the parsed XDocument, not from the stored
                    // string, so whitespace and formatting can differ from what was received.
                    xDocument.Save(saveFileDialog.FileName);
                    //Alert
                    NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz");

                    if (oibBroj != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + oibBroj, "Greška!");
                    }


                }

            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void BwProvjeriZadnjihMjesecDana_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void BwProvjeriZadnjihMjesecDana_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// Opens the attachments dialog for the selected invoice and then marks the record as read.
        /// </summary>
        private void WUlazni_ContentButtonClickPrivitak(object sender, EventArgs e)
        {
            try
            {
                eRacun_Ulazni erIzlazni0 = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                // Dohvatiti ulazni zapis
                eRacun_Ulazni tmpRacun = DataServiceERacun.DSeRacun.GetUlazniByID(erIzlazni0.Id);
                if (tmpRacun != null)
                {
                    string oibBroj = string.Empty;                    

                    // The loading overlay stays up while the XML is parsed and the dialog is open.
                    // The catch below also hides it, so a failure does not leave it on screen.
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false);
                   
                    XDocument itemDoc = new XDocument();
                    // The XML source is chosen by the same rule as in the export handler: the
                    // saved file in file-system mode, otherwise the Xml column.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        itemDoc = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunUlazniXML(tmpRacun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        itemDoc = XDocument.Parse(tmpRacun.Xml);
                    }
                    // The attachments pulled out of the invoice XML are handed to a Privici
                    // dialog. ShowDialog blocks, so the read flag below is written only after the
                    // user closes it.
                    List<eRacunAPI.AttachmentIn> attachmentIns = eRacunAPI.eRacunCommunicator.GetListOfAttachments(itemDoc, true);
                    Privici privici = new Privici(false, attachmentIns);
                    privici.ShowDialog();

                    // update isread
                    if (!tmpRacun.IsRead)
                    {
                        tmpRacun.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateUlazni(tmpRacun);
                    }
                    NXLoad.Hide();

                    if (oibBroj != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + oibBroj, "Greška!");
                    }

                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

       

        /// <summary>
        /// Opens a viewable form of the selected invoice. In FINA mode it asks the services for a
        /// PDF; otherwise it opens the first attachment embedded in the stored XML. In both cases
        /// it marks the record as read and refreshes the grid and counters.
        /// </summary>
        private void WUlazni_ContentButtonClick(object sender, EventArgs e)
        {
            try
            {
                #region Otvaranje privitaka

                //Otvori PDF
                if (this.mainDG.CustDataGrid.SelectedItem == null)
                {
                    return;
                }

                // The grid's own item and a fresh copy read by Id are both set to IsRead further
                // down. The database gets the fresh copy, and the grid item changes so
                // Items.Refresh can show the new state without a full reload.
                eRacun_Ulazni jeloSelektirano = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                eRacun_Ulazni selektiraniIzlazni = DataServiceERacun.DSeRacun.GetUlazniByID(jeloSelektirano.Id);

                if (VizitUserData.ERacunStatic.UseFINAService) 
                {
                    NXLoad.Show("Otvaram pregled dokumenta..Pričekajte molim..", false, true, true);
                    // The sender data passed to the FINA clients is built from the company master
                    // record. IBAN and VAT are left empty and the country code is fixed to "HR".
                    // City and ZIP fall back to empty strings when Mjesto is null.
                    PodaciPosiljatelja posiljatelj = new PodaciPosiljatelja();
                    PoslovniSubjekt ps = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                    PoslovniSubjektRacun rac = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();
                    posiljatelj.Adresa = ps.Adresa;
                    posiljatelj.AdresaBroj = ps.AdresaBroj;
                    posiljatelj.Email = ps.Email;
                    posiljatelj.IBAN = "";
                    posiljatelj.Mjesto = ps.Mjesto != null ? ps.Mjesto.Naziv : "";
                    posiljatelj.Naziv = ps.Naziv;
                    posiljatelj.OdgovornaOsoba = ps.KontaktOsoba;
                    posiljatelj.OIB = ps.OIB;
                    posiljatelj.OznakaZemlje = "HR";
                    posiljatelj.PostanskiBroj = ps.Mjesto != null ? ps.Mjesto.ZIP : "";
                    posiljatelj.VAT = "";

                    posiljatelj.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;

                    string faktura = "";
                    string error = "";
                    // FinaB2B decides which client is tried first. True tries B2B and falls back
                    // to B2G when the result is empty; false or null tries B2G first and falls
                    // back to B2B. Each pair sits in a single try, so if the first call throws,
                    // the fallback is skipped and faktura stays empty.
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B != null) 
                    {
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.Value)
                        {
                            try
                            {
                                faktura = new B2BFinaInvoiceENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                if (faktura == "") {
                                    // Only the B2G client fills the error text through its ref
                                    // parameter. That text is what the user sees if no document
                                    // comes back.
                                    faktura = new FinaInvoiceB2GENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, ref error);
                                }
                            }
                            catch (Exception ex)
                            {
                                
                            }

                        }
                        else
                        {
                            try 
                            {
                                faktura = new FinaInvoiceB2GENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, ref error);
                                if (faktura == "")
                                {
                                    faktura = new B2BFinaInvoiceENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                }
                            }
                            catch (Exception ex)
                            {
                                
                            }
                        }      
                    }
                    else 
                    {
                        try
                        {
                            faktura = new FinaInvoiceB2GENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, ref error);
                            if (faktura == "")
                            {
                                faktura = new B2BFinaInvoiceENClient.GetIncomingInvoiceClient().GetIncoimingInvoicePdf(selektiraniIzlazni.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                            }
                        }
                        catch (Exception ex)
                        {
                            
                        }
                    }
                    

                    // A non-empty result is passed to Process.Start, so it has to be something the
                    // shell can open, such as a file path. An empty result shows either the B2G
                    // error text or a generic message.
                    if (faktura != "")
                    {   
                        NXLoad.Hide();
                        Process.Start(faktura);
                    }
                    else
                    {
                        NXLoad.Hide();
                        if (error != "")
                        {
                            NXMsgBox.ShowError(error, "Greška!");
                        }
                        else
                        {
                            NXMsgBox.ShowError("Dokument nije uspješno otvoren!", "Greška!");
                        }
                       
                    }

                    // update isread
                    if (!selektiraniIzlazni.IsRead)
                    {
                        selektiraniIzlazni.IsRead = true;
                        jeloSelektirano.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateUlazni(selektiraniIzlazni);
                    }
                }
                else 
                {
                    // Outside FINA mode, the document to open is the first attachment found in the
                    // stored XML. Any further attachments are ignored here.
                    if (selektiraniIzlazni != null)
                    {
                        string oibBroj = string.Empty;
                        NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false);
                        XDocument itemDoc = new XDocument();
                        if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem)
                        {
                            itemDoc = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunUlazniXML(selektiraniIzlazni.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                        }
                        else
                        {
                            itemDoc = XDocument.Parse(selektiraniIzlazni.Xml);
                        }
                        List<eRacunAPI.AttachmentIn> attachmentIns = eRacunAPI.eRacunCommunicator.GetListOfAttachments(itemDoc, true);
                        if (attachmentIns.Count > 0)
                        {
                            eRacunAPI.AttachmentIn file = attachmentIns[0];

                            if (file.FilePath != "")
                            {
                                string path = file.FilePath;
                                // A ".pdf.txt" name is turned back into ".pdf", and slashes become
                                // dashes. For example "a/racun.pdf.txt" becomes "a-racun.pdf".
                                // Because the extension is then .pdf, that path is opened
                                // directly, without decoding Base64Value.
                                if (path.Contains(".pdf.txt"))
                                {
                                    path = path.Replace(".pdf.txt", ".pdf");
                                }
                                path = path.Replace("/", "-");
                                if (string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase))
                                {
                                    Process.Start(path);
                                }
                                else if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), file.Base64Value, true))
                                {
                                    NXMsgBox.Show("Nije moguće otvoriti dokument!");
                                }
                            }
                            else
                            {
                                if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), file.Base64Value, true))
                                {
                                    NXMsgBox.Show("Nije moguće otvoriti dokument!");
                                }
                            }



                        }
                        // update isread
                        if (!selektiraniIzlazni.IsRead)
                        {
                            selektiraniIzlazni.IsRead = true;
                            jeloSelektirano.IsRead = true;
                            DataServiceERacun.DSeRacun.UpdateUlazni(selektiraniIzlazni);
                        }
                        NXLoad.Hide();
                        if (oibBroj != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + oibBroj, "Greška!");
                        }
                    }
                }
                #endregion


                // Items.Refresh makes the grid rebuild its rows, so DgModules_LoadingRow applies
                // the new IsRead state. RefreshBrojeve updates the main window's counters.
                // Failures in either step are ignored, since the document has already been opened.
                try
                {
                    mainDG.CustDataGrid.Items.Refresh();
                    RefreshBrojeve();

                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void WUlazni_ContentButtonClickDelete(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {

            }
        }

        #endregion

        /// <summary>
        /// Styles each row from its record: unread rows are bold whatever their dispute state; read
        /// rows whose RacunOsporen is true get a red foreground; read rows with RacunOsporen null
        /// or false get normal weight. If the row's DataContext is not an eRacun_Ulazni, the null
        /// access throws inside the try and the row keeps its default style.
        /// </summary>
        private void DgModules_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow tmpRow = e.Row;
                eRacun_Ulazni tmpUlazni = tmpRow.DataContext as eRacun_Ulazni;
                if (!tmpUlazni.IsRead)
                {
                    tmpRow.FontWeight = FontWeights.Bold;
                }
                else
                {
                    if (tmpUlazni.RacunOsporen.HasValue)
                    {
                        if (tmpUlazni.RacunOsporen.Value)
                        {
                            tmpRow.Foreground = System.Windows.Media.Brushes.Red;
                        }
                        else
                        {
                            tmpRow.FontWeight = FontWeights.Normal;
                        }
                    }
                    else
                    {
                        tmpRow.FontWeight = FontWeights.Normal;
                    }

                }

            }
            catch
            {

            }

        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// Shows btnPotvrdaOdobrenja only when the selected record's TipDokumenta equals
        /// "eodobrenje" ignoring case. GetXmlEUOdobrenje stores "eOdobrenje", so imported credit
        /// notes qualify, while "eOdobrenje odgovor" from GetXmlEUResponse does not. A null
        /// TipDokumenta throws in ToLower, and the catch hides the button.
        /// </summary>
        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e)
        {
            try 
            {
                eRacun_Ulazni erIzlazni = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                if (erIzlazni == null)
                {
                    this.btnPotvrdaOdobrenja.Visibility = Visibility.Collapsed;
                    return;
                }
                if (erIzlazni.TipDokumenta.ToLower() == "eodobrenje".ToLower())
                {
                    this.btnPotvrdaOdobrenja.Visibility = Visibility.Visible;
                }
                else 
                {
                    this.btnPotvrdaOdobrenja.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {

                this.btnPotvrdaOdobrenja.Visibility = Visibility.Collapsed;
                Console.WriteLine("Greška:" + ex.Message);
            }
           
        }

        private void FocusHandling()
        {

        }

        /// <summary>
        /// refresh button logic
        /// </summary>
        private void Osvjezi()
        {
            // A refresh here means only reloading from the local database. No remote service is
            // queried.
            LoadData();
        }

        /// <summary>
        /// Asks the main window to recount its totals. If Application.Current.MainWindow is not a
        /// Main, the as-cast gives null, the call throws, and the message goes to the console.
        /// </summary>
        private void RefreshBrojeve() 
        {
            try
            {
                (System.Windows.Application.Current.MainWindow as Main).RefreshBrojeve();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region Download document per TYPE, new approach
        /// <summary>
        /// Fetches the inbox list from the service behind APICommunicator for a date range, sorts
        /// each document into invoice, credit note or response by its type ID, and passes each
        /// document not yet stored to the matching GetXmlEU method.
        /// </summary>
        private void GetUlazniAPI(bool period = false)
        {

            try
            {
                // settings
                eRacunArgs args = StaticsAndConstants.Args;

                // query object
                Query query = new Query();
                query.CompanyId = args.Oib;
                query.Password = args.ERacunPass;
                query.Username = args.ERacunIdNumber;
                query.SoftwareId = StaticsAndConstants.SOFTWAREID;
                // get list of obj
                List<ResponseMojERacun> lista;
                // With period set, the range comes straight from the two date pickers, and either
                // end may be null.
                if (period)
                {
                    // datum od and datum do selektirani iz datepicker
                    query.From = txtOdDatumaPeriod.SelectedDate;
                    query.To = txtDoDatumaPeriod.SelectedDate;

                }
                else
                {

                    // Without period, the range starts from the newest active DatumDokumenta and
                    // ends at the start of tomorrow.
                    DateTime? tmpValue = null;
                    //  get maximum invoice creation date minus 5 days
                    DateTime? datumDo = DateTime.Today.AddDays(1);
                    try
                    {
                        // A short-lived data context is used only to find the newest document
                        // date; it is disposed before the service call.
                        using (EvvarenDataContext ctx = new EvvarenDataContext(true))
                        {
                            // find last max value 
                            tmpValue = ctx.eRacun_Ulazni.Where(x => x.Aktivan).Max(x => x.DatumDokumenta);
                            //  overwrite the value
                            if (tmpValue > DateTime.Today)
                            {
                                // A maximum date later than today is pulled back so the start
                                // lands exactly five days before today. For example, with today
                                // being day 10 and a maximum of day 13 at 12:00, the difference is
                                // 3.5 days and the shift is -(3.5 + 5) = -8.5 days, giving day 5
                                // at 00:00.
                                tmpValue = tmpValue.Value.AddDays(((tmpValue.Value - DateTime.Today).TotalDays + 5) * -1);
                            }
                            else
                            {
                                // A maximum on or before today just moves back five days. If Max
                                // produced null (no active rows), reading .Value throws here, the
                                // catch below leaves tmpValue null, and the next check applies.
                                tmpValue = tmpValue.Value.AddDays(-5);
                            }

                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }
                    // With no usable maximum date, the search starts ten days before today.
                    if (!tmpValue.HasValue)
                    {
                        // Given value from context is null
                        tmpValue = DateTime.Today.AddDays(-10);
                    }
                    query.From = tmpValue;
                    query.To = datumDo;

                }


                // call server
                lista = APICommunicator.GetInboxByPeriod(query);

                // for each obj get type
                Query queryTypes = new Query();
                // A second query object with the same credentials is used only for
                // GetDocumentTypes.
                queryTypes.CompanyId = args.Oib;
                queryTypes.Password = args.ERacunPass;
                queryTypes.Username = args.ERacunIdNumber;
                queryTypes.SoftwareId = StaticsAndConstants.SOFTWAREID;
                // init lists
                List<int> eRacunDocumentTypes = new List<int>();
                // The three lists collect type IDs by category. A document whose DocumentTypeId is
                // in none of them is fetched but not stored.
                List<int> eOdobrenjeDocumentTypes = new List<int>();
                List<int> eOdobrenjeResponseDocumentTypes = new List<int>();


                // get document types
                List<MerDcumentType> allDocumetTypes = APICommunicator.GetDocumentTypes(queryTypes);
                // If the service returns no document types, the method returns before any document
                // is downloaded or stored.
                if (allDocumetTypes != null && allDocumetTypes.Count > 0)
                {
                    // load sorted lists
                    foreach (var itemType in allDocumetTypes)
                    {
                        // Type names are compared trimmed and lower-cased, so "eInvoice",
                        // "eCreditNote" and "eResponse" map to the three lists in any casing.
                        // Other names are ignored.
                        string tmpDocName = itemType.name.ToLower().Trim();
                        // categorization
                        if (tmpDocName == "einvoice")
                        {
                            eRacunDocumentTypes.Add(itemType.id);
                        }
                        else if (tmpDocName == "ecreditnote")
                        {
                            eOdobrenjeDocumentTypes.Add(itemType.id);
                        }
                        else if (tmpDocName == "eresponse")
                        {
                            eOdobrenjeResponseDocumentTypes.Add(itemType.id);
                        }
                    }

                }
                else
                {
                    return;
                }
                // This context is used only for the existence check inside the loop. The inserts
                // happen through DSeRacun in the called methods.
                using (EvvarenDataContext ctx = new EvvarenDataContext(true))
                {

                    // foreach obj we call to get XML
                    foreach (ResponseMojERacun itemObj in lista)
                    {
                        try
                        {
                            // A document is skipped when an active record has the same RacunId as
                            // its ElectronicId, or the same partner OIB and document number. Only
                            // documents that pass this check have their XML downloaded.
                            if (ctx.eRacun_Ulazni.Where(x => x.Aktivan && (x.RacunId == itemObj.ElectronicId || ((x.OIBPartnera == itemObj.SenderBusinessNumber) && (x.BrojDokumenta == itemObj.DocumentNr)))).FirstOrDefault() == null)
                            {
                                string itemXML = APICommunicator.GetInvoiceByElectronicId(new QueryReceive() { CompanyId = args.Oib, Password = args.ERacunPass, Username = args.ERacunIdNumber, SoftwareId = StaticsAndConstants.SOFTWAREID, ElectronicId = itemObj.ElectronicId });
                                if (eRacunDocumentTypes.Contains(itemObj.DocumentTypeId))
                                {
                                    if (itemObj.DocumentTypeName.ToLower() == "edebitnote" || itemObj.DocumentTypeName.ToLower() == "debitnote")
                                    {
                                        Console.WriteLine();
                                    }
                                    // Invoices go to GetXmlEU, credit notes to GetXmlEUOdobrenje
                                    // and responses to GetXmlEUResponse. Each of these checks for
                                    // duplicates again and inserts on its own.
                                    GetXmlEU(itemXML, itemObj.ElectronicId);
                                }
                                else if (eOdobrenjeDocumentTypes.Contains(itemObj.DocumentTypeId))
                                {
                                    GetXmlEUOdobrenje(itemXML, itemObj.ElectronicId);
                                }
                                else if (eOdobrenjeResponseDocumentTypes.Contains(itemObj.DocumentTypeId))
                                {
                                    GetXmlEUResponse(itemXML, itemObj.ElectronicId);
                                }

                            }


                        }
                        catch (Exception ex)
                        {

                            // A failure on one document is logged and the loop moves on to the
                            // next, so one bad document does not stop the rest.
                            Console.WriteLine("Greška:" + ex.Message);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Reads an envelope document that can hold several OutgoingInvoice elements and builds one
        /// record from each. All new records are collected first and inserted after the loop.
        /// </summary>
        private void GetXml(string xmlString, string electrId)
        {
            List<eRacun_Ulazni> eRacunIzlazniList = new List<eRacun_Ulazni>();
            try
            {
                XDocument xDoc = XDocument.Parse(xmlString);
                // Svaki dokument se nalazi unutar Dokument elementa pa prolazimo kroz svaki konkretno
                foreach (var item in xDoc.Root.Descendants(xmlns + "OutgoingInvoice"))
                {
                    Console.WriteLine();
                    // Envelope level
                    // Invoice level
                    var invoice = item.Element(xmlns + "InvoiceEnvelope").Element(urn + "Invoice");

                    // dt defaults to now and is replaced only when both IssueDate and IssueTime
                    // exist and one of the two exact formats matches.
                    DateTime dt = DateTime.Now;
                    string strDatum = string.Empty;
                    string strVrijeme = string.Empty;
                    var datum = invoice.Element(cbc + "IssueDate");
                    var vrijeme = invoice.Element(cbc + "IssueTime");
                    if (datum != null)
                    {
                        strDatum = datum.Value;
                    }
                    if (vrijeme != null)
                    {
                        strVrijeme = vrijeme.Value;
                    }

                    if (datum != null && vrijeme != null)
                    {
                        try
                        {
                            // The first pattern needs a two-digit hour. A time such as 9:05:00
                            // fails it and is parsed by the single-digit "H" pattern in the nested
                            // try. Times with fractions or an offset fail both patterns and keep
                            // the default dt.
                            dt = DateTime.ParseExact(strDatum + " " + strVrijeme, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex01)
                        {

                            try
                            {
                                dt = DateTime.ParseExact(strDatum + " " + strVrijeme, "yyyy-MM-dd H:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch (Exception ex011)
                            {
                                Console.WriteLine("Greška:" + ex011.Message);
                            }
                            Console.WriteLine("Greška:" + ex01.Message);
                        }
                    }

                    // InvoiceEnvelope -> Invoice -> AccountingSupplierParty -> Party
                    var supplier = invoice.Element(cac + "AccountingSupplierParty").Element(cac + "Party");

                    string xmlnodeName = string.Empty;
                    string sendersBusinessNumber = string.Empty;
                    XElement xmlElementForName = invoice.Element(cbc + "ID");
                    if (invoice != null)
                    {
                        xmlnodeName = xmlElementForName.Value;
                    }
                    // ElectronicId
                    xmlElementForName = item.Element(xmlns + "ElectronicID");
                    // Despite its name, sendersBusinessNumber ends up in RacunId. It holds the
                    // envelope's ElectronicID, or the electrId argument when that element is
                    // missing or empty.
                    if (xmlElementForName != null)
                    {
                        sendersBusinessNumber = xmlElementForName.Value;
                    }
                    if (sendersBusinessNumber == null || sendersBusinessNumber == "")
                    {
                        sendersBusinessNumber = electrId;
                    }

                    // The amount stays the string "0" when LegalMonetaryTotal or
                    // TaxInclusiveAmount is missing. It is converted by the ToDecimal01 extension
                    // when the record is built.
                    string prices = "0";
                    if (invoice.Element(cac + "LegalMonetaryTotal") != null && invoice.Element(cac + "LegalMonetaryTotal").Element(cbc + "TaxInclusiveAmount") != null)
                    {
                        prices = invoice.Element(cac + "LegalMonetaryTotal").Element(cbc + "TaxInclusiveAmount").Value;
                    }

                    // The partner name comes from PartyName/Name first. Only when that is empty is
                    // PartyLegalEntity/RegistrationName tried; if that element is missing the
                    // exception is logged and the name stays empty.
                    string nazivPartnera = string.Empty;
                    if (supplier.Element(cac + "PartyName") != null && supplier.Element(cac + "PartyName").Element(cbc + "Name") != null)
                    {
                        nazivPartnera = supplier.Element(cac + "PartyName").Element(cbc + "Name").Value;

                    }
                    try
                    {
                        if (nazivPartnera == "")
                        {
                            nazivPartnera = supplier.Element(cac + "PartyLegalEntity").Element(cbc + "RegistrationName").Value;
                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }


                    // The sender's tax number is read from PartyLegalEntity/CompanyID and stays
                    // empty when either element is missing.
                    string oibPosiljatelja = string.Empty;
                    if (supplier.Element(cac + "PartyLegalEntity") != null && supplier.Element(cac + "PartyLegalEntity").Element(cbc + "CompanyID") != null)
                    {
                        oibPosiljatelja = supplier.Element(cac + "PartyLegalEntity").Element(cbc + "CompanyID").Value;

                    }

                    bool attachmentsCount = false;
                    int iterator = 0;

                    // Every cac:Attachment under this OutgoingInvoice is counted, but the flag is
                    // set only when there are more than one. For example, 1 attachment gives false
                    // and 2 give true, whereas the other import methods flag a single attachment.
                    try
                    {
                        foreach (var itemAttach in item.Descendants(cac + "Attachment"))
                        {
                            Console.WriteLine(itemAttach.Name.ToString());
                            iterator++;

                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine(ex.Message);
                    }

                    // Every occurrence of "HR" is removed after upper-casing, not just a leading
                    // one. For example "hr12345678901" becomes "12345678901".
                    oibPosiljatelja = oibPosiljatelja.ToUpper().Replace("HR", "");

                    if (iterator > 1)
                    {
                        attachmentsCount = true;
                    }
                    string oznakaValute = "";
                    try
                    {
                        oznakaValute = invoice.Element(cbc + "DocumentCurrencyCode").Value;
                    }
                    catch (Exception ex)
                    {
                        // When DocumentCurrencyCode is missing, the currency is chosen from the
                        // current year, not the invoice date: "EUR" after 2022, otherwise "HRK".
                        if (DateTime.Today.Year > 2022)
                        {
                            oznakaValute = "EUR";

                        }
                        else 
                        {
                            oznakaValute = "HRK";
                        }
                    }

                    // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                    eRacun_Ulazni eer = new eRacun_Ulazni()
                    {
                        BrojDokumenta = xmlnodeName,
                        DatumDokumenta = dt,
                        DatumPrimanja = DateTime.Now,
                        IsRead = false,
                        Iznos = prices.ToDecimal01(),
                        NazivPartnera = nazivPartnera,
                        OIBPartnera = oibPosiljatelja,
                        RacunId = sendersBusinessNumber,
                        Aktivan = true,
                        Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                        SifraPartnera = "",
                        Partner_ID = null,
                        ContainsAttachmets = attachmentsCount,
                        OznakaValute = oznakaValute,
                        Xml = item.ToString()
                    };
                    // The duplicate check looks up RacunId first when it is non-empty, then
                    // document number, partner OIB and document date. A record is queued for
                    // insert only when both lookups return null.
                    eRacun_Ulazni tmpUlazni = null;
                    if (eer.RacunId != "")
                    {
                        tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                        if (tmpUlazni == null)
                        {
                            // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                            tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                        }
                    }
                    else
                    {
                        tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                    }

                    if (tmpUlazni == null)
                    {
                        eRacunIzlazniList.Add(eer);
                    }
                }
                // Inserts run only after all envelope entries have been parsed. In file-system
                // mode the XML file is saved by item.Id after a successful AddUlazni, so the save
                // depends on the insert having given the record its Id; here the Xml column is not
                // cleared afterwards.
                foreach (var item in eRacunIzlazniList)
                {
                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        if (DataServiceERacun.DSeRacun.AddUlazni(item))
                        {
                            // Uspješno dodano, spremiti XML na file system
                            DSeRacunXMLs.SpremiUlazniRacunXML(item.Id);
                        }
                    }
                    else
                    {
                        DataServiceERacun.DSeRacun.AddUlazni(item);
                    }

                }

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }
        /// <summary>
        /// Builds and stores one record from a UBL invoice, deserialized into
        /// CreditUBL.InvoiceType. Any exception that escapes the inner tries aborts this document
        /// only, through the outer catch.
        /// </summary>
        private void GetXmlEU(string xml, string electrId)
        {
            try
            {
                XDocument xd = new XDocument();

                xd = XDocument.Parse(xml);


                // XmlSerializer maps the XML onto the generated InvoiceType. A root element or
                // namespace that does not match that type makes Deserialize throw, and nothing is
                // stored.
                XmlSerializer serializerInvoice = new XmlSerializer(typeof(CreditUBL.InvoiceType));
                StringReader stringReader = new StringReader(xml);
                CreditUBL.InvoiceType objectInvoice = (CreditUBL.InvoiceType)serializerInvoice.Deserialize(stringReader);
                stringReader.Close();

                string supplier2 = "";

                // Invoice -> AccountingSupplierParty -> Party
                try
                {
                    // PartyName is an array and only its first entry is used. An empty array
                    // throws, which is logged, and the name then falls back to the first
                    // PartyLegalEntity's RegistrationName.
                    if (objectInvoice.AccountingSupplierParty.Party.PartyName != null)
                    {
                        supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyName[0].Name.Value;
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                }

                if (supplier2 == "")
                {
                    try
                    {
                        supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].RegistrationName.Value;
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }

                bool attachmentsExist = false;
                // The attachment flag is true when GetListOfAttachments finds at least one. It is
                // also set to true when reading the list throws, so unreadable attachment data
                // marks the record as having attachments.
                try
                {
                    int count = eRacunAPI.eRacunCommunicator.GetListOfAttachments(XDocument.Parse(xml), true).Count;
                    Console.WriteLine();
                    if (count > 0)
                    {
                        attachmentsExist = true;
                    }
                }
                catch (Exception ex)
                {
                    attachmentsExist = true;
                    Console.WriteLine("Greška:" + ex.Message);

                }


                string oibPosiljatelja = "";

                // The tax number is taken from the first of three sources that gives 11 characters
                // or fewer after "9934:" is removed: EndpointID, PartyIdentification[0].ID, then
                // PartyLegalEntity[0].CompanyID. For example "9934:12345678901" gives
                // "12345678901". "HR12345678901" has 13 characters, so the next source is tried;
                // if that next source throws, the 13-character value is kept.
                try
                {
                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.EndpointID.Value.Replace("9934:", "");
                    if (oibPosiljatelja.Length > 11)
                    {
                        try
                        {
                            oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");
                            if (oibPosiljatelja.Length > 11)
                            {
                                oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);

                        }
                    }
                }
                catch (Exception)
                {
                    // If EndpointID itself cannot be read, PartyIdentification is tried and then
                    // CompanyID. If that last read also throws, the exception escapes to the outer
                    // catch and the whole document is skipped.
                    try
                    {
                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");

                    }
                    catch (Exception ex)
                    {
                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                        Console.WriteLine("Greška:" + ex.Message);

                    }
                }

                string oznakaValute = "";
                try
                {
                    oznakaValute = objectInvoice.DocumentCurrencyCode.Value;
                }
                catch (Exception ex)
                {
                    // Unlike GetXml, a missing currency code is filled from the invoice's own
                    // IssueDate year: "EUR" after 2022, otherwise "HRK".
                    if (objectInvoice.IssueDate.Value.Year > 2022)
                    {
                        oznakaValute = "EUR";

                    }
                    else
                    {
                        oznakaValute = "HRK";
                    }
                }

                // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                eRacun_Ulazni eer = new eRacun_Ulazni()
                {
                    BrojDokumenta = objectInvoice.ID.Value,
                    DatumDokumenta = objectInvoice.IssueDate.Value,
                    DatumPDV = objectInvoice.TaxPointDate == null ? objectInvoice.IssueDate.Value : objectInvoice.TaxPointDate.Value,
                    //  kreiranje racuna ide sa danasnjim datumom
                    DatumPrimanja = DateTime.Now,
                    IsRead = false,
                    Iznos = Convert.ToDecimal(objectInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value),
                    NazivPartnera = supplier2,
                    OIBPartnera = oibPosiljatelja,
                    RacunId = electrId,
                    Aktivan = true,
                    Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                    SifraPartnera = "",
                    Partner_ID = null,
                    OznakaValute = oznakaValute,
                    ContainsAttachmets = attachmentsExist,
                    Xml = xml
                };
                //Provjeriti da li račun sa danim opisom ili brojem već postoji u bazi


                eRacun_Ulazni tmpUlazni = null;
                // The record built above takes DatumPDV from TaxPointDate when present, otherwise
                // from IssueDate, and RacunId from the electrId argument. The duplicate check then
                // looks up RacunId first and falls back to document number, partner OIB and issue
                // date.
                if (eer.RacunId != "")
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                    if (tmpUlazni == null)
                    {
                        // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                        tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                    }
                }
                else
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                }

                if (tmpUlazni == null)
                {
                    //dodati u bazu
                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        // In file-system mode the XML file is written by the new record's Id after
                        // the insert. Only when that write succeeds is the Xml column emptied and
                        // the row updated, so from then on the XML exists only as a file. The
                        // export, attachment and preview handlers read it from there in this mode.
                        if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                        {
                            // Uspješno dodano!
                            // Ako je uspješno spremljen na file system, resetirati XML polje računa
                            if (DSeRacunXMLs.SpremiUlazniRacunXML(eer.Id))
                            {
                                eer.Xml = "";
                                DataServiceERacun.DSeRacun.UpdateUlazni(eer);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the full XML stays in the Xml column, which is where the row
                        // handlers read it when file-system mode is off.
                        DataServiceERacun.DSeRacun.AddUlazni(eer);
                    }

                }

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }
        /// <summary>
        /// Same steps as GetXmlEU, but for credit notes deserialized into CreditUBL.CreditNoteType.
        /// It sets TipDokumenta to "eOdobrenje", which is the value that shows btnPotvrdaOdobrenja,
        /// and it does not set DatumPDV.
        /// </summary>
        private void GetXmlEUOdobrenje(string xml, string electrId)
        {
            try
            {
                XDocument xd = new XDocument();

                xd = XDocument.Parse(xml);


                // A document that is not a CreditNote makes Deserialize throw, and the outer catch
                // skips it.
                XmlSerializer serializerInvoice = new XmlSerializer(typeof(CreditUBL.CreditNoteType));
                StringReader stringReader = new StringReader(xml);
                CreditUBL.CreditNoteType objectInvoice = (CreditUBL.CreditNoteType)serializerInvoice.Deserialize(stringReader);
                stringReader.Close();

                string supplier2 = "";

                // CreditNote -> AccountingSupplierParty -> Party
                try
                {
                    if (objectInvoice.AccountingSupplierParty.Party.PartyName != null)
                    {
                        supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyName[0].Name.Value;
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                }

                if (supplier2 == "")
                {
                    try
                    {
                        supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].RegistrationName.Value;
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }

                bool attachmentsExist = false;
                try
                {
                    int count = eRacunAPI.eRacunCommunicator.GetListOfAttachments(XDocument.Parse(xml), true).Count;
                    Console.WriteLine();
                    if (count > 0)
                    {
                        attachmentsExist = true;
                    }
                }
                catch (Exception ex)
                {
                    attachmentsExist = true;
                    Console.WriteLine("Greška:" + ex.Message);

                }


                string oibPosiljatelja = "";

                try
                {
                    // The tax number uses the same three-source cascade as in GetXmlEU:
                    // EndpointID, then PartyIdentification, then PartyLegalEntity CompanyID, each
                    // with "9934:" removed and accepted at 11 characters or fewer.
                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.EndpointID.Value.Replace("9934:", "");
                    if (oibPosiljatelja.Length > 11)
                    {
                        try
                        {
                            oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");
                            if (oibPosiljatelja.Length > 11)
                            {
                                oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);

                        }
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");

                    }
                    catch (Exception ex)
                    {
                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                        Console.WriteLine("Greška:" + ex.Message);

                    }
                }

                string oznakaValute = "";
                try
                {
                    oznakaValute = objectInvoice.DocumentCurrencyCode.Value;
                }
                catch (Exception ex)
                {
                    if (objectInvoice.IssueDate.Value.Year > 2022)
                    {
                        oznakaValute = "EUR";

                    }
                    else
                    {
                        oznakaValute = "HRK";
                    }
                }

                // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                eRacun_Ulazni eer = new eRacun_Ulazni()
                {
                    BrojDokumenta = objectInvoice.ID.Value,
                    DatumDokumenta = objectInvoice.IssueDate.Value,
                    //  kreiranje racuna ide sa danasnjim datumom
                    DatumPrimanja = DateTime.Now,
                    IsRead = false,
                    Iznos = Convert.ToDecimal(objectInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value),
                    NazivPartnera = supplier2,
                    OIBPartnera = oibPosiljatelja,
                    RacunId = electrId,
                    Aktivan = true,
                    Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                    SifraPartnera = "",
                    Partner_ID = null,
                    ContainsAttachmets = attachmentsExist,
                    TipDokumenta = "eOdobrenje",
                    OznakaValute = oznakaValute,
                    Xml = xml
                };
                //Provjeriti da li račun sa danim opisom ili brojem već postoji u bazi

                eRacun_Ulazni tmpUlazni = null;
                // The duplicate check is the same as for invoices: RacunId first, then document
                // number, partner OIB and issue date.
                if (eer.RacunId != "")
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                    if (tmpUlazni == null)
                    {
                        // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                        tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                    }
                }
                else
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                }

                if (tmpUlazni == null)
                {
                    //dodati u bazu
                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        // The insert and optional move of the XML to the file system follow the
                        // same order as in GetXmlEU: add, save the file by Id, then clear Xml only
                        // if the save succeeded.
                        if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                        {
                            // Uspješno dodano!
                            if (DSeRacunXMLs.SpremiUlazniRacunXML(eer.Id))
                            {
                                eer.Xml = "";
                                DataServiceERacun.DSeRacun.UpdateUlazni(eer);
                            }
                        }
                    }
                    else
                    {
                        DataServiceERacun.DSeRacun.AddUlazni(eer);
                    }

                }

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Stores a response document as a record with amount 0 and TipDokumenta "eOdobrenje
        /// odgovor". Document number and date come from ApplicationResponse, and the sender comes
        /// from AttachedDocument.SenderParty.
        /// </summary>
        private void GetXmlEUResponse(string xml, string electrId)
        {
            try
            {
                XDocument xd = new XDocument();

                xd = XDocument.Parse(xml);


                // The XML is deserialized into MojERacunTest.OutgoingDocumentsData. The values
                // used below sit under its ResponseDocument's ResponseEnvelope and
                // AttachedDocumentEnvelope.
                XmlSerializer serializerOutgoingDocumentData = new XmlSerializer(typeof(MojERacunTest.OutgoingDocumentsData));
                StringReader stringReader = new StringReader(xml);
                MojERacunTest.OutgoingDocumentsData objectOutgoingData = (MojERacunTest.OutgoingDocumentsData)serializerOutgoingDocumentData.Deserialize(stringReader);
                stringReader.Close();

                string descripition = new StringBuilder().ToString();
                try
                {
                    foreach (var itemString in objectOutgoingData.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReason)
                    {
                        descripition += itemString + Environment.NewLine;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }
              

                // AttachedDocument -> SenderParty

                string supplier2 = "";
                try
                {
                    // The sender name is taken from PartyName.Name when PartyName exists,
                    // otherwise from PartyLegalEntity.RegistrationName. A missing element along
                    // either path is logged and leaves the name empty.
                    if (objectOutgoingData.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyName != null)
                    {
                        supplier2 = objectOutgoingData.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyName.Name;
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                }

                if (supplier2 == "")
                {
                    try
                    {
                        supplier2 = objectOutgoingData.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity.RegistrationName;
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }

                bool attachmentsExist = false;
                try
                {
                    int count = eRacunAPI.eRacunCommunicator.GetListOfAttachments(XDocument.Parse(xml), true).Count;
                    Console.WriteLine();
                    if (count > 0)
                    {
                        attachmentsExist = true;
                    }
                }
                catch (Exception ex)
                {
                    attachmentsExist = true;
                    Console.WriteLine("Greška:" + ex.Message);

                }


                string oibPosiljatelja = "";

                try
                {
                    // The partner OIB is the string form of
                    // SenderParty.PartyLegalEntity.CompanyID. If any part of that path is missing,
                    // the fixed literal in the catch is stored instead.
                    oibPosiljatelja = objectOutgoingData.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity.CompanyID.ToString();
                }
                catch (Exception ex)
                {
                    oibPosiljatelja = "10000000000";
                    Console.WriteLine("Greška:" + ex.Message);

                }
                string oznakaValute = "";
                try
                {
                    // Currency is derived only from the AttachedDocument IssueDate year, "EUR"
                    // after 2022 and otherwise "HRK". If that path throws, OznakaValute stays
                    // empty.
                    oznakaValute = objectOutgoingData.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.IssueDate.Year > 2022 ? "EUR" : "HRK";
                }
                catch (Exception ex)
                {
                   
                }

                // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                eRacun_Ulazni eer = new eRacun_Ulazni()
                {
                    BrojDokumenta = objectOutgoingData.ResponseDocument.ResponseEnvelope.ApplicationResponse.ID,
                    DatumDokumenta = objectOutgoingData.ResponseDocument.ResponseEnvelope.ApplicationResponse.IssueDate,
                    //  kreiranje racuna ide sa danasnjim datumom
                    DatumPrimanja = DateTime.Now,
                    IsRead = false,
                    Iznos = 0,
                    NazivPartnera = supplier2,
                    OIBPartnera = oibPosiljatelja,
                    RacunId = electrId,
                    Aktivan = true,
                    Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                    SifraPartnera = "",
                    Partner_ID = null,
                    ContainsAttachmets = attachmentsExist,
                    OznakaValute = oznakaValute,
                    TipDokumenta = "eOdobrenje odgovor",
                    Xml = xml
                };
                //Provjeriti da li račun sa danim opisom ili brojem već postoji u bazi

                eRacun_Ulazni tmpUlazni = null;
                // Duplicate detection and insertion follow GetXmlEU. Because the fallback lookup
                // uses the response's own ID and date, a response never matches the credit note it
                // refers to.
                if (eer.RacunId != "")
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                    if (tmpUlazni == null)
                    {
                        // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                        tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                    }
                }
                else
                {
                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                }

                if (tmpUlazni == null)
                {
                    //dodati u bazu
                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                        {
                            // Uspješno dodano!
                            if (DSeRacunXMLs.SpremiUlazniRacunXML(eer.Id))
                            {
                                eer.Xml = "";
                                DataServiceERacun.DSeRacun.UpdateUlazni(eer);
                            }
                        }
                    }
                    else
                    {
                        DataServiceERacun.DSeRacun.AddUlazni(eer);
                    }

                }

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
            }
        }


        /// <summary>
        /// Pulls the inbox through eRacunCommunicator.GetInbox, either with no dates or, in period
        /// mode, in consecutive ten-day windows between the two pickers. Any exception is
        /// swallowed.
        /// </summary>
        private void GetUlazni(bool period = false)
        {
            try 
            {
              string result = "";
                if (period)
                {
                    // datum od and datum do selektirani iz datepicker
                    int days = 10;
                    // In period mode both pickers must have a value, since datumOD.Value is read
                    // at once. A null start throws into the empty catch.
                    DateTime? datumOD = (DateTime?)txtOdDatumaPeriod.SelectedDate;
                    DateTime? datumDO = (DateTime?)txtDoDatumaPeriod.SelectedDate;
                    DateTime? tmpDatum = (DateTime?)datumOD;
                    // The first window ends ten days after the start. Each later window starts
                    // where the previous one ended, so boundary days are requested twice.
                    DateTime? datumOdDO = (DateTime?)(datumOD.Value.AddDays(days));
                    bool iterate = true;
                    do
                    {   //  tmpDatum is the start of the current chunk, datumOdDO its end

                        if (iterate)
                        {
                            eRacunAPI.eRacunCommunicator.GetInbox(false, "test", tmpDatum, datumOdDO, ref result, VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime);
                            iterate = false;
                        }
                        else
                        {
                            // previous end becomes the new start
                            tmpDatum = (DateTime?)datumOdDO;
                            // A window that would pass datumDO is cut to end exactly at datumDO.
                            // For example, with the range from day 1 to day 25 the calls cover
                            // 1–11, 11–21 and 21–25.
                            if (datumOdDO.Value.AddDays(days) > datumDO)
                            {
                                // value returned should be less than given restraint(datum do)
                                datumOdDO = datumDO;

                            }
                            else
                            {
                                datumOdDO = (DateTime?)(datumOdDO.Value.AddDays(days));
                            }
                            eRacunAPI.eRacunCommunicator.GetInbox(false, "test", tmpDatum, datumOdDO, ref result, VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime);
                        }
                        // The loop ends only when the window end equals datumDO exactly, which
                        // happens after the cut above.
                        if (datumOdDO == datumDO)
                        {
                            break;
                        }
                    } while (true);
                }
                else 
                {
                    // call service
                    eRacunAPI.eRacunCommunicator.GetInbox(true, "test", null, null, ref result, VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime);
                }

            }
            catch
            { 
            }

        }
      

        private void GetRucniFina()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }


        }

        /// <summary>
        /// Imports B2B invoices that have one status through the FINA B2B client. It lists the
        /// invoices, downloads each one by InvoiceID, deserializes it as EN16931 UBL, builds a
        /// record and inserts it if no duplicate exists. During the RECEIVING_CONFIRMED pass, each
        /// invoice it inserts may get a status change sent back.
        /// </summary>
        private void GetUlazniFina(bool period = false, DateTime? datumOd = null, DateTime? datumDo = null, InvoiceStatusTypeStatusCode StatusCode = InvoiceStatusTypeStatusCode.RECEIVED)
        {
            try
            {

                // The sender data is built the same way as in the preview handler: company master
                // data, empty IBAN and VAT, country code "HR". It is sent along with every FINA
                // call in this method.
                PodaciPosiljatelja posiljatelj = new PodaciPosiljatelja();




                PoslovniSubjekt ps = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                PoslovniSubjektRacun rac = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();
                posiljatelj.Adresa = ps.Adresa;
                posiljatelj.AdresaBroj = ps.AdresaBroj;
                posiljatelj.Email = ps.Email;
                posiljatelj.IBAN = "";
                posiljatelj.Mjesto = ps.Mjesto != null ? ps.Mjesto.Naziv : "";
                posiljatelj.Naziv = ps.Naziv;
                posiljatelj.OdgovornaOsoba = ps.KontaktOsoba;
                posiljatelj.OIB = ps.OIB;
                posiljatelj.OznakaZemlje = "HR";
                posiljatelj.PostanskiBroj = ps.Mjesto != null ? ps.Mjesto.ZIP : "";
                posiljatelj.VAT = "";
                posiljatelj.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;


                #region uvoz slozenih finaInvoice

                GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList radniNalozi = null;
                // The list request passes the period flag, the date range, the status code and the
                // certificate settings. A null result means there is nothing to import.
                radniNalozi = EracunCommunicator.MainCommunicator.ReceiveFINAB2BInvoices(posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, period, datumOd, datumDo, StatusCode, false);

                #endregion

                if (radniNalozi != null)
                {
                    foreach (GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceListB2BIncomingInvoice item in radniNalozi.B2BIncomingInvoice)
                    {
                        // The invoice is downloaded before the per-item try. A failed download
                        // therefore escapes to the outer catch and ends the loop for all remaining
                        // invoices. It is also downloaded before the duplicate check, so invoices
                        // already stored are fetched again.
                        string racun = new B2BFinaInvoiceENClient.GetIncomingInvoiceClient().GetIncoimingInvoice(item.InvoiceID, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                        try
                        {

                            XDocument xd = new XDocument();

                            xd = XDocument.Parse(racun);

                           
                            // XmlSerializer maps the invoice onto EN16931.UBL.InvoiceType. A
                            // document that does not deserialize is logged by the per-item catch,
                            // and the loop continues.
                            XmlSerializer serializerInvoice = new XmlSerializer(typeof(EN16931.UBL.InvoiceType));
                            StringReader stringReader = new StringReader(racun);
                            EN16931.UBL.InvoiceType objectInvoice = (EN16931.UBL.InvoiceType)serializerInvoice.Deserialize(stringReader);
                            stringReader.Close();

                            string supplier2 = "";

                            try
                            {
                                if (objectInvoice.AccountingSupplierParty.Party.PartyName != null)
                                {
                                    supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyName[0].Name.Value;
                                }
                            }
                            catch (Exception ex)
                            {

                                Console.WriteLine("Greška:" + ex.Message);
                            }
                            if (supplier2 == "")
                            {
                                try
                                {
                                    supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].RegistrationName.Value;
                                }
                                catch (Exception ex)
                                {

                                    Console.WriteLine("Greška:" + ex.Message);
                                }
                            }

                            // As in GetXmlEU, the attachment flag is true when at least one
                            // attachment is found, or when listing them throws.
                            bool attachmentsCount = false;
                            try
                            {
                                int count = eRacunAPI.eRacunCommunicator.GetListOfAttachments(XDocument.Parse(racun), true).Count;
                                Console.WriteLine();
                                if (count > 0)
                                {
                                    attachmentsCount = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                attachmentsCount = true;
                                Console.WriteLine("Greška:" + ex.Message);

                            }

                            string oibPosiljatelja = "";

                            try
                            {
                                // The tax number cascade matches GetXmlEU: EndpointID, then
                                // PartyIdentification, then PartyLegalEntity CompanyID, with
                                // "9934:" removed and accepted at 11 characters or fewer.
                                oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.EndpointID.Value.Replace("9934:", "");
                                if (oibPosiljatelja.Length > 11)
                                {
                                    try
                                    {
                                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");
                                        if (oibPosiljatelja.Length > 11)
                                        {
                                            oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Greška:" + ex.Message);

                                    }
                                }
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");

                                }
                                catch (Exception ex)
                                {
                                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                                    Console.WriteLine("Greška:" + ex.Message);

                                }
                            }


                            string oznakaValute = "";
                            try
                            {
                                oznakaValute = objectInvoice.DocumentCurrencyCode.Value;
                            }
                            catch (Exception ex)
                            {
                                if (objectInvoice.IssueDate.Value.Year > 2022)
                                {
                                    oznakaValute = "EUR";

                                }
                                else
                                {
                                    oznakaValute = "HRK";
                                }
                            }


                            // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                            eRacun_Ulazni eer = new eRacun_Ulazni()
                            {
                                BrojDokumenta = objectInvoice.ID.Value,
                                DatumDokumenta = objectInvoice.IssueDate.Value,
                                DatumPrimanja = DateTime.Now,
                                IsRead = false,
                                Iznos = Convert.ToDecimal(objectInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value),
                                NazivPartnera = supplier2,
                                OIBPartnera = oibPosiljatelja,
                                RacunId = item.InvoiceID, 
                                Aktivan = true,
                                Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                                SifraPartnera = "",
                                Partner_ID = null,
                                ContainsAttachmets = attachmentsCount,
                                OznakaValute = oznakaValute,
                                Xml = racun
                            };

                            // RacunId is the service's InvoiceID. The fallback lookup by document
                            // number, partner OIB and issue date catches the same invoice if it
                            // was stored under another ID.
                            eRacun_Ulazni tmpUlazni = null;
                            if (eer.RacunId != "")
                            {
                                tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                                if (tmpUlazni == null)
                                {
                                    // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                                }
                            }
                            else
                            {
                                tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                            }

                            if (tmpUlazni == null)
                            {
                                if (ERacunStatic.SpremajRacuneNaFileSystem)
                                {
                                    if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                                    {
                                        // Uspješno dodano račun!
                                        if (DSeRacunXMLs.SpremiUlazniRacunXML(eer.Id))
                                        {
                                            eer.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdateUlazni(eer);
                                        }
                                        // The status change is sent only for invoices inserted in
                                        // this call, only in the RECEIVING_CONFIRMED pass, and
                                        // only when UcitajSamoPrimljeneRacune is null or false.
                                        // Its result is not checked, so a failed status change
                                        // still leaves the invoice stored.
                                        if (StatusCode == InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED)
                                        {
                                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune == null ||
                                                !VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune.Value)
                                            {
                                                // change to delivered na fini
                                                new B2BFinaInvoiceENClient.ChangeIncomingInvoiceStatus().ChangeStatus(eer.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without file-system mode the XML stays in the Xml column,
                                    // and the same status-change rule applies after a successful
                                    // insert.
                                    if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                                    {
                                        if (StatusCode == InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED)
                                        {
                                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune == null ||
                                                !VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune.Value)
                                            {
                                                // change to delivered na fini
                                                new B2BFinaInvoiceENClient.ChangeIncomingInvoiceStatus().ChangeStatus(eer.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                            }
                                        }
                                    }
                                    
                                }

                            }
                        }
                        catch (Exception ex)
                        { 
                            Console.WriteLine("Greška:" + ex.Message);
                        }

                    }


                }

            }
            catch
            {


            }
        }







        /// <summary>
        /// Imports B2G invoices with one status through the FINA B2G client. The field extraction
        /// and duplicate rules are the same as in GetUlazniFina, but an invoice already stored
        /// under its InvoiceID is skipped before it is downloaded.
        /// </summary>
        private void GetUlazniFinaB2G(
            bool period = false, DateTime? datumOd = null, DateTime? datumDo = null,
            FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode StatusCode = FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.sent)
        {
            try
            {

                PodaciPosiljatelja posiljatelj = new PodaciPosiljatelja();




                PoslovniSubjekt ps = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                PoslovniSubjektRacun rac = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();
                posiljatelj.Adresa = ps.Adresa;
                posiljatelj.AdresaBroj = ps.AdresaBroj;
                posiljatelj.Email = ps.Email;
                posiljatelj.IBAN = "";
                posiljatelj.Mjesto = ps.Mjesto != null ? ps.Mjesto.Naziv : "";
                posiljatelj.Naziv = ps.Naziv;
                posiljatelj.OdgovornaOsoba = ps.KontaktOsoba;
                posiljatelj.OIB = ps.OIB;
                posiljatelj.OznakaZemlje = "HR";
                posiljatelj.PostanskiBroj = ps.Mjesto != null ? ps.Mjesto.ZIP : "";
                posiljatelj.VAT = "";
                posiljatelj.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;


                #region uvoz slozenih finaInvoice

                FinaInvoiceB2GENClient.FinaInvoiceWS.GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList radniNalozi = null;
                radniNalozi = EracunCommunicator.MainCommunicator.ReceiveFINAB2GInvoices(posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, period, datumOd, datumDo, StatusCode, false);

                #endregion





                if (radniNalozi != null)
                {
                    foreach (FinaInvoiceB2GENClient.FinaInvoiceWS.GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceListB2GIncomingInvoice item in radniNalozi.B2GIncomingInvoice)
                    {
                        // This early check avoids downloading invoices already stored by RacunId.
                        // The fuller duplicate check further down still runs for the rest.
                        if ((DataServiceERacun.DSeRacun.GetUlazniByRacunID(item.InvoiceID) != null))
                        {
                            continue;
                        }

                        try
                        {
                            // Here the download is inside the per-item try, so one failed download
                            // is logged and the loop goes on with the next invoice.
                            string racun = new FinaInvoiceB2GENClient.GetIncomingInvoiceClient().GetIncoimingInvoice(item.InvoiceID, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                            XDocument xd = new XDocument();

                            xd = XDocument.Parse(racun);


                            XmlSerializer serializerInvoice = new XmlSerializer(typeof(EN16931.UBL.InvoiceType));
                            StringReader stringReader = new StringReader(racun);
                            EN16931.UBL.InvoiceType objectInvoice = (EN16931.UBL.InvoiceType)serializerInvoice.Deserialize(stringReader);
                            stringReader.Close();

                            bool attachmentsExist = false;
                            try
                            {
                                int count = eRacunAPI.eRacunCommunicator.GetListOfAttachments(XDocument.Parse(racun), true).Count;
                                Console.WriteLine();
                                if (count > 0)
                                {
                                    attachmentsExist = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                attachmentsExist = true;
                                Console.WriteLine("Greška:" + ex.Message);

                            }

                            string supplier2 = "";

                            try
                            {
                                if (objectInvoice.AccountingSupplierParty.Party.PartyName != null)
                                {
                                    supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyName[0].Name.Value;
                                }
                            }
                            catch (Exception ex)
                            {

                                Console.WriteLine("Greška:" + ex.Message);
                            }

                            if (supplier2 == "")
                            {
                                try
                                {
                                    supplier2 = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].RegistrationName.Value;
                                }
                                catch (Exception ex)
                                {

                                    Console.WriteLine("Greška:" + ex.Message);
                                }
                            }
                            string oibPosiljatelja = "";

                            try
                            {
                                oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.EndpointID.Value.Replace("9934:", "");
                                if (oibPosiljatelja.Length > 11)
                                {
                                    try
                                    {
                                        oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");
                                        if (oibPosiljatelja.Length > 11)
                                        {
                                            oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Greška:" + ex.Message);

                                    }
                                }
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value.Replace("9934:", "");

                                }
                                catch (Exception ex)
                                {
                                    oibPosiljatelja = objectInvoice.AccountingSupplierParty.Party.PartyLegalEntity[0].CompanyID.Value.Replace("9934:", "");
                                    Console.WriteLine("Greška:" + ex.Message);

                                }
                            }

                            string oznakaValute = "";
                            try
                            {
                                oznakaValute = objectInvoice.DocumentCurrencyCode.Value;
                            }
                            catch (Exception ex)
                            {
                                if (objectInvoice.IssueDate.Value.Year > 2022)
                                {
                                    oznakaValute = "EUR";

                                }
                                else
                                {
                                    oznakaValute = "HRK";
                                }
                            }


                            // Budući da će biti XML fiksna mjesta...mislim da će kasnije biti lakše za serializaciju od XMLDOcument-a
                            eRacun_Ulazni eer = new eRacun_Ulazni()
                            {
                                BrojDokumenta = objectInvoice.ID.Value,
                                DatumDokumenta = objectInvoice.IssueDate.Value,
                                DatumPrimanja = DateTime.Now,
                                IsRead = false,
                                Iznos = Convert.ToDecimal(objectInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value),
                                NazivPartnera = supplier2,
                                OIBPartnera = oibPosiljatelja,
                                RacunId = item.InvoiceID,
                                Aktivan = true,
                                Primio = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime,
                                SifraPartnera = "",
                                Partner_ID = null,
                                ContainsAttachmets = attachmentsExist,
                                OznakaValute = oznakaValute,
                                Xml = racun
                            };

                            eRacun_Ulazni tmpUlazni = null;
                            if (eer.RacunId != "")
                            {
                                tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByRacunID(eer.RacunId);
                                if (tmpUlazni == null)
                                {
                                    // Ako tu ne pronađe ni po nazivu partnera i br. dokumenta onda nije u lokalnoj bazi i dodajemo ga
                                    tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                                }
                            }
                            else
                            {
                                tmpUlazni = DataServiceERacun.DSeRacun.GetUlazniByOibAndBrojRacuna(eer.BrojDokumenta, eer.OIBPartnera, eer.DatumDokumenta);
                            }

                            if (tmpUlazni == null)
                            {
                                if (ERacunStatic.SpremajRacuneNaFileSystem)
                                {
                                    if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                                    {
                                        // Uspješno dodano račun!
                                        if (DSeRacunXMLs.SpremiUlazniRacunXML(eer.Id))
                                        {
                                            eer.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdateUlazni(eer);
                                        }
                                        // The status change is sent back only in the recieved
                                        // pass, only for newly inserted invoices, and only when
                                        // UcitajSamoPrimljeneRacune is null or false.
                                        if (StatusCode == FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.recieved)
                                        {
                                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune == null ||
                                                !VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune.Value)
                                            {
                                                // change to delivered na fini
                                                new FinaInvoiceB2GENClient.ChangeIncomingInvoiceStatus().ChangeStatus(eer.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (DataServiceERacun.DSeRacun.AddUlazni(eer))
                                    {
                                        if (StatusCode == FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.recieved)
                                        {
                                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune == null ||
                                                !VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.UcitajSamoPrimljeneRacune.Value)
                                            {
                                                // change to delivered na fini
                                                new FinaInvoiceB2GENClient.ChangeIncomingInvoiceStatus().ChangeStatus(eer.RacunId, posiljatelj, VizitUserData.ERacunStatic.ServiceCertificatLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                                            }
                                        }

                                    }

                                }

                            }

                        }
                        catch (Exception ex)
                        {


                            Console.WriteLine("Greška:" + ex.Message);
                        }

                    }


                }

            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// loads the logic into the datagrid
        /// </summary>
        private void LoadData()
        {
            try
            {
                // LoadData reads every record from DSeRacun.GetAllUlazni, rebinds the grid through
                // OfflineRefreshData and updates the main window's counters. Any failure is shown
                // in a message box instead of being thrown to the caller.
                GC.Collect();

                List<eRacun_Ulazni> list = DataServiceERacun.DSeRacun.GetAllUlazni();
                this.OfflineRefreshData(list);

                RefreshBrojeve();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }

        #endregion

        /// <summary>
        /// Refreshes data from a given collection and copies whole collection or without the use of collection
        /// </summary>
        /// <param name="list">collection of incoming invoices</param>
        private void OfflineRefreshData(List<eRacun_Ulazni> list = null)
        {
            // A null list leaves oc as it is, but the view is still rebuilt and rebound below.
            if (list != null)
            {
                if (this.oc != null)
                {
                    // oc is cleared and refilled item by item. The grid is bound to a snapshot
                    // view, not to oc, so these changes stay off screen until the rebinding below.
                    this.oc.Clear();
                    // combine collection and source for a fast load and viewing.
                    try
                    {
                        foreach (var item in list)
                        {
                            this.oc.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }


            }

            //automatski refresh gui
            if (this.oc != null)
            {
                // GetDefaultView on a List returns a ListCollectionView, which is what makes this
                // cast work. Because the view wraps a copy made by ToList, it does not follow
                // later changes to oc.
                this.cv = (ListCollectionView)CollectionViewSource.GetDefaultView(this.oc.ToList());

                ((System.Windows.Controls.DataGrid)this.mainDG.CustDataGrid).ItemsSource = null;
                // ItemsSource is set to null before ReloadData is set and the new view is
                // assigned, so the custom grid sees a full source change and not an update of the
                // same view.
                this.mainDG.ReloadData = true;
                ((System.Windows.Controls.DataGrid)this.mainDG.CustDataGrid).ItemsSource = this.cv;
            }
        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Reloads from the local database and confirms with an auto-hiding message. It does not
        /// contact any service.
        /// </summary>
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LoadData();
                NXMsgBox.ShowAutoHide("Računi osvježeni!", "Računi");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After a Yes confirmation, every active unread record is marked read in one SQL UPDATE.
        /// Both outcomes show the same success message, and the grid is reloaded only when at least
        /// one row changed.
        /// </summary>
        private void btnOznaciSveProcitano_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pitanje: Želite li sve markati pročitano. 
                if (NXMsgBox.Show("Jeste li sigurni da želite sve račune postaviti kao pročitane?", "Računi?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    using (SqlCommand comm = new SqlCommand("", new SqlConnection(ConnectionStringData.ConnStrEvvarenData)))
                    {
                        comm.Connection.Open();
                        comm.CommandText = "UPDATE eracun_ulazni set IsRead = 1 where aktivan = 1 and IsRead = 0";
                        if (comm.ExecuteNonQuery() > 0)
                        {
                            NXMsgBox.ShowAutoHide("Uspjeh!", "");
                            this.LoadData();

                        }
                        else
                        {
                            NXMsgBox.ShowAutoHide("Uspjeh!", "");
                        }
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Imports for the range chosen in the period panel, then reloads and hides the panel. If a
        /// picker has no date, the .Value in the loading text throws and the catch shows the
        /// message.
        /// </summary>
        private void btnDohvati_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXLoad.Show("Dohvat računa u periodu od : " + txtOdDatumaPeriod.SelectedDate.Value.ToString("dd.MM.yyyy") + " do: " + txtDoDatumaPeriod.SelectedDate.Value.ToString("dd.MM.yyyy") + " u tijeku...", false, false);
                if (ERacunStatic.UseFINAService)
                {
                    // In period mode B2B covers RECEIVED and RECEIVING_CONFIRMED, and B2G covers
                    // sent, recieved, storno, viewed and rejected, which is three more B2G
                    // statuses than the constructor's import. Without FINA mode this button only
                    // reloads the local data.
                    GetUlazniFina(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode.RECEIVED);
                    GetUlazniFina(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode.RECEIVING_CONFIRMED);
                    GetUlazniFinaB2G(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.sent);
                    GetUlazniFinaB2G(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.recieved);
                    GetUlazniFinaB2G(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.storno);
                    GetUlazniFinaB2G(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.viewed);
                    GetUlazniFinaB2G(true, txtOdDatumaPeriod.SelectedDate, txtDoDatumaPeriod.SelectedDate, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.rejected);
                }

                LoadData();
                NXLoad.Hide();
                gridPeriod.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
                NXLoad.Hide();
            }
        }

        private void btnOdustaniDohvat_Click(object sender, RoutedEventArgs e)
        {
            gridPeriod.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles the period panel. Each time it opens, the pickers are reset to 1 January of the
        /// current year and to tomorrow.
        /// </summary>
        private void btnDohvatiPerioda_Click(object sender, RoutedEventArgs e)
        {
            if (gridPeriod.Visibility == Visibility.Collapsed)
            {
                gridPeriod.Visibility = Visibility.Visible;
                txtOdDatumaPeriod.SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
                txtDoDatumaPeriod.SelectedDate = DateTime.Today.AddDays(1);
            }
            else
            {
                gridPeriod.Visibility = Visibility.Collapsed;
            }
        }

        private void txtOdDatumaPeriod_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Passes the picked file to eRacunCommunicator.RucniUvoz with the current user's name. The
        /// response text is not shown, and LoadData runs even when the dialog was cancelled.
        /// </summary>
        private void btnRucniUvozRacuna_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == true)
                {
                    string response = "";
                    eRacunAPI.eRacunCommunicator.RucniUvoz(openFileDialog.FileName, VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime, ref response);
                }
                this.LoadData();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }

        }

        /// <summary>
        /// Opens the credit-note confirmation dialog with a fresh copy of the selected record, read
        /// by Id. With no selection it returns quietly.
        /// </summary>
        private void btnPotvrdaOdobrenja_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                eRacun_Ulazni erIzlazni = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                if (erIzlazni == null)
                {
                    return;
                }
                Potvrda_eOdobrenja pOdobrenja = new Potvrda_eOdobrenja(DataServiceERacun.DSeRacun.GetUlazniByID(erIzlazni.Id));
                pOdobrenja.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
            
        }

        /// <summary>
        /// Opens ShowBCode for the selected grid item itself, not a copy re-read from the database.
        /// Errors are shown in an error box.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                eRacun_Ulazni selektiraniIzlazni = (eRacun_Ulazni)this.mainDG.CustDataGrid.SelectedItem;
                if (selektiraniIzlazni != null)
                {

                    VelbeTia.ShowBCode shBcode = new VelbeTia.ShowBCode(selektiraniIzlazni);

                    shBcode.ShowDialog();

                }
            }
            catch (Exception ex)
            {
                NXMsgBox.ShowError(ex.Message, "Greška!");
            }
        }
    }
}
