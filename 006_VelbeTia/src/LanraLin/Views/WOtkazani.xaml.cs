/*
 * Lists cancelled e-invoice records (eRacun_Otkazani) in a custom data grid and handles its
 * per-row actions: open the first attachment, browse all attachments, export the XML and
 * deactivate a record. The constructor builds a DGOtkazani grid, subscribes to its button events
 * and column-persistence hooks, then calls LoadData. LoadData fetches the records into the oc
 * collection and binds the grid to a view over a list copy of it. Opening attachments marks the
 * record read and saves it, and Items.Refresh re-runs LoadingRow so the row loses its bold font.
 * Several actions call RefreshBrojeve so the main window updates its counters.
 */
namespace LanraLin.Views {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Microsoft.Win32;
    using NXControlLibrary.UserControls;
    using DataEvvarenMain;
    using VizitUserData;
    using eRacunAPI;
    using LanraLin.Views.DataGrids;
    using HelpManager;
    using System.Xml.Linq;
    using System.Diagnostics;
    using System.IO;
    
    /// <summary>
    /// Interaction logic for WOtkazani.xaml
    /// </summary>
    public partial class WOtkazani : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Holds the most recent fetch; OfflineRefreshData clears and refills it, but the grid
        /// binds to a view over a list copy, so later changes to oc show only after a new view is
        /// built.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<object> oc = new System.Collections.ObjectModel.ObservableCollection<object>();
        
        /// <summary>
        /// Replaced with a new view on every OfflineRefreshData call.
        /// </summary>
        private System.Windows.Data.ListCollectionView cv;
        
        private System.ComponentModel.BackgroundWorker bw = new BackgroundWorker();
        
        private string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        public HelpManager.HelpEnums.DatabaseActions DbActions { get; set; }

        public string NameOfUserControl { get; set; }

        public WOtkazani() {
            InitializeComponent();

            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            DGOtkazani dg = new DGOtkazani();

            // When the licence check fails, the export button is collapsed; the export handler
            // still repeats the check with a different second argument.
            if (!LicenceStatics.CheckLicence(57, false)) {
                dg.btnIzvozXML.Visibility = Visibility.Collapsed;
            }

            // The grid must be assigned first, because the event subscriptions and the
            // DataGridIdentifier and GuidId lookups below all go through CustDataGrid.
            mainDG.CustDataGrid = dg;

            mainDG.CustDataGrid.LoadingRow += DgModules_LoadingRow;
            (this.mainDG.CustDataGrid as DGOtkazani).ContentButtonClickDelete += new System.EventHandler(this.WUlazni_ContentButtonClickDelete);
            (this.mainDG.CustDataGrid as DGOtkazani).ContentButtonClick += new System.EventHandler(this.WUlazni_ContentButtonClick);
            (this.mainDG.CustDataGrid as DGOtkazani).ContentButtonClickPrivitak += new System.EventHandler(this.WUlazni_ContentButtonClickPrivitak);
            (this.mainDG.CustDataGrid as DGOtkazani).ContentButtonClickIzvoz += new System.EventHandler(this.WUlazni_ContentButtonClickIzvoz);
            this.mainDG.CustDataGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.MainDG_CustomGridSelectionChanged);

