/*
 * A WPF user control that lists sent e-invoice records (eRacun_Poslani) in a custom data grid and
 * lets the user open the first attachment, browse all attachments, export the invoice XML, or
 * delete a record by marking it inactive. The constructor builds the grid, wires its button events
 * to the handlers here, hides buttons depending on licence and user flags, restores saved hidden
 * and sorted columns, then loads data. LoadData fetches every record, copies them into oc and
 * binds a freshly built view to the grid. Each action handler re-fetches the selected record by Id
 * before using it, and the open handlers mark it read, save it and refresh the grid so the unread
 * styling updates.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Xml.Linq;
using DataEvvarenMain;
using DataServiceAttached;
using DataServiceERacun;
using eRacunAPI;
using HelpManager;
using VizitUserData;
using NXControlLibrary.UserControls;


namespace LanraLin.Views
{
    public partial class WPoslani : UserControl
    {
        /// <summary>
        /// The view currently bound as the grid's ItemsSource; it is replaced on every
        /// OfflineRefreshData call rather than updated in place.
        /// </summary>
        ListCollectionView cv = null;

        public HelpManager.HelpEnums.DatabaseActions DbActions { get; set; }

        public string NameOfUserControl { get; set; }

        /// <summary>
        /// Holds the last loaded records. The grid is bound to a copy made with oc.ToList(), so
        /// later changes to oc reach the grid only when the view is rebuilt.
        /// </summary>
        private ObservableCollection<object> oc = new ObservableCollection<object>();

        private BackgroundWorker bw = new BackgroundWorker();

        private string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        public WPoslani()
        {
            InitializeComponent();

            bw.DoWork += new DoWorkEventHandler(this.Bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw_RunWorkerCompleted);
            // A new DGPoslani grid is created per control instance. CheckLicence gets false here
            // and true in the export handler; here a failed check only collapses the export
            // button.
            LanraLin.Views.DataGrids.DGPoslani dg = new LanraLin.Views.DataGrids.DGPoslani();

            if (!LicenceStatics.CheckLicence(57, false))
            {
                dg.btnIzvozXML.Visibility = System.Windows.Visibility.Collapsed;
            }

            // The grid must be assigned before the subscriptions below, which all reach it through
            // mainDG.CustDataGrid cast back to DGPoslani.
            this.mainDG.CustDataGrid = dg;

            this.mainDG.CustDataGrid.LoadingRow += DgModules_LoadingRow;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClickDelete += WUlazni_ContentButtonClickDelete;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClick += WUlazni_ContentButtonClick;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClickOtkazi += WUlazni_ContentButtonClickOtkazi;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClickIzvoz += WUlazni_ContentButtonClickIzvoz;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClickCheckStatus += WPoslani_ContentButtonClickCheckStatus;
            (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).ContentButtonClickPrivitak += WUlazni_ContentButtonClickPrivitak;

            if (VizitUserData.ERacunStatic.SUPERADMIN == false)
            {
                (this.mainDG.CustDataGrid as LanraLin.Views.DataGrids.DGPoslani).btnProvjeriStatus.Visibility = System.Windows.Visibility.Collapsed;
            }


            this.mainDG.CustDataGrid.SelectionChanged += MainDG_CustomGridSelectionChanged;


            // Hidden columns are keyed by the user's KorisnikID and the grid's DataGridIdentifier,
            // while sort settings use the grid's GuidId; both are read here and written back
            // through the static save handlers that mainDG raises.
            this.mainDG.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.DataGridIdentifier);
            this.mainDG.WriteHiddenColumnsInDatabase += VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;

            //SAVING SORTING.
            this.mainDG.ReadListSortedColumns = VizitUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDG.CustDataGrid.GuidId);
            this.mainDG.WriteSortedColumnsInDatabase += VizitUserData.EvvarenStatic.SaveSortedColumnsEvent;


            DbActions = HelpManager.HelpEnums.DatabaseActions.None;
            LoadData();
            this.mainDG.Focus();

            // Preselects the first row; any exception from this is swallowed so construction still
            // completes.
            try
            {
                this.mainDG.CustDataGrid.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void WPoslani_ContentButtonClickCheckStatus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exports the selected invoice's XML to a file the user picks. The XML comes from the file
        /// system store when SpremajRacuneNaFileSystem is set, otherwise from the record's Xml
        /// field, and is parsed into an XDocument before saving. A failed licence 57 check returns
        /// without doing anything else.
        /// </summary>
        private void WUlazni_ContentButtonClickIzvoz(object sender, EventArgs e)
        {
            try
            {

                if (!LicenceStatics.CheckLicence(57, true))
                {
                    return;
                }

                DataEvvarenMain.eRacun_Poslani racun = (this.mainDG.CustDataGrid.SelectedItem as DataEvvarenMain.eRacun_Poslani);
                // If no row is selected, racun is null and racun.Id throws; the catch shows the
                // exception message.
                racun = DataServiceERacun.DSeRacun.GetPoslaniByID(racun.Id, true);

                if (racun != null)
                {
                    string exception = string.Empty;

                    XDocument xDoc = new XDocument();

                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        xDoc = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunPoslaniXML(racun.Id, ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        xDoc = XDocument.Parse(racun.Xml);
                    }

                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    saveFileDialog.FileName = racun.BrojDokumenta.Trim() + ".xml";
                    // Slashes in the document number would be read as folder separators, so both
                    // kinds become hyphens, e.g. "12/1/1" gives "12-1-1.xml".
                    saveFileDialog.FileName = saveFileDialog.FileName.Replace("/", "-").Replace("\\", "-");

                    if (saveFileDialog.ShowDialog() == true)
                    {
                        xDoc.Save(saveFileDialog.FileName);
                        NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);

                        if (exception != string.Empty) NXMsgBox.Show("Došlo je do pogreške: " + exception, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                }


            }
            catch (Exception x)
            {
                NXLoad.Hide();
                NXMsgBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Asks the main window to refresh its counters. If MainWindow is not a Main, the cast
        /// gives null and the call throws, which is only written to the console.
        /// </summary>
        private void RefreshBrojeve()
        {
            try
            {
                (Application.Current.MainWindow as Main).RefreshBrojeve();
            }
            catch (Exception x)
            {
                Console.WriteLine(x.Message);
            }

        }

        private void WUlazni_ContentButtonClickOtkazi(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unread rows are shown bold. Both branches set the weight explicitly so a row container
        /// reused for another item does not keep the previous item's weight. A DataContext that is
        /// not an eRacun_Poslani throws inside the try and is ignored.
        /// </summary>
        private void DgModules_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow row = e.Row;

                if ((row.DataContext as eRacun_Poslani).IsRead == false)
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

        /// <summary>
        /// Shows all attachments of the selected invoice in a modal Privici dialog. Here the
        /// storage choice reads PohraniXMLRacuneNaFileSystem from the settings object, with null
        /// treated like false, and LokacijaXMLEracun as the location. The other handlers use
        /// ERacunStatic.SpremajRacuneNaFileSystem and eracunFileSystemLokacija instead.
        /// </summary>
        private void WUlazni_ContentButtonClickPrivitak(object sender, EventArgs e)
        {
            try
            {

                DataEvvarenMain.eRacun_Poslani racun = (this.mainDG.CustDataGrid.SelectedItem as DataEvvarenMain.eRacun_Poslani);
                racun = DataServiceERacun.DSeRacun.GetPoslaniByID(racun.Id, true);

                if (racun != null)
                {
                    string exception = string.Empty;

                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);

                    XDocument xDoc = new XDocument();

                    if (ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem != null)
                    {
                        if (ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value == true)
                        {
                            xDoc = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunPoslaniXML(racun.Id, ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun));
                        }
                        else
                        {
                            xDoc = XDocument.Parse(racun.Xml);
                        }

                    }
                    else
                    {
                        xDoc = XDocument.Parse(racun.Xml);
                    }

                    List<AttachmentIn> aList = eRacunCommunicator.GetListOfAttachments(xDoc, true);

                    Privici privici = new Privici(false, aList);
                    // ShowDialog blocks until the dialog closes, so the read flag below is saved
                    // only after the user has viewed the attachments.
                    privici.ShowDialog();

                    if (racun.IsRead == false)
                    {
                        racun.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdatePoslani(racun);
                    }

                    NXLoad.Hide();

                    if (exception != string.Empty) NXMsgBox.Show("Došlo je do pogreške: " + exception, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);

                    System.GC.Collect();
                }

                // Items.Refresh regenerates the rows, so LoadingRow runs again and reapplies the
                // bold or normal weight.
                this.mainDG.CustDataGrid.Items.Refresh();

            }
            catch (Exception x)
            {
                NXLoad.Hide();
                NXMsgBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Opens only the first attachment of the selected invoice. An attachment with a FilePath
        /// is opened from that path. Otherwise its Base64 content is written by
        /// CreateDocumentFromBase64 to a timestamped PDF in the temp folder, and a false result
        /// shows an error.
        /// </summary>
        private void WUlazni_ContentButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataEvvarenMain.eRacun_Poslani racun = (this.mainDG.CustDataGrid.SelectedItem as DataEvvarenMain.eRacun_Poslani);
                DataEvvarenMain.eRacun_Poslani racunLoaded = DataServiceERacun.DSeRacun.GetPoslaniByID(racun.Id, true);

                if (racunLoaded != null)
                {
                    string exception = string.Empty;

                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);

                    XDocument xDoc = new XDocument();

                    if (ERacunStatic.SpremajRacuneNaFileSystem)
                    {
                        xDoc = XDocument.Parse(SaveAndFetchDocuments.GetSavedERacunPoslaniXML(racunLoaded.Id, ERacunStatic.eracunFileSystemLokacija));
                    }
                    else
                    {
                        xDoc = XDocument.Parse(racunLoaded.Xml);
                    }

                    List<AttachmentIn> aList = eRacunCommunicator.GetListOfAttachments(xDoc, true);

                    if (aList.Count > 0)
                    {
                        AttachmentIn a = aList[0];

                        if (a.FilePath != "")
                        {
                            string path = a.FilePath;

                            // A stored name such as "racun.pdf.txt" is turned into "racun.pdf" so
                            // the extension check below accepts it.
                            if (path.Contains(".pdf.txt"))
                            {
                                path = path.Replace(".pdf.txt", ".pdf");
                            }

                            path = path.Replace("/", "-");

                            // The file is started with the shell's default handler only if it
                            // exists and its extension is .pdf in any letter case; anything else
                            // shows the error message.
                            if (string.Equals(System.IO.Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase) && File.Exists(path))
                            {
                                Process.Start(path);
                            }
                            else
                            {
                                NXMsgBox.Show("Nije moguće otvoriti dokument!");
                            }
                        }
                        else
                        {
                            // The millisecond timestamp in the name keeps files from separate
                            // opens apart, so an earlier temp file is not overwritten.
                            if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(System.IO.Path.Combine(System.IO.Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), a.Base64Value, true))
                            {
                                NXMsgBox.Show("Nije moguće otvoriti dokument!");
                            }
                        }

                    }

                    if (racunLoaded.IsRead == false)
                    {
                        racunLoaded.IsRead = true;
                        // racun is the grid's own item and racunLoaded is the fetched copy.
                        // Setting both lets the grid refresh below show the row in normal weight,
                        // while the fetched copy is the one that is saved.
                        racun.IsRead = true;
                        DataServiceERacun.DSeRacun.UpdatePoslani(racunLoaded);
                    }

                    NXLoad.Hide();

                    if (exception != string.Empty) NXMsgBox.Show("Došlo je do pogreške: " + exception, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);

                }

                this.mainDG.CustDataGrid.Items.Refresh();

            }
            catch (Exception x)
            {
                NXLoad.Hide();
                NXMsgBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Deletion keeps the record: the freshly fetched copy gets Aktivan = false, is saved, and
        /// the list is reloaded. Every exception, including a failed fetch or save, is swallowed
        /// with no message.
        /// </summary>
        private void WUlazni_ContentButtonClickDelete(object sender, EventArgs e)
        {
            try
            {
                if (this.mainDG.CustDataGrid.SelectedItem == null)
                {
                    return;
                }

                if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabrani račun?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DataEvvarenMain.eRacun_Poslani racun = (this.mainDG.CustDataGrid.SelectedItem as DataEvvarenMain.eRacun_Poslani);
                    racun = DataServiceERacun.DSeRacun.GetPoslaniByID(racun.Id, true);
                    racun.Aktivan = false;
                    DataServiceERacun.DSeRacun.UpdatePoslani(racun);
                    NXMsgBox.Show("Račun uspješno izbrisan!");
                    LoadData();
                }
            }
            catch
            {
            }
        }

        private void Bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        private void Bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }



        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e)
        {
        }

        private void FocusHandling()
        {

        }

        private void Osvjezi()
        {
            LoadData();
        }

        /// <summary>
        /// Fetches all records, pushes them into oc and rebinds the grid, then refreshes the main
        /// window's counters. Errors are shown through HelpLogData.ShowException with a context
        /// label. GC.Collect runs before and after the load.
        /// </summary>
        private void LoadData()
        {
            try
            {
                System.GC.Collect();

                List<DataEvvarenMain.eRacun_Poslani> loadResult = DataServiceERacun.DSeRacun.GetAllPoslani(true);

                OfflineRefreshData(loadResult);

                RefreshBrojeve();

                System.GC.Collect();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }

        /// <summary>
        /// With the default null list, oc keeps its contents and only the view is rebuilt. If
        /// copying fails partway, the error is shown and the view is still rebuilt from the items
        /// already added.
        /// </summary>
        private void OfflineRefreshData(List<DataEvvarenMain.eRacun_Poslani> list = null)
        {
            if (list != null && oc != null)
            {
                oc.Clear();

                try
                {
                    foreach (DataEvvarenMain.eRacun_Poslani item in list)
                    {
                        oc.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (oc != null)
            {
                // GetDefaultView over a List<T> yields a ListCollectionView because List<T>
                // implements IList, which this cast relies on.
                cv = (ListCollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
                this.mainDG.CustDataGrid.ItemsSource = cv;
                Console.WriteLine();
            }
        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnBrisiSve_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Reloads and shows a short auto-hiding confirmation. LoadData reports its own errors, so
        /// this catch only covers what escapes it, such as the message box call.
        /// </summary>
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData();
                NXMsgBox.ShowAutoHide("Računi osvježeni...", "Računi", 1);
            }
            catch (Exception)
            {

            }
        }
    }
}
