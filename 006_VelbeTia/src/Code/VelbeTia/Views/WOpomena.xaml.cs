/*
 * Shows eRacun_OpomeneUlazne records in a custom data grid and lets the user open, export, delete
 * or mark them as read. The constructor wires the grid's button and row events and restores the
 * user's hidden and sorted columns before the first LoadData. LoadData fetches the records,
 * refills the shared collection oc, and binds the grid to a fresh view over a copy of it. Open and
 * attachment actions set IsRead and save the record. After that, refreshing the grid makes
 * LoadingRow run again, so unread rows show bold and read rows normal.
 */
using DataEvvarenMain;
using DataServiceERacun;
using eRacunAPI;
using HelpManager;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;
using VizitUserData;
using static HelpManager.HelpEnums;


namespace LanraLin.Views
{
    /// <summary>
    /// Interaction logic for WOpomena.xaml
    /// </summary>
    public partial class WOpomena : UserControl
    {
        /// <summary>
        /// Set to Select in the constructor just before the first load.
        /// </summary>
        public DatabaseActions DbActions { get; set; }
        public string NameOfUserControl { get; set; }

        /// <summary>
        /// Refilled by OfflineRefreshData. The grid is bound to a view over a ToList copy, not to
        /// oc itself, so later changes to oc reach the grid only on the next rebind.
        /// </summary>
        ObservableCollection<object> oc = new();
        ListCollectionView? cv;
        BackgroundWorker bw = new();
        string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";
        public WOpomena()
        {
            InitializeComponent();

            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            DataGrids.DGOpomena dgUlazni = new();
            // Without the XML export licence, the export button of this grid is collapsed.
            if (!LicenceStatics.CheckLicence((int)eRacunLicenceType.eRacun_IzvozULaziniRacun_XML, false))
            {
                dgUlazni.btnIzvozXML.Visibility = Visibility.Collapsed;
            }
            mainDG.CustDataGrid = dgUlazni;
            mainDG.CustDataGrid = dgUlazni;
            // Attached before LoadData binds the items, so rows created on the first bind already
            // get their bold or normal weight.
            mainDG.CustDataGrid.LoadingRow += DgModules_LoadingRow;
            (mainDG.CustDataGrid as DataGrids.DGOpomena).ContentButtonClickDelete += WUlazni_ContentButtonClickDelete;
            (mainDG.CustDataGrid as DataGrids.DGOpomena).ContentButtonClick += WUlazni_ContentButtonClick;
            (mainDG.CustDataGrid as DataGrids.DGOpomena).ContentButtonClickPrivitak += WUlazni_ContentButtonClickPrivitak;

            (mainDG.CustDataGrid as DataGrids.DGOpomena).ContentButtonClickIzvoz += WUlazni_ContentButtonClickPrivitak; //izvoz ide u isto

            LoadDostavljeni();
            mainDG.CustDataGrid.SelectionChanged += MainDG_CustomGridSelectionChanged;
            // Hidden columns are keyed by user id and the grid's DataGridIdentifier. Sorted
            // columns below are keyed by GuidId instead, and each setting has its own save
            // handler.
            mainDG.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.DataGridIdentifier);
            mainDG.WriteHiddenColumnsInDatabase += new EventHandler<NXControlLibrary.HiddenColumnsEventArgs>(ERacunStatic.SaveHiddenColumnsEvent);
            mainDG.ReadListSortedColumns = EvvarenStatic.GetSortedColumnsByOIBAndId(ERacunStatic.evvarenUser.KorisnikID, mainDG.CustDataGrid.GuidId);
            mainDG.WriteSortedColumnsInDatabase += new EventHandler<NXControlLibrary.HiddenColumnsEventArgs>(EvvarenStatic.SaveSortedColumnsEvent);
            DbActions = DatabaseActions.Select;
            LoadData();
            mainDG.Focus();
            // Selecting the first row is wrapped so an empty grid cannot break construction.
            try
            {
                mainDG.CustDataGrid.SelectedIndex = 0;
            }
            catch { }
        }
        /// <summary>
        /// Stops when the licence check fails, then reloads the record by the selected item's
        /// OpomenaID and saves its stored XML as a file. If the selection is not an eRacun_Opomene,
        /// the cast gives null and the catch block shows the error message.
        /// </summary>
        private void WUlazni_ContentButtonClickIzvoz(object? sender, EventArgs e)
        {
            try
            {
                if (!LicenceStatics.CheckLicence((int)eRacunLicenceType.eRacun_IzvozULaziniRacun_XML, true)) //provjera
                {
                    return;
                }
                var opomena = DSeRacun.GetOpomenaByID((mainDG.CustDataGrid.SelectedItem as eRacun_Opomene).OpomenaID, true);
                if (opomena != null)
                {
                    string errMsg = string.Empty;
                    XDocument xmlOpomena = new();
                    var invoiceXml = XDocument.Parse(opomena.XML);


                    Microsoft.Win32.SaveFileDialog sfd = new() { FileName = opomena.BrojOpomene.Trim() + ".xml" };
                    // Slashes in the number would be read as folders, so they become dashes. For
                    // example, "15/3" is proposed as "15-3.xml".
                    sfd.FileName = sfd.FileName.Replace("/", "-").Replace("\\", "-");
                    if (sfd.ShowDialog() == true)
                    {
                        invoiceXml.Save(sfd.FileName);
                        NXMsgBox.ShowAutoHide("Uspjeh!", "Izvoz", 1);
                        if (errMsg != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }
        private void LoadDostavljeni()
        {
        }

        /// <summary>
        /// Passes the call to the main window's RefreshBrojeve. If the main window is not a Main,
        /// the exception is only written to the console, so a failure here never interrupts the
        /// caller.
        /// </summary>
        private void RefreshBrojeve()
        {
            try
            {
                (Application.Current.MainWindow as Main).RefreshBrojeve();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Parses the selected record's XML into its attachment list and shows it in a modal
        /// Privici dialog; the export button is wired here too. With no eRacun_OpomeneUlazne
        /// selected, only the grid refresh runs.
        /// </summary>
        private void WUlazni_ContentButtonClickPrivitak(object? sender, EventArgs e)
        {
            try
            {
                var selItem = (mainDG.CustDataGrid.SelectedItem as eRacun_OpomeneUlazne);

                if (selItem != null)
                {
                    string errMsg = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument xmlInvoice = new();

                    var invoiceList = eRacunCommunicator.GetListOfAttachments(XDocument.Parse(selItem.XML), true);
                    Privici privici = new(false, invoiceList);
                    // ShowDialog blocks, so the record is marked read only after the user closes
                    // the dialog.
                    privici.ShowDialog();
                    //azuriraj isRead
                    if (!selItem.IsRead)
                    {
                        // The flag is set on the bound object before saving, so the Items.Refresh
                        // below rebuilds the row from the updated value and LoadingRow drops the
                        // bold.
                        selItem.IsRead = true;
                        DSeRacun.UpdateOpomeneUlazne(selItem);
                    }
                    NXLoad.Hide();
                    if (errMsg != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                mainDG.CustDataGrid.Items.Refresh();
            }


            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens only the first attachment. Its Base64 content is written to the temp folder under
        /// a .pdf name built from the current time down to milliseconds, so each click gets its own
        /// file. With no attachments, the record is still marked read.
        /// </summary>
        private void WUlazni_ContentButtonClick(object? sender, EventArgs e)
        {
            try
            {
                var selItem = (mainDG.CustDataGrid.SelectedItem as eRacun_OpomeneUlazne);
                if (selItem != null)
                {
                    string errMsg = string.Empty;
                    NXLoad.Show("Otvaranje dokumenta..Pričekajte molim..", false, false, false);
                    XDocument xmlInvoice = new();

                    var invoiceList = eRacunCommunicator.GetListOfAttachments(XDocument.Parse(selItem.XML), true);
                    if (invoiceList.Count > 0)
                    {
                        var att = invoiceList[0];
                        if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + ".pdf"), att.Base64Value, true))
                        {
                            NXMsgBox.Show("Nije moguće otvoriti dokument!");
                        }
                    }
                    //azuriraj isRead
                    if (!selItem.IsRead)
                    {
                        selItem.IsRead = true;
                        DSeRacun.UpdateOpomeneUlazne(selItem);
                    }
                    NXLoad.Hide();
                    if (errMsg != string.Empty)
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + errMsg, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                // Errors here are swallowed apart, so a failed refresh after a successful open
                // shows no message.
                try
                {
                    mainDG.CustDataGrid.Items.Refresh();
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
        /// Deletion is soft: after confirmation the record is saved with Aktivan false and the list
        /// is reloaded. Any exception, including a selection that is not an eRacun_OpomeneUlazne,
        /// is silently swallowed.
        /// </summary>
        private void WUlazni_ContentButtonClickDelete(object? sender, EventArgs e)
        {
            try
            {
                if (mainDG.CustDataGrid.SelectedItem == null)
                {
                    return;
                }

                if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabranu opomenu?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    eRacun_OpomeneUlazne dodano = (mainDG.CustDataGrid.SelectedItem as eRacun_OpomeneUlazne);
                    dodano.Aktivan = false;
                    DSeRacun.UpdateOpomeneUlazne(dodano);
                    NXMsgBox.Show("Račun uspješno izbrisan!");
                    LoadData();
                }
                mainDG.CustDataGrid.Items.Refresh();
            }
            catch { }
        }
        /// <summary>
        /// Sets the weight in both branches, so a row object reused for another item never keeps
        /// the old item's bold. A row whose DataContext is not an eRacun_OpomeneUlazne throws
        /// inside the try and keeps its current weight.
        /// </summary>
        private void DgModules_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow row = e.Row;

                var obj = row.DataContext as eRacun_OpomeneUlazne;
                if (!obj.IsRead)
                {
                    row.FontWeight = FontWeights.Bold;
                }
                else
                {
                    row.FontWeight = FontWeights.Normal;
                }
            }
            catch { }
        }

        private void Bw_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Bw_DoWork(object? sender, DoWorkEventArgs e)
        {
        }

        private void MainDG_CustomGridSelectionChanged(object? sender, EventArgs e)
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
        /// Reload path used at startup, after deletes and by the refresh buttons: fetch records,
        /// rebind the grid, then update the main window. Failures are shown with a context label
        /// instead of being thrown.
        /// </summary>
        private void LoadData()
        {

            try
            {
                var data = DSeRacun.GetAllOpomeneUlazne(true);
                OfflineRefreshData(data);
                RefreshBrojeve();

            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WProtokol -> LoadData()"));
            }
        }

        /// <summary>
        /// Passing null skips the refill and only rebinds the current contents of oc. If
        /// enumeration fails partway, the items already added stay in oc and are still bound below.
        /// </summary>
        private void OfflineRefreshData(IQueryable? a = null)
        {
            if (a != null && oc != null)
            {
                oc.Clear();
                try
                {
                    foreach (var b in a)
                    {
                        oc.Add(b);
                    }
                }
                catch (Exception ex)
                {
                    NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (oc != null)
            {
                // A new default view is made for each fresh list, so each call replaces the
                // previous view and its state. A List gives a ListCollectionView, which is why the
                // cast holds.
                cv = (ListCollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
                mainDG.CustDataGrid.ItemsSource = cv;
                Console.WriteLine(); ;
            }
        }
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
                LoadData();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Marks every record read in one database call. The grid is refreshed and reloaded only
        /// when that call reports success, and exceptions are swallowed.
        /// </summary>
        private void btnOznaciSveProcitano_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NXMsgBox.Show("Jeste li sigurni da želite sve opomene postaviti kao pročitane?", "Opomene?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (DSeRacun.UpdateOpomeneUlazneProcitano())
                    {
                        mainDG.CustDataGrid.Items.Refresh();
                        LoadData();
                        NXMsgBox.ShowAutoHide("Uspjeh!", "", 1);
                    }
                }
            }
            catch { }
        }
    }
}