            // Hidden columns are read for the current user and this grid's identifier, and changes
            // are written back through the shared static save handler.
            this.mainDG.ReadListOfHiddenColumns = DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.DataGridIdentifier);
            this.mainDG.WriteHiddenColumnsInDatabase += new System.EventHandler<NXControlLibrary.HiddenColumnsEventArgs>(VizitUserData.ERacunStatic.SaveHiddenColumnsEvent);

            // Sorted columns use the grid's GuidId as the key, not DataGridIdentifier.
            this.mainDG.ReadListSortedColumns = VizitUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.GuidId);
            this.mainDG.WriteSortedColumnsInDatabase += new System.EventHandler<NXControlLibrary.HiddenColumnsEventArgs>(VizitUserData.EvvarenStatic.SaveSortedColumnsEvent);

            DbActions = HelpEnums.DatabaseActions.Idle;

            // Data is loaded before the first row is selected; any exception from setting
            // SelectedIndex is ignored.
            LoadData();

            mainDG.Focus();
            try {
                mainDG.CustDataGrid.SelectedIndex = 0;
            }
            catch {

            }
        }

        private void WUlazni_ContentButtonClickIzvoz(object sender, System.EventArgs e) {
            try
            {
                // Stops here if the licence check fails.
                if (!LicenceStatics.CheckLicence(57, true)) {
                    return;
                }
                // Re-reads the record by the Id of the selected grid item instead of using the
                // bound object.
                eRacun_Otkazani m = DataServiceERacun.DSeRacun.GetOtkazaniById((mainDG.CustDataGrid.SelectedItem as eRacun_Otkazani).Id, true);
                if (m != null)
                {
                    string error = string.Empty;
                    XDocument doc = new XDocument();
                    
                    // XML source rule: only when the setting has a value and it is true is the
                    // file read from the configured location; false or unset both fall back to the
                    // Xml stored on the record.
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                    {
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value)
                        {
                            doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunOtkazaniXML(m.Id, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun));
                        }                            
                        else
                        {
                            doc = XDocument.Parse(m.Xml);
                        }                            
                    }
                    else
                    {
                        doc = XDocument.Parse(m.Xml);
                    }


                    var saveFileDialog = new Microsoft.Win32.SaveFileDialog();

                    // The name comes from the trimmed document number with slashes replaced, so
                    // "12/1/1 " becomes "12-1-1.xml" and the dialog does not read the slashes as
                    // folders.
                    saveFileDialog.FileName = m.BrojDokumenta.Trim() + ".xml";
                    saveFileDialog.FileName = saveFileDialog.FileName.Replace("/", "-").Replace("\\", "-");

                    var t = saveFileDialog.ShowDialog();

                    // A cancelled or closed dialog returns false or null, and nothing is saved.
                    if (!t.HasValue || !t.Value)
                        return;

                    doc.Save(saveFileDialog.FileName);                   
                    NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);

                    if (error != string.Empty)
                        NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK,MessageBoxImage.Error);
                }
            } catch (Exception ex) {
                // Hides any loading overlay before showing the exception message.
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void DgModules_LoadingRow(object sender, DataGridRowEventArgs e) {
            try {
                var row = e.Row;
                // Unread records are drawn bold. If the DataContext is not an eRacun_Otkazani, the
                // cast yields null, the exception is swallowed and the row keeps its default
                // weight.
                if (!(row.DataContext as eRacun_Otkazani).IsRead) {
                    row.FontWeight = FontWeights.Bold;
                }
                else {
                    row.FontWeight = FontWeights.Normal;
                }
            } catch {

            }
        }     

        private void WUlazni_ContentButtonClickPrivitak(object sender, EventArgs e) {
            try {
                var selectedItem = mainDG.CustDataGrid.SelectedItem as eRacun_Otkazani;

                if (selectedItem != null) {
                    string error = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument doc = new XDocument();
                              
                    // Same XML source rule as the export handler: a stored file only when the
                    // setting is true, otherwise the record's Xml.
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                    {
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value)
                        {
                            doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunOtkazaniXML(selectedItem.Id, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun));
                        }                            
                        else
                        {
                            doc = XDocument.Parse(selectedItem.Xml);
                        }                            
                    }
                    else
                    {
                        doc = XDocument.Parse(selectedItem.Xml);
                    }
                   

                    // Attachments are extracted from the parsed XML and shown in a modal window.
                    // The record is marked read only after that window closes.
                    List<AttachmentIn> l = eRacunCommunicator.GetListOfAttachments(doc, true);

                    Privici privitci = new Privici(false, l);
                    privitci.ShowDialog();
                    // Saves only when the record was unread, so repeated views make no further
                    // updates.
                    if (!(selectedItem as eRacun_Otkazani).IsRead) {
                        (selectedItem as eRacun_Otkazani).IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateOtkazani((selectedItem as eRacun_Otkazani));
                    }
                    NXLoad.Hide();

                    if (error != string.Empty)
                        NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // Redraws the rows so LoadingRow applies the new IsRead state.
                this.mainDG.CustDataGrid.Items.Refresh();
            } catch (Exception ex) {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void WUlazni_ContentButtonClick(object sender, EventArgs e) {
            try {
                var selectedItem = mainDG.CustDataGrid.SelectedItem as eRacun_Otkazani;

                if (selectedItem != null) {
                    string error = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument doc = new XDocument();
                    // Unlike the other two handlers, this one picks the XML source from the
                    // ERacunStatic flag and location fields, not from PostavkeERacun.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunOtkazaniXML(selectedItem.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        doc = XDocument.Parse(selectedItem.Xml);
                    }
                    List<AttachmentIn> l = eRacunCommunicator.GetListOfAttachments(doc, true);

                    // Only the first attachment is opened.
                    if (l.Count > 0) {
                        AttachmentIn docToOpen = l[0];

                            // With a file path, a ".pdf.txt" suffix becomes ".pdf" and every "/"
                            // becomes "-", so "a/b.pdf.txt" becomes "a-b.pdf" before the shell
                            // opens it. Otherwise the Base64 content is written to a temp PDF
                            // named by the current time to the millisecond.
                            if (docToOpen.FilePath != "") {
                                string z = docToOpen.FilePath;

                                if (z.Contains(".pdf.txt")) {
                                    z = z.Replace(".pdf.txt", ".pdf");
                                }
                                z = z.Replace("/", "-");
                                Process.Start(z);
                            }
                            else if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), docToOpen.Base64Value, true)) {
                                NXMsgBox.Show("Nije moguće otvoriti dokument!");
                            }
                    }

                    if (!(selectedItem as eRacun_Otkazani).IsRead) {
                        (selectedItem as eRacun_Otkazani).IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateOtkazani((selectedItem as eRacun_Otkazani));
                    }
                    NXLoad.Hide();

                    if (error != string.Empty)
                        NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);

                    // Updates the main window counters, since the read state has just changed.
                    RefreshBrojeve();
                }

                this.mainDG.CustDataGrid.Items.Refresh();
            } catch (Exception ex) {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void WUlazni_ContentButtonClickDelete(object sender, EventArgs e) {
            try
            {
                // Does nothing without a selection.
                if (this.mainDG.CustDataGrid.SelectedItem == null)
                    return;

                if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabrani račun?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                    var selectedItem = mainDG.CustDataGrid.SelectedItem as eRacun_Otkazani;
                    // Deletion is a soft delete: Aktivan is set false and saved. The grid is only
                    // redrawn, not reloaded, so the item stays in the current view until LoadData
                    // runs again.
                    selectedItem.Aktivan = false;
                    DataServiceERacun.DSeRacun.UpdateOtkazani(selectedItem);
                    NXMsgBox.Show("Račun uspješno izbrisan!");
                    RefreshBrojeve();
                }

                // Any exception, including a selection that is not an eRacun_Otkazani, is
                // swallowed without a message.
                this.mainDG.CustDataGrid.Items.Refresh();
            } catch {

            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
                       
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e) {            
                       
        } 

        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e) {
        }         
       
        private void FocusHandling() {
          
        }

        private void Osvjezi() {
            // Reloads the grid through LoadData.
            this.LoadData();
        }

        private void RefreshBrojeve() {
            try {
                (Application.Current.MainWindow as Main).RefreshBrojeve();
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        private void LoadData() {
            try {
                // Fetches the records, rebinds the grid, then updates the counters. A failure at
                // any step is shown with a context label.
                var res = DataServiceERacun.DSeRacun.GetAllOtkazani(true);
                OfflineRefreshData(res); 
                RefreshBrojeve();
            } catch (Exception ex) {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }

        /// <summary>
        /// With a null argument, oc keeps its current contents and only the view is rebuilt. If
        /// enumeration fails partway, oc keeps the items added so far and they are still bound.
        /// </summary>
        private void OfflineRefreshData(IQueryable a = null) {
            if (a != null && oc != null) {
                oc.Clear();
                try {
                    foreach (var item in a) {
                        oc.Add(item);
                    }
                }
                catch (Exception ex) {
                    NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (oc != null) {
                // GetDefaultView on a fresh List yields a ListCollectionView, because the source
                // implements IList.
                cv = CollectionViewSource.GetDefaultView(oc.ToList()) as ListCollectionView;

                this.mainDG.CustDataGrid.ItemsSource = cv;
                Console.WriteLine();
            }
        }

        private void btnFilter_Click(object sender, RoutedEventArgs e) {
            
        }

        private void btnBrisiSve_Click(object sender, RoutedEventArgs e) {
            
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e) {
            try {
                // LoadData already reports its own errors, so this catch only guards against
                // anything that escapes it.
                this.LoadData();                
            } catch (Exception) {

            }
        }

        private void btnOznaciSveProcitano_Click(object sender, RoutedEventArgs e) {
            try {
                if (NXMsgBox.Show("Jeste li sigurni da želite sve račune postaviti kao pročitane?", "Računi?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                    // Marks every cancelled record read in one update. The grid reloads only when
                    // this returns true, and a false result gives no message.
                    bool s = DataServiceERacun.DSeRacun.UpdateOtkazaniProcitano();
                    if (s) {
                        NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                        this.LoadData();
                    }
                }
            } catch {

            }
        }
    }
}
