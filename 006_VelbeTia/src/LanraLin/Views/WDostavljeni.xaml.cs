/*
 * Shows the delivered e-invoice records (eRacun_Dostavljen) in a custom data grid and wires the
 * grid's row buttons. From the grid the user can open the document, view the attachments, export
 * the plain or signed XML, see a rejection reason or soft-delete a record; a toolbar action marks
 * every record as read. On construction, when UseFINAService is set, the service is first polled
 * for sent invoices that have since been delivered, and those are copied into the delivered table.
 * LoadData then reads the delivered records into oc and binds the grid to a view over a copy of
 * that list. Every row handler takes mainDG.CustDataGrid.SelectedItem and reloads the full record
 * by Id before acting. Marking a record read updates both the stored record and the grid's row
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Interop;
using NXControlLibrary.UserControls;
using LanraLin.Views.DataGrids;
using System.Windows.Media;
using DataEvvarenMain;
using eRacunCenter;
using eRacunAPI;
using NXControlLibrary;
using HelpManager;
using System.IO;
using System.Diagnostics;
using DataEvvarenReports;
using System.Xml.Linq;

namespace LanraLin.Views
{
    /// <summary>
    /// Interaction logic for WDostavljeni.xaml
    /// </summary>
    public partial class WDostavljeni : UserControl
    {
        /// <summary>
        /// Assigned only once in this class, to INSERT in the constructor.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions { get; set; }      // Sluzi za MsgBoxove u kojima se prenosi informacija da su se dodavali, editirali, brisali podaci
        public string NameOfUserControl { get; set; }                 // Ime usercontrola

        /// <summary>
        /// Holds the rows from the last load. OfflineRefreshData clears and refills it, and the
        /// grid is bound to a view over oc.ToList(), not to oc itself, so later edits to oc reach
        /// the grid only on the next rebind.
        /// </summary>
        ObservableCollection<object> oc = new ObservableCollection<object>();

        /// <summary>
        /// Replaced on every OfflineRefreshData call with the default view of a fresh list copy.
        /// That view is what the grid's ItemsSource points to.
        /// </summary>
        ListCollectionView cv;

        BackgroundWorker bw = new BackgroundWorker();
        private string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        /// <summary>
        /// The order of steps matters. Column and button visibility are set on the new
        /// DGDostavljeni before it is assigned to mainDG. The delivery polling in LoadDostavljeni
        /// runs before LoadData, so records copied during polling already appear in the first load.
        /// </summary>
        public WDostavljeni()
        {
            InitializeComponent();

            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            var dg = new DGDostavljeni();

            // Passes false as the second argument, whereas the export handlers pass true. If
            // licence 57 fails, both XML export buttons are collapsed, and the export handlers
            // repeat the same check before doing any work.
            if (!LicenceStatics.CheckLicence(57, false))
            {
                dg.btnIzvozXML.Visibility = System.Windows.Visibility.Collapsed;
                dg.btnIzvozXMLPotpisanih.Visibility = System.Windows.Visibility.Collapsed;

            }
            // If licence 56 fails, the dgcObicanRacun column is hidden; the row handlers still
            // branch on ObicanRacun regardless.
            if (!LicenceStatics.CheckLicence(56, false))
            {
                dg.dgcObicanRacun.Visibility = System.Windows.Visibility.Collapsed;
            }

            // The Mer status column is made visible only when UseFINAService is off. Clicking its
            // text is what runs WUlazni_ContentTextBlockMouseUpMerStatusRacuna.
            if(!VizitUserData.ERacunStatic.UseFINAService)
            {
                dg.dgcMerStatusRacuna.Visibility = System.Windows.Visibility.Visible;
            }

            mainDG.CustDataGrid = dg;
            // Each generated row is styled by DgModules_LoadingRow according to its IsRead and
            // MerDocumentProcessStatusId.
            mainDG.CustDataGrid.LoadingRow += DgModules_LoadingRow;
            (mainDG.CustDataGrid as DGDostavljeni).ContentButtonClickDelete += WUlazni_ContentButtonClickDelete;
            (mainDG.CustDataGrid as DGDostavljeni).ContentButtonClick += WUlazni_ContentButtonClick;
            (mainDG.CustDataGrid as DGDostavljeni).ContentButtonClickPrivitak += WUlazni_ContentButtonClickPrivitak;
            (mainDG.CustDataGrid as DGDostavljeni).ContentButtonClickIzvoz += WUlazni_ContentButtonClickIzvoz;
            (mainDG.CustDataGrid as DGDostavljeni).ContentButtonClickIzvozPotpisani += WUlazni_ContentButtonClickIzvozPotpisani;
            (mainDG.CustDataGrid as DGDostavljeni).ContentTextBlockMouseUpMerStatusRacuna += WUlazni_ContentTextBlockMouseUpMerStatusRacuna;

            // Polling runs inside its own catch-all, so a network or service error here never
            // stops the control from being built.
            LoadDostavljeni();
            LoadNeuspjeliUDostavljeni();

            mainDG.CustDataGrid.SelectionChanged += MainDG_CustomGridSelectionChanged;

            // Hidden columns are looked up by the user's KorisnikID and the grid's
            // DataGridIdentifier, and sorted columns by KorisnikID and the grid's GuidId. The two
            // Write events save user changes back to the database.
            mainDG.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.DataGridIdentifier);
            mainDG.WriteHiddenColumnsInDatabase += VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;
            mainDG.ReadListSortedColumns = VizitUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.GuidId);
            mainDG.WriteSortedColumnsInDatabase += VizitUserData.EvvarenStatic.SaveSortedColumnsEvent;

            DbActions = HelpEnums.DatabaseActions.INSERT;

            LoadData();

            mainDG.Focus();

            // Any exception from preselecting the first row is ignored, so construction still
            // finishes.
            try
            {
                mainDG.CustDataGrid.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Exports the stored unsigned XML of the selected record. It stops early if licence 57
        /// fails. It also stops with a warning when ObicanRacun is explicitly true; a null
        /// ObicanRacun is treated as an e-invoice and exported.
        /// </summary>
        private void WUlazni_ContentButtonClickIzvoz(object sender, EventArgs e)
        {
            try
            {
                if (!LicenceStatics.CheckLicence(57,true))
                {
                    return;
                }
                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                // The record is re-read by Id instead of using the grid row object, so the XML
                // comes from the stored record.
                var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id,true);
                if(eracun.ObicanRacun.HasValue)
                {
                    if(eracun.ObicanRacun.Value)
                    {
                        NXMsgBox.ShowWarning("Nije moguće jer odabrani račun nije eRačun!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }

                if (eracun != null)
                {
                    string vrstaPrima = string.Empty;
                    XDocument doc = new XDocument();

                    // With SpremajRacuneNaFileSystem set, the XML is read from the file store at
                    // eracunFileSystemLokacija. Otherwise it comes from the record's Xml field.
                    // Either string must parse as XML, or the catch shows the parser message.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem == true)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunDostavljeniXML(eracun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        doc = XDocument.Parse(eracun.Xml);
                    }

                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    // The suggested name is the trimmed BrojDokumenta plus ".xml", with slashes
                    // and backslashes turned into dashes because they are path separators. For
                    // example, "15/1/1" becomes "15-1-1.xml".
                    dlg.FileName = eracun.BrojDokumenta.Trim() + ".xml";
                    dlg.FileName = dlg.FileName.Replace("/", "-").Replace("\\", "-");
                    var res = dlg.ShowDialog();
                    // ShowDialog returns false when the user cancels, so nothing is written.
                    if (!res.HasValue || !res.Value)
                    {
                        return;
                    }
                    // Writes the re-serialised XDocument, so layout and whitespace in the file can
                    // differ from the stored text.
                    doc.Save(dlg.FileName);
                    NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);
                    
                    if (vrstaPrima != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + vrstaPrima, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Same flow as the plain export, but for the signed XML. The suggested file name ends in
        /// "_signed.xml".
        /// </summary>
        private void WUlazni_ContentButtonClickIzvozPotpisani(object sender, EventArgs e)
        {
            try
            {
                if (!LicenceStatics.CheckLicence(57, true))
                {
                    return;
                }
                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id,true);
                if (eracun.ObicanRacun.HasValue)
                {
                    if (eracun.ObicanRacun.Value)
                    {
                        NXMsgBox.ShowWarning("Nije moguće jer odabrani račun nije eRačun!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }


                if (eracun != null)
                {
                    string vrstaPrima = string.Empty;
                    
                   
                    XDocument doc = new XDocument();

                    // The signed XML comes from the file store when SpremajRacuneNaFileSystem is
                    // set, otherwise from XmlPotpisan. A null or empty result shows a warning and
                    // returns before the save dialog opens, so XDocument.Parse is never given an
                    // empty string.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem == true)
                    {
                        string docStr = DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunDostavljeniSignedXml(eracun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija);

                        if (!string.IsNullOrEmpty(docStr))
                        {
                            doc = XDocument.Parse(docStr);
                        }
                        else
                        {
                            NXMsgBox.Show("Potpisani XML za odabrani račun nije pronađen: " + vrstaPrima, "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(eracun.XmlPotpisan))
                        {
                            doc = XDocument.Parse(eracun.XmlPotpisan);
                        }
                        else
                        {
                            NXMsgBox.Show("Potpisani XML za odabrani račun nije pronađen: " + vrstaPrima, "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                    dlg.FileName = eracun.BrojDokumenta.Trim() + "_signed.xml";
                    dlg.FileName = dlg.FileName.Replace("/", "-").Replace("\\", "-");
                    var res = dlg.ShowDialog();
                    if (!res.HasValue || !res.Value)
                    {
                        return;
                    }
                    doc.Save(dlg.FileName);
                    NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);

                    if (vrstaPrima != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + vrstaPrima, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Shows a dialog only for status 1, the status for which a rejection reason is shown. If
        /// MerRejectReason is empty, a fixed text saying the recipient gave no reason is shown
        /// instead. Any other status or a null status does nothing, and exceptions are swallowed
        /// without any message.
        /// </summary>
        private void WUlazni_ContentTextBlockMouseUpMerStatusRacuna(object sender, EventArgs e)
        {
            try
            {
                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id, true);
                

                if (eracun.MerDocumentProcessStatusId.HasValue)
                {
                    if (eracun.MerDocumentProcessStatusId == 1)
                    {
                        if (!string.IsNullOrEmpty(eracun.MerRejectReason)) 
                        {
                            NXMsgBox.ShowOK("Razlog odbijanja:\n\n" + eracun.MerRejectReason, "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            NXMsgBox.ShowOK("Razlog odbijanja:\n\n" + "Primatelj nije naveo razlog odbijanja.", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Dostavljeni predstavlja račune koji su poslani u FINA-u i dostavljeni od strane FINA-e.
        /// Dakle, očekuju se dostarvljeni računi od strane FINA-e (može ih igdje spremati).
        /// Ovdje se spremaju ti računi.
        /// </summary>
        void LoadDostavljeni()
        {
            // When UseFINAService is off, nothing is polled and only records already in the
            // delivered table are shown.
            try //nesto ne valja sa mrezom, onda se metoda preskoci
            {
                GC.Collect();
                if (VizitUserData.ERacunStatic.UseFINAService)
                {
                    LoadFinaDostavljeniB2G();
                    // The B2B pass reads the sent list again after the B2G pass. Sent records that
                    // B2G copied and set inactive are skipped by its Aktivan check, provided
                    // UpdatePoslani has stored the flag.
                    LoadFinaDostavljeniB2B();
                }

            }
            catch { }
        }

        void LoadNeuspjeliUDostavljeni()
        {
            try
            {
                GC.Collect();
                if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.BrisiNeuspjeleKojiSuDostavljeni != null)
                {
                    var brisiNeuspjele = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.BrisiNeuspjeleKojiSuDostavljeni.Value;
                }
            }
            catch { }
        }

        /// <summary>
        /// Uzimaju se svi račun_poslani iz tablice a kojima nije postavljen datum Dostave. Dakle, provjeravamo koji su
        /// vraćeni s datumom dostave. Te račune dodajemo u račune Dostavljeni.
        /// </summary>
        public static void LoadFinaDostavljeniB2G()
        {
            try
            {
                // Polls delivery status for the sent invoices returned here. Each one confirmed as
                // delivered is copied into the delivered table, and the sent record is then
                // deactivated so later polls skip it.
                var lPoslani = DataServiceERacun.DSeRacun.GetAllPoslaniWithXMLs(true);

                // The sender data is built once from the business entity and its primary account,
                // then reused for every query in the loop.
                PodaciPosiljatelja sender = new PodaciPosiljatelja();
                var poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                var racunPoslovnog = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();

                sender.Adresa = poslovniSubjekt.Adresa;
                sender.AdresaBroj = poslovniSubjekt.AdresaBroj;
                sender.Email = poslovniSubjekt.Email;
                sender.IBAN = racunPoslovnog.IBAN;
                // A business entity with no Mjesto gets empty strings for both city and postal
                // code.
                sender.Mjesto = poslovniSubjekt.Mjesto != null ? poslovniSubjekt.Mjesto.Naziv : "";
                sender.Naziv = poslovniSubjekt.Naziv;
                sender.OdgovornaOsoba = poslovniSubjekt.KontaktOsoba;
                sender.OIB = poslovniSubjekt.OIB;
                // The country code is always "HR" and VAT is always empty.
                sender.OznakaZemlje = "HR";
                sender.PostanskiBroj = poslovniSubjekt.Mjesto != null ? poslovniSubjekt.Mjesto.ZIP : "";
                sender.VAT = "";
                sender.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;

                foreach (var itm in lPoslani)
                {
                    // Only active sent records are queried; ones already moved to the delivered
                    // table were set inactive.
                    if (itm.Aktivan)
                    {
                        RacunDostavljenInfo izlDostavljeni = null;
                        // The query uses the document number, the year of DatumDokumenta as a
                        // string, and the service and certificate settings. A non-null result
                        // means the service reports the invoice as delivered.
                        izlDostavljeni = EracunCommunicator.MainCommunicator.ProvjeriRacunJeDostavljen(sender, itm.BrojDokumenta, itm.DatumDokumenta.Year.ToString(), VizitUserData.ERacunStatic.ServiceCertificatLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);
                        
                        if (izlDostavljeni != null)
                        {
                            try
                            {
                                // Copies the sent record's fields into a new delivered record with
                                // IsRead false, so it shows bold. DatumDostave comes from the
                                // service's DatumVrijemeDostavljen; if that has no value, .Value
                                // throws and the inner catch reports the error for this record
                                // only.
                                if (DataServiceERacun.DSeRacun.AddDostavljen(new eRacun_Dostavljen() { Aktivan = true, BrojDokumenta = itm.BrojDokumenta, ContainsAttachmets = itm.ContainsAttachmets, DatumDokumenta = itm.DatumDokumenta, DatumSlanja = itm.DatumSlanja, IsRead = false, NazivPartnera = itm.NazivPartnera, OIBPartnera = itm.OIBPartnera, Partner_Id = itm.Partner_Id, RacunId = itm.RacunId, SifraPartnera = itm.SifraPartnera, Xml = itm.Xml, Mail = itm.Mail, Iznos = itm.Iznos, DatumDostave = izlDostavljeni.DatumVrijemeDostavljen.Value, Poslao = itm.Poslao }) == true)
                                {
                                    // The sent record is deactivated only after AddDostavljen
                                    // returns true. A failed insert leaves it active, so it is
                                    // polled again on the next load.
                                    itm.Aktivan = false;
                                    DataServiceERacun.DSeRacun.UpdatePoslani(itm);
                                }
                            }
                            catch (Exception ex)
                            {
                                // This per-record catch lets the loop go on to the remaining sent
                                // invoices after one failure.
                                NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers failures before the loop, such as reading the sent list
                // or the business entity data.
                NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Identical to LoadFinaDostavljeniB2G except that delivery is checked with
        /// ProvjeriRacunJeDostavljenB2B; the copy and deactivate steps are the same.
        /// </summary>
        public static void LoadFinaDostavljeniB2B()
        {
            try
            {
                var lPoslani = DataServiceERacun.DSeRacun.GetAllPoslaniWithXMLs(true);

                PodaciPosiljatelja sender = new PodaciPosiljatelja();
                var poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                var racunPoslovnog = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();

                sender.Adresa = poslovniSubjekt.Adresa;
                sender.AdresaBroj = poslovniSubjekt.AdresaBroj;
                sender.Email = poslovniSubjekt.Email;
                sender.IBAN = racunPoslovnog.IBAN;
                sender.Mjesto = poslovniSubjekt.Mjesto != null ? poslovniSubjekt.Mjesto.Naziv : "";
                sender.Naziv = poslovniSubjekt.Naziv;
                sender.OdgovornaOsoba = poslovniSubjekt.KontaktOsoba;
                sender.OIB = poslovniSubjekt.OIB;
                sender.OznakaZemlje = "HR";
                sender.PostanskiBroj = poslovniSubjekt.Mjesto != null ? poslovniSubjekt.Mjesto.ZIP : "";
                sender.VAT = "";
                sender.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;

                foreach (var itm in lPoslani)
                {
                    if (itm.Aktivan)
                    {
                        RacunDostavljenInfo izlDostavljeni = null;
                        izlDostavljeni = EracunCommunicator.MainCommunicator.ProvjeriRacunJeDostavljenB2B(sender, itm.BrojDokumenta, itm.DatumDokumenta.Year.ToString(), VizitUserData.ERacunStatic.ServiceCertificatLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);

                        if (izlDostavljeni != null)
                        {
                            try
                            {
                                if (DataServiceERacun.DSeRacun.AddDostavljen(new eRacun_Dostavljen() { Aktivan = true, BrojDokumenta = itm.BrojDokumenta, ContainsAttachmets = itm.ContainsAttachmets, DatumDokumenta = itm.DatumDokumenta, DatumSlanja = itm.DatumSlanja, IsRead = false, NazivPartnera = itm.NazivPartnera, OIBPartnera = itm.OIBPartnera, Partner_Id = itm.Partner_Id, RacunId = itm.RacunId, SifraPartnera = itm.SifraPartnera, Xml = itm.Xml, Mail = itm.Mail, Iznos = itm.Iznos, DatumDostave = izlDostavljeni.DatumVrijemeDostavljen.Value, Poslao = itm.Poslao }) == true)
                                {
                                    itm.Aktivan = false;
                                    DataServiceERacun.DSeRacun.UpdatePoslani(itm);
                                }
                            }
                            catch (Exception ex)
                            {
                                NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Asks the main window to refresh its counters. If the main window is not a Main, the cast
        /// gives null, and the resulting exception is only written to the console.
        /// </summary>
        void RefreshBrojeve()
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


        #region EVENTS HANDLERS
        /// <summary>
        /// Opens the attachment list for the selected record. It returns silently when ObicanRacun
        /// is true.
        /// </summary>
        private void WUlazni_ContentButtonClickPrivitak(object sender, EventArgs e)
        {
            try
            {
                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id,true);
                if (eracun.ObicanRacun.HasValue)
                {
                    if (eracun.ObicanRacun.Value)
                    {
                        return;
                    }
                }
                if (eracun != null)
                {
                    string vrstaPrima = string.Empty;

                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);

                    XDocument doc = new XDocument();

                    // Unlike the other handlers, this one chooses the XML source from the
                    // PohraniXMLRacuneNaFileSystem and LokacijaXMLEracun settings. A null setting
                    // counts as false and uses the Xml field.
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem != null && VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value == true)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunDostavljeniXML(eracun.Id, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun));
                    }
                    else
                    {
                        doc = XDocument.Parse(eracun.Xml);
                    }

                    // Extracts the attachments embedded in the parsed document; the list is passed
                    // to the Privici dialog as is.
                    List<AttachmentIn> privici = eRacunCommunicator.GetListOfAttachments(doc, true);

                    Privici privShow = new Privici(false, privici);
                    // The dialog is modal, so the record is marked read only after the user closes
                    // it.
                    privShow.ShowDialog();

                    // Sets IsRead on both the reloaded record, which is saved, and the grid row
                    // object, so the grid shows the change without a reload.
                    if (!eracun.IsRead)
                    {
                        eracun.IsRead = true;
                        ob.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateDostavljen(eracun);
                    }

                    

                    NXLoad.Hide();

                    if (vrstaPrima != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + vrstaPrima, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    GC.Collect();
                }

                // Makes the grid re-read its items so the changed IsRead is restyled.
                mainDG.CustDataGrid.Items.Refresh();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Opens the selected record in one of two ways. For a plain invoice (ObicanRacun true), it
        /// opens the report with codes ERA, RAC and 001. Otherwise it opens the first attachment in
        /// the e-invoice XML. Both paths mark the record read.
        /// </summary>
        private void WUlazni_ContentButtonClick(object sender, EventArgs e)
        {
            try
            {
                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id,true);
                if (eracun.ObicanRacun.HasValue)
                {
                    if (eracun.ObicanRacun.Value)
                    {
                        //racun
                        string Poruka = "";

                        List<ReportParams> reportParams = new List<ReportParams>();
                        // The report gets one int parameter, parameter1, set to the row's RacunId.
                        reportParams.Add(new ReportParams("parameter1", typeof(int), ob.RacunId, false));

                        NXLoad.Show("Otvaram pregled računa..Pričekajte molim..", false, true, false);
                        DevExpressReporting.OpenReportByCodes("ERA", "RAC", "001", out Poruka, false, reportParams);
                        NXLoad.Hide();

                        if (!eracun.IsRead)
                        {
                            eracun.IsRead = true;
                            ob.IsRead = true;
                            DataServiceERacun.DSeRacun.UpdateDostavljen(eracun);
                        }

                        return;
                    }
                }
                if (eracun != null)
                {
                    string vrstaPrima = string.Empty;

                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);

                    XDocument doc = new XDocument();

                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem == true)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunDostavljeniXML(eracun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        doc = XDocument.Parse(eracun.Xml);
                    }
                    List<AttachmentIn> privici = eRacunCommunicator.GetListOfAttachments(doc, true);
                    // Only the first attachment is opened. With no attachments, nothing opens, but
                    // the record is still marked read below.
                    if (privici.Count > 0)
                    {
                        var prv = privici[0];
                        // When FilePath is set, ".pdf.txt" is changed to ".pdf" and slashes are
                        // changed to dashes. For example, "doc.pdf.txt" becomes "doc.pdf", and
                        // "a/doc.pdf" becomes "a-doc.pdf".
                        if (prv.FilePath != "")
                        {
                            string fpath = prv.FilePath;

                            if (fpath.Contains(".pdf.txt"))
                            {
                                fpath = fpath.Replace(".pdf.txt", ".pdf");
                            }

                            fpath = fpath.Replace("/", "-");

                            // The file is started only if its extension is .pdf (in any letter
                            // case) and the file exists; otherwise an error message is shown.
                            if (string.Equals(Path.GetExtension(fpath), ".pdf", StringComparison.OrdinalIgnoreCase) && File.Exists(fpath))
                            {
                                Process.Start(Path.GetFullPath(fpath));
                            }
                            else
                            {
                                NXMsgBox.Show("Nije moguće otvoriti dokument!");
                            }
                        }
                        else
                        {
                            // When FilePath is empty, the Base64 content is written to a new .pdf
                            // in the temp folder. The name is the current time down to
                            // milliseconds, so repeated opens get different names. A false return
                            // shows the same error message.
                            if (!HelpManager.HelpCreateDocsAndFiles.CreateDocumentFromBase64(Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), prv.Base64Value, true))
                            {
                                NXMsgBox.Show("Nije moguće otvoriti dokument!");
                            }
                        }
                    }

                    if (!eracun.IsRead)
                    {
                        eracun.IsRead = true;
                        ob.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateDostavljen(eracun);
                    }

                    

                    NXLoad.Hide();

                    if (vrstaPrima != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + vrstaPrima, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                // The grid and counter refresh have their own catch, so a failure here does not
                // show an error after the document has opened.
                try
                {
                    mainDG.CustDataGrid.Items.Refresh();

                    //refresh brojevi
                    RefreshBrojeve();
                }
                catch { }

               
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Soft-deletes the selected record after a Yes confirmation by setting Aktivan false and
        /// saving. For a plain invoice, the eRacunDokumentZaglavlje row whose Id equals RacunId is
        /// also set inactive, in a separate data context. An error in that second step is only
        /// written to the console, after the success message has already appeared.
        /// </summary>
        private void WUlazni_ContentButtonClickDelete(object sender, EventArgs e)
        {

            try
            {
                if (mainDG.CustDataGrid.SelectedItem == null)
                {
                    return;
                }

                var ob = (mainDG.CustDataGrid.SelectedItem as eRacun_Dostavljen);
                if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabrani račun?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var eracun = DataServiceERacun.DSeRacun.GetDostavljenById(ob.Id,true);
                    eracun.Aktivan = false;
                    DataServiceERacun.DSeRacun.UpdateDostavljen(eracun);
                    NXMsgBox.Show("Račun uspješno izbrisan!");

                    try
                    {

                        if (eracun.ObicanRacun.HasValue)
                        {
                            if (eracun.ObicanRacun.Value)
                            {
                                using (EvvarenDataContext db = new EvvarenDataContext(true))
                                {
                                    int rId = Convert.ToInt32(eracun.RacunId);
                                    var rac = db.eRacunDokumentZaglavlje.Where(x => x.Id == rId).FirstOrDefault();
                                    if (rac != null)
                                    {
                                        rac.Aktivan = false;
                                        db.SaveChanges();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exInn)
                    {
                        Console.WriteLine("Greška:" + exInn.Message);
                    }
                    // Reloads the list from the database after the deletion. On a No answer, only
                    // the grid items are refreshed.
                    LoadData();
                }

                mainDG.CustDataGrid.Items.Refresh();

            }
            catch
            {

            }

        }
        /// <summary>
        /// Unread rows are shown bold. The text colour follows MerDocumentProcessStatusId: 1 is
        /// red, 0 green, 4 blue, and any other value, including null, is black. Both weight and
        /// colour are set on every path, so a row container reused for another item never keeps the
        /// previous styling.
        /// </summary>
        private void DgModules_LoadingRow(object sender, DataGridRowEventArgs e)
        {

            try
            {
                DataGridRow row = e.Row;
                var dos = (row.DataContext as eRacun_Dostavljen);

                if (!dos.IsRead)
                {
                    row.FontWeight = System.Windows.FontWeights.Bold;
                }
                else
                {
                    row.FontWeight = System.Windows.FontWeights.Normal;
                }

                if (dos.MerDocumentProcessStatusId != null && dos.MerDocumentProcessStatusId == 1)
                {
                    e.Row.Foreground = Brushes.Red;
                }
                else if (dos.MerDocumentProcessStatusId != null && dos.MerDocumentProcessStatusId == 0)
                {
                    e.Row.Foreground = Brushes.Green;
                }
                else if (dos.MerDocumentProcessStatusId != null && dos.MerDocumentProcessStatusId == 4)
                {
                    e.Row.Foreground = Brushes.Blue;
                }
                else
                {
                    e.Row.Foreground = Brushes.Black;
                }
            }
            catch
            {

            }
        }
        #endregion


        #region BACKGROUNDWORKER
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {

        }
        #endregion

        #region SELECTION CHANGED
        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region FUNCIJE
        private void FocusHandling()
        {

        }
        private void Osvjezi()
        {
            LoadData();
        }
        #endregion

        #region LOAD DATA
        /// <summary>
        /// Reads the delivered records with GetAllDostavljeni(true), rebinds the grid and refreshes
        /// the main window counters. Errors are shown through ShowException, using the context text
        /// given here.
        /// </summary>
        void LoadData()
        {
            try
            {
                GC.Collect();

                List<DataEvvarenMain.eRacun_Dostavljen> lista = DataServiceERacun.DSeRacun.GetAllDostavljeni(true);
                OfflineRefreshData(lista);

                RefreshBrojeve();
                GC.Collect();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }
        /// <summary>
        /// A null argument keeps the current contents of oc and only rebinds. A list argument
        /// replaces the contents of oc first.
        /// </summary>
        void OfflineRefreshData(List<DataEvvarenMain.eRacun_Dostavljen> a = null)
        {
            if (a != null)
            {
                if (oc != null)
                {
                    oc.Clear();

                    try
                    {
                        // If adding fails partway, oc keeps the rows added so far, and they are
                        // still bound below after the error message.
                        foreach (var row in a)
                        {
                            oc.Add(row);
                        }
                    }
                    catch (Exception ex)
                    {
                        NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }

            if (oc != null)
            {

                // The cast holds because WPF's default view over an IList is a ListCollectionView.
                // Because oc.ToList() is a new list each time, every call gets a new view instead
                // of the one already bound.
                cv = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(oc.ToList());
                mainDG.CustDataGrid.ItemsSource = cv;

                Console.WriteLine();
            }


        }
        #endregion
        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnBrisiSve_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// LoadData catches and reports its own errors, so this catch only covers anything outside
        /// it.
        /// </summary>
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Marks every active unread record as read with a single SQL update, after a Yes
        /// confirmation. Errors are only written to the console.
        /// </summary>
        private void btnOznaciSveProcitano_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NXMsgBox.Show("Jeste li sigurni da želite sve račune postaviti kao pročitane?", "Računi?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData)))
                    {
                        cmd.Connection.Open();
                        // The WHERE clause matches only active unread rows, so deleted records are
                        // left alone and the count covers only rows changed now. For example,
                        // three unread active records give 3, which triggers a reload so their
                        // bold styling goes away.
                        cmd.CommandText = "UPDATE eracun_dostavljen set IsRead = 1 where aktivan = 1 and IsRead = 0";
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                            LoadData();
                        }
                        else
                        {
                            // When no rows were unread, the same success notice is shown, but the
                            // list is not reloaded.
                            NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
