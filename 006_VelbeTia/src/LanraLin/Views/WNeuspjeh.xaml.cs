/*
 * Shows the eracun_Neuspjeli records in a custom data grid and lets the user open the first
 * attachment, browse all attachments, export the XML, soft-delete a record or mark every unread
 * record as read. The constructor configures the grid and wires its button events, then loads the
 * data. LoadData fetches the records, OfflineRefreshData copies them into oc and binds a view of a
 * snapshot list to the grid, and RefreshBrojeve asks the main window to update its counts. Each
 * row action re-reads the full record by the selected row's Id and parses its XML either from the
 * file system or from the record's Xml column. Opening a document also marks the record as read in
 * the database and on the grid item, so the row loses its bold font after the grid refreshes.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceERacun;
using eRacunAPI;
using HelpManager;
using Microsoft.Win32;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace LanraLin.Views
{
    public partial class WNeuspjeh : UserControl
    {
        /// <summary>
        /// Set to LoadData in the constructor before the first load.
        /// </summary>
        public HelpManager.HelpEnums.DatabaseActions DbActions { get; set; }
        public string NameOfUserControl { get; set; }
        /// <summary>
        /// Holds the records last loaded; OfflineRefreshData clears and refills it, and the grid
        /// view is built over a copy of it.
        /// </summary>
        private ObservableCollection<dynamic> oc = new ObservableCollection<dynamic>();
        private BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Default collection view over the snapshot list that is currently the grid's ItemsSource;
        /// it is replaced on every reload.
        /// </summary>
        private ListCollectionView cv;
        private string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";
        public WNeuspjeh()
        {
            InitializeComponent();
            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            LanraLin.Views.DataGrids.DGNeuspjeli dgNeuspjeli = new LanraLin.Views.DataGrids.DGNeuspjeli();

            // Licence 57 gates XML export: without it the export button is collapsed, and the
            // click handler checks the same licence again.
            if (!LicenceStatics.CheckLicence(57, false))
            {
                dgNeuspjeli.btnIzvozXML.Visibility = Visibility.Collapsed;
            }

            // The grid is assigned again at the start of the region below, before its events are
            // wired, so attaching handlers is unaffected.
            mainDG.CustDataGrid = dgNeuspjeli;

            #region Inicijalizacija custom datagrida
            mainDG.CustDataGrid = dgNeuspjeli;
            // LoadingRow styles each row as it is generated, so read state shows as font weight.
            mainDG.CustDataGrid.LoadingRow += DgModules_LoadingRow;
            ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).ContentButtonClickDelete += WUlazni_ContentButtonClickDelete;
            ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).ContentButtonClick += WUlazni_ContentButtonClick;
            ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).ContentButtonClickPrivitak += WUlazni_ContentButtonClickPrivitak;
            ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).ContentButtonClickIzvoz += WUlazni_ContentButtonClickIzvoz;
            ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).ContentButtonClickCheckStatus += WPoslani_ContentButtonClickCheckStatus;
            // Hidden-column and sorted-column preferences are keyed by the current user's
            // KorisnikID plus the grid's identifier, so each user keeps a separate layout per
            // grid.
            mainDG.CustDataGrid.SelectionChanged += MainDG_CustomGridSelectionChanged;

            // The status-check button is shown only to SUPERADMIN users.
            if (!VizitUserData.ERacunStatic.SUPERADMIN)
            {
                ((LanraLin.Views.DataGrids.DGNeuspjeli)(object)mainDG.CustDataGrid).btnProvjeriStatus.Visibility = Visibility.Collapsed;
            }

            mainDG.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.DataGridIdentifier);
            // Reads the stored layout now and subscribes the static save handlers so later changes
            // the user makes are written back.
            mainDG.WriteHiddenColumnsInDatabase += VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;
            mainDG.ReadListSortedColumns = VizitUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.GuidId);
            mainDG.WriteSortedColumnsInDatabase += VizitUserData.EvvarenStatic.SaveSortedColumnsEvent;

            #endregion

            DbActions = HelpEnums.DatabaseActions.LoadData;
            // Runs before LoadData, so anything it prepares is in place before the first fetch.
            LoadNeuspjeliUDostavljeni();
            LoadData();

            // Focuses the grid and selects the first row; selecting index 0 is wrapped in try
            // because the grid may be empty.
            mainDG.Focus();
            try
            {
                mainDG.CustDataGrid.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        private void WPoslani_ContentButtonClickCheckStatus(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                // Any exception is reported to the user in an error box.
                NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void LoadNeuspjeliUDostavljeni()
        {
            try
            {
            }
            catch
            {
            }
        }

        private void WUlazni_ContentButtonClickIzvoz(object sender, EventArgs e)
        {
            try
            {
                // Stops the export when licence 57 is missing, repeating the check that hid the
                // button at startup.
                if (!LicenceStatics.CheckLicence(57, true))
                {
                    return;
                }

                // Fetches the full record by the Id of the selected row; the grid rows are
                // eracun_Neuspjeli items, while the full record is an eRacun_Neuspjeh.
                eRacun_Neuspjeh getRacun = DataServiceERacun.DSeRacun.GetNeuspjeliById(((mainDG.CustDataGrid.SelectedItem as eracun_Neuspjeli).Id), true);

                if (getRacun != null)
                {
                    var errMsg = string.Empty;
                    XDocument doc = new XDocument();
                    // When the setting is on, the XML is loaded from the file system location
                    // instead of the record's Xml column; both paths end in a parsed XDocument.
                    if (VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunNeuspjeliXML(getRacun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        doc = XDocument.Parse(getRacun.Xml);
                    }

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // The default file name is the trimmed document number with slashes and
                    // backslashes replaced, e.g. "12/1/1" becomes "12-1-1.xml", because those
                    // characters would be read as folder separators.
                    saveFileDialog.FileName = getRacun.BrojDokumenta.Trim() + ".xml";
                    saveFileDialog.FileName = saveFileDialog.FileName.Replace("/", "-").Replace("\\", "-");
                    bool? result = saveFileDialog.ShowDialog();
                    // A cancelled or closed dialog returns false or null, and nothing is saved.
                    if (result == null || result == false)
                    {
                        return;
                    }
                    doc.Save(saveFileDialog.FileName);

                    NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);

                    if (errMsg != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides the loader in case an exception was raised while it was showing, then
                // reports the message.
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void WUlazni_ContentButtonClickDelete(object sender, EventArgs e)
        {
            try
            {
                // Without a selected row there is no Id to act on.
                if (mainDG.CustDataGrid.SelectedItem == null)
                    return;

                if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabrani račun?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    eRacun_Neuspjeh getRacun = DataServiceERacun.DSeRacun.GetNeuspjeliById(((mainDG.CustDataGrid.SelectedItem as eracun_Neuspjeli).Id), true);

                    // Deletion is soft: the record stays in the database with Aktivan set to false
                    // and is updated instead of removed.
                    getRacun.Aktivan = false;
                    DataServiceERacun.DSeRacun.UpdateNeuspjeh(getRacun);

                    NXMsgBox.ShowAutoHide("Račun uspješno izbrisan!", "Račun!", 1);
                    RefreshBrojeve();
                }

                // Reloads the list whether or not the user confirmed the deletion.
                LoadData();
            }
            catch { }
        }

        private void DgModules_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow row = e.Row;
                // Unread rows are bold and read rows normal; rows whose DataContext is not an
                // eracun_Neuspjeli raise an exception that is caught, leaving their font weight
                // unchanged.
                if (!((row.DataContext as eracun_Neuspjeli)).IsRead)
                {
                    row.FontWeight = FontWeights.Bold;
                }
                else
                {
                    row.FontWeight = FontWeights.Normal;
                }
            }
            catch
            {
            }
        }

        private void WUlazni_ContentButtonClickPrivitak(object sender, EventArgs e)
        {
            try
            {
                // Keeps the grid item so its IsRead can be updated alongside the database record.
                eracun_Neuspjeli tmp = (mainDG.CustDataGrid.SelectedItem as eracun_Neuspjeli);

                eRacun_Neuspjeh getRacun = DataServiceERacun.DSeRacun.GetNeuspjeliById((tmp.Id), true);

                if (getRacun != null)
                {
                    var errMsg = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument doc = new XDocument();
                    // Reads the storage choice and folder from evvarenPostavke.PostavkeERacun,
                    // while the export and open handlers read SpremajRacuneNaFileSystem and
                    // eracunFileSystemLokacija.
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem == true)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunNeuspjeliXML(getRacun.Id, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun));
                    }
                    else
                    {
                        doc = XDocument.Parse(getRacun.Xml);
                    }

                    // Extracts every attachment embedded in the document and shows them all in the
                    // Privici window.
                    List<AttachmentIn> listOfAttachments = eRacunCommunicator.GetListOfAttachments(doc, true);

                    Privici win = new Privici(false, listOfAttachments);
                    win.ShowDialog();
                    // After the window closes, the record is marked read once, both in the
                    // database and on the grid item, so the row's bold font clears on refresh.
                    if (!getRacun.IsRead)
                    {
                        getRacun.IsRead = true;
                        tmp.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateNeuspjeh(getRacun);
                    }
                    NXLoad.Hide();

                    if (errMsg != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    GC.Collect();
                }

                // Refreshing the items regenerates the rows, so LoadingRow applies the updated
                // read state.
                mainDG.CustDataGrid.Items.Refresh();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void WUlazni_ContentButtonClick(object sender, EventArgs e)
        {
            try
            {
                eracun_Neuspjeli tmp = (mainDG.CustDataGrid.SelectedItem as eracun_Neuspjeli);

                eRacun_Neuspjeh getRacun = DataServiceERacun.DSeRacun.GetNeuspjeliById((tmp.Id), true);

                if (getRacun != null)
                {
                    var errMsg = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument doc = new XDocument();
                    if(VizitUserData.ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        doc = XDocument.Parse(DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunNeuspjeliXML(getRacun.Id, VizitUserData.ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        doc = XDocument.Parse(getRacun.Xml);
                    }
                    
                    List<AttachmentIn> listOfAttachments = eRacunCommunicator.GetListOfAttachments(doc, true);

                    // Only the first attachment is opened; a document without attachments is still
                    // marked read.
                    if(listOfAttachments.Count > 0)
                    {
                        AttachmentIn a = listOfAttachments[0];

                        // An attachment with a file path is opened from that path; otherwise its
                        // Base64 content is written to a temporary PDF.
                        if (a.FilePath != "")
                        {
                            string path = a.FilePath;
                            // A name ending in ".pdf.txt" is opened as ".pdf", e.g.
                            // "racun.pdf.txt" becomes "racun.pdf", so the shell picks the PDF
                            // viewer.
                            if (path.Contains(".pdf.txt"))
                            {
                                path = path.Replace(".pdf.txt", ".pdf");
                            }

                            path = path.Replace("/", "-");
                            // Process.Start opens the path with the program associated with its
                            // extension.
                            Process.Start(path);
                        }
                        else if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(System.IO.Path.Combine(System.IO.Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), a.Base64Value, true))
                        {
                            // The temporary file name is the current time down to milliseconds, so
                            // repeated opens write separate files; a failed create shows this
                            // message.
                            NXMsgBox.Show("Nije moguće otvoriti dokument!");
                        }
                    }

                    if (!getRacun.IsRead)
                    {
                        getRacun.IsRead = true;
                        tmp.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdateNeuspjeh(getRacun);
                    }
                    NXLoad.Hide();

                    if (errMsg != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                mainDG.CustDataGrid.Items.Refresh();
                // The open action changes read state, so the main window's counts are updated.
                RefreshBrojeve();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show("Nije moguće otvoriti dokument!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Delegates to the main window's RefreshBrojeve; if the main window is not a Main
        /// instance, the resulting exception is only written to the console.
        /// </summary>
        private void RefreshBrojeve()
        {
            try
            {
                (Application.Current.MainWindow as Main).RefreshBrojeve();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e)
        {
        }

        private void FocusHandling()
        {
        }

        #region Metode

        private void Osvjezi()
        {
            LoadData();
        }

        /// <summary>
        /// Fetches the records, rebinds the grid and updates the main window's counts, with garbage
        /// collection before and after the fetch.
        /// </summary>
        private void LoadData()
        {
            try
            {
                GC.Collect();
                var racuni = DataServiceERacun.DSeRacun.GetAllNeuspjeli(true);

                OfflineRefreshData(racuni);

                RefreshBrojeve();

                GC.Collect();
            }
            catch (Exception ex)
            {
                // Errors are turned into a logged message by HelpLogData and shown to the user.
                NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }

        /// <summary>
        /// With a list, oc is cleared and refilled from it; with null, the grid is simply rebound
        /// to what oc already holds.
        /// </summary>
        private void OfflineRefreshData(List<eracun_Neuspjeli> a = null)
        {
            if (a != null)
            {
                if (oc != null)
                {
                    oc.Clear();
                    try
                    {
                        foreach (var item in a)
                        {
                            oc.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If adding an item fails, the items added so far stay in oc and are still
                        // bound below.
                        NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }

            if (oc != null)
            {
                // The view wraps a new list copied from oc, so later changes to oc reach the grid
                // only when this method runs again.
                cv = (ListCollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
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

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Manual refresh; exceptions are caught here and not reported.
                LoadData();
            }
            catch (Exception)
            {
            }
        }

        private void btnOznaciSveProcitano_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NXMsgBox.Show("Jeste li sigurni da želite sve račune postaviti kao pročitane?", "Računi?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Marks all active, unread records as read in one SQL update on the data
                    // connection instead of record by record.
                    using (SqlCommand sccmd = new SqlCommand("", new SqlConnection(ConnectionStringData.ConnStrEvvarenData)))
                    {
                        sccmd.Connection.Open();
                        sccmd.CommandText = "UPDATE eracun_neuspjeh set IsRead = 1 where aktivan = 1 and IsRead = 0";
                        // Reloads only when at least one row changed; when none were unread the
                        // same success message is shown without a reload.
                        if (sccmd.ExecuteNonQuery() > 0)
                        {
                            NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                            LoadData();
                        }
                        else
                        {
                            NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                        }
                    }
                }
            }
            catch { }
        }
    }
}
