/*
 * Lets the user browse and run reports, and export JOPPD and SEPA credit-transfer XML files, all
 * from one WPF user control. On load a BackgroundWorker fetches the report list from CallReport.
 * If that list comes back null or empty, it falls back to DSReports and sets
 * lokalnoUcitavanjeIspisa, which decides whether every later handler treats grid rows as WebFiles
 * or as DataEvvarenReports.Reports. Picking a category fills the report grid. A report's content
 * button either prints at once or first builds a RepParametersUC whose PrintReport event comes
 * back into PrintReport. On the export side, the document-type combo box puts one arguments panel
 * into pnlDockArgs, and btnPokreniUvoz_Click reads that panel as Children[0] to build the chosen
 * file in the folder shown in lblLokacijaIzvoza.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;
using NXControlLibrary.UserControls;
using BrinoRen;

namespace PutniNalozi.Reporting
{
    /// <summary>
    /// Interaction logic for IspisMainWindow.xaml
    /// </summary>
    public partial class IspisMainWindow : UserControl
    {

        /// <summary>
        /// Reports from CallReport, already filtered to CodeApp "OBR" or "ERP" by Bw_DoWork; these
        /// are the grid rows while lokalnoUcitavanjeIspisa is false.
        /// </summary>
        List<WebFiles> listaReporta = new List<WebFiles>();
        /// <summary>
        /// Reports from DSReports, filled only when the CallReport list is null or empty; these are
        /// the grid rows once lokalnoUcitavanjeIspisa is true.
        /// </summary>
        List<DataEvvarenReports.Reports> listaReportaLokalna = new List<DataEvvarenReports.Reports>();
        /// <summary>
        /// The three export types built by FillDokumentVrste and bound to cboTipDokumenta; their
        /// VrstaDokEnum drives both the panel switch and the export switch.
        /// </summary>
        List<DokumentVrsta> listaDokumentVrsta = new List<DokumentVrsta>();
        /// <summary>
        /// Runs Bw_DoWork off the UI thread; started once per Loaded event from UserControl_Loaded.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Set to true by the worker when it falls back to DSReports and never set back; every grid
        /// handler branches on it to pick the row type to cast to.
        /// </summary>
        private bool lokalnoUcitavanjeIspisa = false;
        UserControl paramsUc = new UserControl();

        /// <summary>
        /// Starts as "-", the same value btnPokreniUvoz_Click treats as "no folder chosen"; the
        /// constructor replaces it with the saved export location.
        /// </summary>
        string folderPath = "-";

        /// <summary>
        /// Distinct categories built from whichever report list is active; FillKategorije rebuilds
        /// it from scratch each time.
        /// </summary>
        List<KategorijeIspisa> kategorijeList = new List<KategorijeIspisa>();

        public IspisMainWindow()
        {
            // InitializeComponent must run first because every line after it touches named XAML
            // elements such as dgReports and cboTipDokumenta.
            InitializeComponent();
            try
            {
                // The heavy work is only wired here; it starts in UserControl_Loaded, so the grids
                // stay empty until that worker finishes.
                bw.DoWork += Bw_DoWork;
                bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
                // DGReportList raises ContentButtonClick for a row's button; that handler reads
                // the grid's SelectedItem, not the sender, to learn which report was clicked.
                DGReportList dgReportList = new DGReportList();
                dgReportList.ContentButtonClick += DgRep_ContentButtonClick;
                dgReportList.ContentButtonTESTClick += DgRep_ContentButtonTESTClick;
                dgReports.CustDataGrid = dgReportList;

                // The category list and the report grid both use CustDataGrid wrappers; the
                // category SelectionChanged refills the report grid.
                ListBoxReportCategories.CustDataGrid = new DGReportCategories();
                ListBoxReportCategories.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
                // Subscribed before FillDokumentVrste sets ItemsSource, so the arguments panel is
                // built as soon as a document type becomes selected.
                cboTipDokumenta.SelectionChanged += CboTipDokumenta_SelectionChanged;
                FillDokumentVrste();

                // Pulls the export folder from user settings, so a saved location shows
                // immediately without the folder dialog.
                folderPath = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.LokacijaIzvoznihDatoteka;
                lblLokacijaIzvoza.Text = folderPath;
                // Hooked last, so a selection change in the report grid clears any parameter panel
                // left over from the previous report.
                dgReports.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged1;
            }
            catch (Exception ex)
            {
                // A failure anywhere above leaves the control partly wired; the message only goes
                // to the console, and the loader is hidden in case it was shown.
                Console.WriteLine(ex.Message);
                NXLoad.Hide();
            }
        }

        private void DgRep_ContentButtonTESTClick(object sender, EventArgs e)
        {
        }

        private void CustDataGrid_SelectionChanged1(object sender, SelectionChangedEventArgs e)
        {


            try
            {
                // Drops the parameter panel of the previous report, so parameters typed for one
                // report cannot be submitted for a different one.
                ClearParamsUC();
            }
            catch (Exception)
            {

            }


        }

        /// <summary>
        /// Prints the report selected in dgReports with parameters gathered by RepParametersUC;
        /// called only through UcPar_PrintReport. All three arguments are passed on unchanged, so a
        /// null parameter list reaches OpenReport as null.
        /// </summary>
        private void PrintReport(List<DataEvvarenReports.ReportParameterInfo> listaParametara = null, bool direktanIspis = false, bool koristiZadaniPisac = true)
        {
            try
            {
                // The grid row type depends on which source the worker loaded, so the cast must
                // match lokalnoUcitavanjeIspisa or it yields null and nothing is printed.
                if (!lokalnoUcitavanjeIspisa)
                {

                    WebFiles reportInfo = dgReports.CustDataGrid.SelectedItem as WebFiles;

                    if (reportInfo != null)
                    {
                        string message = string.Empty;
                        string errorMessage = string.Empty;
                        NXLoad.Show("Pokrećem ispis..Pričekajte molim..");
                        // OpenReport reports problems through two out strings rather than
                        // exceptions: message holds a general error, and errorMessage is shown
                        // under the "Licenca!" title.
                        DataEvvarenReports.DevExpressReporting.OpenReport(reportInfo, out message, out errorMessage, DataManager.ConnectionStringData.EvvarenData_2part, listaParametara, direktanIspis, koristiZadaniPisac);
                        // The loader is hidden before any message box so the dialog is not
                        // covered; if OpenReport throws, the catch below hides it instead.
                        NXLoad.Hide();
                        // Both checks are independent, so one call can produce two dialogs in a
                        // row.
                        if (message != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        if (errorMessage != string.Empty)
                        {
                            NXMsgBox.Show(errorMessage, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
                else
                {
                    // In local mode the rows are DataEvvarenReports.Reports, and the report is
                    // opened by WebID and VersionNumber plus the Custom flag rather than by
                    // passing the row object.
                    DataEvvarenReports.Reports reportInfo = dgReports.CustDataGrid.SelectedItem as DataEvvarenReports.Reports;

                    if (reportInfo != null)
                    {
                        string message = string.Empty;
                        string errorMessage = string.Empty;
                        NXLoad.Show("Pokrećem ispis..Pričekajte molim..");
                        // This overload also receives this control as its last argument, unlike
                        // the WebFiles overload above.
                        DataEvvarenReports.DevExpressReporting.OpenReport(reportInfo.WebID, reportInfo.VersionNumber, out message, out errorMessage, reportInfo.Custom, DataManager.ConnectionStringData.EvvarenData_2part, listaParametara, direktanIspis, koristiZadaniPisac, false,this);
                        NXLoad.Hide();
                        if (message != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        if (errorMessage != string.Empty)
                        {
                            NXMsgBox.Show(errorMessage, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either branch ends here; the loader is hidden first so the
                // message box is visible.
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void UcPar_PrintReport(object sender, DataEvvarenReports.EventHandlerReport e)
        {
            // RepParametersUC raises PrintReport with the parameter list as the sender; if the
            // sender is anything else, the as-cast passes null and the report prints without
            // parameters. The direct-print and default-printer flags come from the event args.
            PrintReport(sender as List<DataEvvarenReports.ReportParameterInfo>, e.DirektanIspis, e.KoristiZadaniPisac);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The loader is shown on the UI thread and hidden by Bw_DoWork when the lists are
                // ready.
                NXLoad.Show("Pripremam potrebne podatke... pričekajte molim..");
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy, for
                // example when Loaded fires again before the first run ends; the empty catch
                // swallows that.
                this.bw.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread: it loads the report list, chooses the data source and builds
        /// the categories. The grids themselves are updated through Dispatcher.Invoke inside
        /// FillKategorije.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // The null-conditional makes listaReporta null, not an exception, when
                // GetAllReports returns null; only entries whose CodeApp is exactly "OBR" or "ERP"
                // are kept. Example: five server reports with two of them "OBR" leave a list of
                // two.
                listaReporta = CallReport.GetAllReports()?.Where(x => x.CodeApp == "OBR" || x.CodeApp == "ERP").ToList();
                // A null or empty server list switches the whole control to local reports, which
                // also changes the row type in every later handler.
                if (listaReporta == null || listaReporta.Count == 0)
                {
                    listaReportaLokalna = DataEvvarenReports.DSReports.GetAllReports();
                    lokalnoUcitavanjeIspisa = true;
                }

                // Must run after the source is chosen, because it reads lokalnoUcitavanjeIspisa to
                // decide which list to group.
                FillKategorije();
                NXLoad.Hide();

            }
            catch (Exception)
            {
                // On failure the categories stay empty and only the loader is closed; no message
                // is shown.
                NXLoad.Hide();
            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {


        }

        /// <summary>
        /// Rebuilds the arguments panel in pnlDockArgs for the chosen document type. The export
        /// button later reads Children[0] and casts it to the type placed here, so this must run
        /// before exporting.
        /// </summary>
        private void CboTipDokumenta_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var odabraniTipDokumenta = cboTipDokumenta.SelectedItem as DokumentVrsta;
                // Fetched before the switch; a null result only matters in the JOPPD case, where
                // reading Email throws and the catch shows the message after the old panel is
                // already cleared.
                var poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

                if (odabraniTipDokumenta != null)
                {
                    switch (odabraniTipDokumenta.VrstaDokEnum)
                    {
                        case DokumentVrsta.VrstaDokumentaEnum.JOPPDPutniNalozi:
                            // Clearing first keeps exactly one child, which is what the
                            // Children[0] lookups in the export code depend on.
                            pnlDockArgs.Children.Clear();
                            var pnlJOPPD = new PutniNalozi.Reporting.IzvozDatotekaPaneliArgs.JOPPD_Putni();
                            // The report-kind combo binds Naziv for display and Id as value; the
                            // export reads SelectedValue, so it sends the Id.
                            pnlJOPPD.txtVrstaIzvjesca.DisplayMemberPath = "Naziv";
                            pnlJOPPD.txtVrstaIzvjesca.SelectedValuePath = "Id";
                            pnlJOPPD.txtVrstaIzvjesca.ItemsSource = GarveVex.PutniNaloziPrivremeneTablice.ListaVrstaIzvjesca();
                            // Preselects the first report kind, so SelectedValue is not null when
                            // the export reads it, unless ListaVrstaIzvjesca returns an empty
                            // list.
                            pnlJOPPD.txtVrstaIzvjesca.SelectedIndex = 0;

                            poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                            // Sender and creator fields are prefilled from the user's saved PDV
                            // settings; contact details come from the company record.
                            pnlJOPPD.txtAdresant.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
                            pnlJOPPD.txtIme.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVKreatorIme;
                            pnlJOPPD.txtPrezime.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVKreatorPrezime;
                            pnlJOPPD.txtKreatorEmail.Text = poslovniSubjekt.Email;
                            pnlJOPPD.txtTelefon.Text = poslovniSubjekt.Telefon;
                            pnlJOPPD.txtFax.Text = poslovniSubjekt.Fax;

                            pnlDockArgs.Children.Add(pnlJOPPD);
                            break;
                        // Both SEPA types get the same SepaPN panel; they differ only in which
                        // generator btnPokreniUvoz_Click calls afterwards.
                        case DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi:
                            pnlDockArgs.Children.Clear();
                            var pnlSepa = new GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN();
                            pnlDockArgs.Children.Add(pnlSepa);
                            break;
                        case DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi_2023_001_001_09_format:
                            pnlDockArgs.Children.Clear();
                            var pnlSepaNovi = new GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN();
                            pnlDockArgs.Children.Add(pnlSepaNovi);
                            break;
                        // Any other type leaves the previous panel in place.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Builds the three fixed export types and binds them to cboTipDokumenta. Only the JOPPD
        /// export uses FileName and Extension; the SEPA generators name their files themselves, so
        /// the shared "SEPA" file name has no effect on the output.
        /// </summary>
        private void FillDokumentVrste()
        {
            try
            {

                DokumentVrsta vrstaJOPP = new DokumentVrsta();
                vrstaJOPP.Naziv = "Putni nalozi JOPPD";
                // DodajDatumVrijemeImenu is set to false for all three entries; the export code
                // does not read it.
                vrstaJOPP.DodajDatumVrijemeImenu = false;
                vrstaJOPP.Extension = ".xml";
                vrstaJOPP.FileName = "JOPPD_obrazac_pn";
                vrstaJOPP.VrstaDokEnum = DokumentVrsta.VrstaDokumentaEnum.JOPPDPutniNalozi;

                listaDokumentVrsta.Add(vrstaJOPP);

                DokumentVrsta vrstaSepa = new DokumentVrsta();
                vrstaSepa.Naziv = "SEPA Putni nalozi";
                vrstaSepa.DodajDatumVrijemeImenu = false;
                vrstaSepa.Extension = ".xml";
                vrstaSepa.FileName = "SEPA";
                vrstaSepa.VrstaDokEnum = DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi;

                listaDokumentVrsta.Add(vrstaSepa);

                DokumentVrsta vrstaSepa_2023_001_001_09_format = new DokumentVrsta();
                vrstaSepa_2023_001_001_09_format.Naziv = "SEPA Putni nalozi (novi format: 001.001.09 - od 17.03.2024)";
                vrstaSepa_2023_001_001_09_format.DodajDatumVrijemeImenu = false;
                vrstaSepa_2023_001_001_09_format.Extension = ".xml";
                vrstaSepa_2023_001_001_09_format.FileName = "SEPA";
                vrstaSepa_2023_001_001_09_format.VrstaDokEnum = DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi_2023_001_001_09_format;

                listaDokumentVrsta.Add(vrstaSepa_2023_001_001_09_format);


                // Setting ItemsSource does not select an item by itself, so the arguments panel
                // appears only once the user picks a type.
                cboTipDokumenta.ItemsSource = listaDokumentVrsta;
                cboTipDokumenta.DisplayMemberPath = "Naziv";
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refills the report grid with the reports of the selected category, ordered by CodeExp.
        /// Categories are deduplicated by description in FillKategorije but filtered here by
        /// CodeModule (Sifra).
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                var kategorijaIspisa = ListBoxReportCategories.CustDataGrid.SelectedItem as KategorijeIspisa;
                // A cleared selection leaves the report grid as it was.
                if (kategorijaIspisa == null) return;

                if (!lokalnoUcitavanjeIspisa)
                {
                    // Example: a category with Sifra "PN" shows every server report whose
                    // CodeModule is "PN", sorted by CodeExp, so "PN02" comes before "PN10".
                    var reportList = listaReporta.Where(x => x.CodeModule == kategorijaIspisa.Sifra).OrderBy(x => x.CodeExp).ToList();
                    dgReports.CustDataGrid.ItemsSource = reportList;
                }
                else
                {
                    var list = listaReportaLokalna.Where(x => x.CodeModule == kategorijaIspisa.Sifra).OrderBy(x => x.CodeExp).ToList();
                    dgReports.CustDataGrid.ItemsSource = list;
                }
            }
            catch
            {
                // If the filter throws, for instance on an unloaded list, the grid is emptied
                // rather than left showing another category.
                dgReports.CustDataGrid.ItemsSource = null;
            }
        }

        /// <summary>
        /// Builds one category entry for each distinct CodeModuleDescription in the active list.
        /// The first report with a given description supplies the CodeModule (Sifra) of that entry.
        /// Runs on the worker thread, so the grid binding is marshalled through Dispatcher.Invoke.
        /// </summary>
        private void FillKategorije()
        {
            kategorijeList = new List<KategorijeIspisa>();
            // Returns with no binding only when both lists are empty. A local list that is empty
            // while the server list has items still falls through to the server branch.
            if (listaReporta == null || listaReporta.Count == 0)
            {
                if (listaReportaLokalna.Count == 0)
                {
                    return;
                }
            }

            if (!lokalnoUcitavanjeIspisa)
            {
                foreach (var item in listaReporta)
                {
                    // Linear search per report, so the cost grows with reports times categories.
                    // Example: descriptions "Putni", "Putni", "Loco" give two entries, carrying
                    // the first CodeModule seen for "Putni".
                    if (kategorijeList.Where(x => x.Naziv == item.CodeModuleDescription).FirstOrDefault() == null)
                    {
                        kategorijeList.Add(new KategorijeIspisa(item.CodeModule, item.CodeModuleDescription));
                    }
                }
                // ItemsSource belongs to a UI element and cannot be set from the worker thread;
                // Invoke blocks until the UI thread has applied it.
                Dispatcher.Invoke(new Action(() =>
                {
                    ListBoxReportCategories.CustDataGrid.ItemsSource = kategorijeList;
                }));
                // Server categories keep their encounter order; only the local branch below sorts
                // by name.
                return;
            }
            foreach (var item in listaReportaLokalna)
            {
                if (kategorijeList.Where(x => x.Naziv == item.CodeModuleDescription).FirstOrDefault() == null)
                {
                    kategorijeList.Add(new KategorijeIspisa(item.CodeModule, item.CodeModuleDescription));
                }
            }
            try
            {
                // Sorts local categories alphabetically by Naziv; an exception here keeps the
                // unsorted order.
                kategorijeList = kategorijeList.OrderBy(x => x.Naziv).ToList();
            }
            catch
            {

            }
            Dispatcher.Invoke(new Action(() =>
            {
                ListBoxReportCategories.CustDataGrid.ItemsSource = kategorijeList;
            }));
        }

        /// <summary>
        /// Empties the parameter host; returns false if clearing throws, and no caller reads the
        /// result.
        /// </summary>
        private bool ClearParamsUC()
        {
            try
            {
                gridParamsList.Children.Clear();


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Puts a new RepParametersUC for the given parameters into gridParamsList and places it in
        /// row 1, column 1 of the parent grid. The panel's PrintReport event is what eventually
        /// prints the report, through UcPar_PrintReport.
        /// </summary>
        private void GenerateParametersUserControl(List<DataEvvarenReports.ReportParameterInfo> listParams, string reportName = "-", string reportCode = "")
        {



            try
            {
                NXLoad.Show("Dohvat parametara ispisa... Pričekajte molim...");
                // Clearing first means only one parameter panel exists at a time, so only the
                // latest report's panel can raise PrintReport.
                gridParamsList.Children.Clear();

                // This control gets ConnStrEvvarenData, while the report calls elsewhere use
                // EvvarenData_2part.
                DataEvvarenReports.RepParametersUC ucPar = new DataEvvarenReports.RepParametersUC(DataManager.ConnectionStringData.ConnStrEvvarenData, listParams, reportName, reportCode);

                gridParamsList.Children.Add(ucPar);



                ucPar.BorderThickness = new Thickness(1);
                ucPar.BorderBrush = Brushes.LightGray;
                // The placement is applied to the host grid, not the panel: a negative top margin
                // of 40 pulls it up to align with the top of the report list.
                Grid.SetRow(gridParamsList, 1);

                gridParamsList.Margin = new Thickness(10, -40, 0, 0);
                gridParamsList.VerticalAlignment = VerticalAlignment.Top;

                Grid.SetColumn(gridParamsList, 1);
                // Subscribing after the panel is added is enough, because the event is raised only
                // when the user presses print inside it.
                ucPar.PrintReport += UcPar_PrintReport;

                ucPar.BringIntoView();

                NXLoad.Hide();

            }
            catch (Exception ex)
            {
                // On failure the loader is closed and nothing is shown; the host may already have
                // been cleared, leaving no panel.
                NXLoad.Hide();
            }

        }

        /// <summary>
        /// Handles a report row's button. It asks for the report's parameters first; with any
        /// parameters it shows the parameter panel and waits, otherwise it prints at once. The
        /// branch on lokalnoUcitavanjeIspisa only changes the row type and which field becomes the
        /// panel title.
        /// </summary>
        private void DgRep_ContentButtonClick(object sender, EventArgs e)
        {

            try
            {
                if (!lokalnoUcitavanjeIspisa)
                {
                    WebFiles reportInfo = dgReports.CustDataGrid.SelectedItem as WebFiles;
                    if (reportInfo != null)
                    {
                        string message = string.Empty;
                        string errorMessage = string.Empty;
                        // message and errorMessage are out arguments here and are overwritten
                        // again by OpenReport when there are no parameters, so the checks below
                        // show the outcome of the last call made.
                        List<DataEvvarenReports.ReportParameterInfo> listParams = DataEvvarenReports.DevExpressReporting.GetReportParameters(reportInfo, out message, out errorMessage, DataManager.ConnectionStringData.EvvarenData_2part);
                        if (listParams != null && listParams.Count > 0)
                        {
                            // Printing is deferred: the panel's own print action later calls
                            // PrintReport with the values the user entered.
                            GenerateParametersUserControl(listParams, reportInfo.Title, reportInfo.CodeExp);

                        }
                        else
                        {
                            ClearParamsUC();
                            NXLoad.Show("Pokrećem ispis..Pričekajte molim..");
                            // listParams is null or empty on this path, so the report opens
                            // without parameters.
                            DataEvvarenReports.DevExpressReporting.OpenReport(reportInfo, out message, out errorMessage, DataManager.ConnectionStringData.EvvarenData_2part, listParams);
                            NXLoad.Hide();

                        }
                        if (message != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        if (errorMessage != string.Empty)
                        {
                            NXMsgBox.Show(errorMessage, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
                else
                {
                    DataEvvarenReports.Reports reportInfo = dgReports.CustDataGrid.SelectedItem as DataEvvarenReports.Reports;

                    if (reportInfo != null)
                    {
                        string message = string.Empty;
                        string errorMessage = string.Empty;
                        List<DataEvvarenReports.ReportParameterInfo> listParams = DataEvvarenReports.DevExpressReporting.GetReportParameters(reportInfo, out message, out errorMessage, DataManager.ConnectionStringData.EvvarenData_2part);
                        if (listParams != null && listParams.Count > 0)
                        {
                            // Local reports use FileName as the panel title, where server reports
                            // use Title.
                            GenerateParametersUserControl(listParams, reportInfo.FileName, reportInfo.CodeExp);
                        }
                        else
                        {
                            ClearParamsUC();
                            NXLoad.Show("Pokrećem ispis..Pričekajte molim..");
                            DataEvvarenReports.DevExpressReporting.OpenReport(reportInfo, out message, out errorMessage, DataManager.ConnectionStringData.EvvarenData_2part, listParams);
                            NXLoad.Hide();

                        }
                        if (message != string.Empty)
                        {
                            NXMsgBox.Show("Došlo je do pogreške: " + message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        if (errorMessage != string.Empty)
                        {
                            NXMsgBox.Show(errorMessage, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Information);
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

        /// <summary>
        /// Generates the export file of the chosen type into the folder shown in lblLokacijaIzvoza.
        /// It relies on pnlDockArgs.Children[0] being the panel that
        /// CboTipDokumenta_SelectionChanged built for that same type; with no type selected,
        /// reading VrstaDokEnum throws and the outer catch reports it.
        /// </summary>
        private void btnPokreniUvoz_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // "-" is the label's placeholder value; the second check also rejects a path that
                // does not exist on disk.
                if (lblLokacijaIzvoza.Text == "-")
                {
                    NXMsgBox.Show("Molimo odaberite lokaciju izvoza datoteke!", "Lokacija!",MessageBoxButton.OK,MessageBoxImage.Error);
                    return;
                }
                if (!Directory.Exists(lblLokacijaIzvoza.Text))
                {
                    NXMsgBox.Show("Molimo odaberite valjanu lokaciju izvoza datoteke!", "Lokacija!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                NXLoad.Show("Generiram dokument. Pričekajte molim...");
                var vrstaDokumenta = cboTipDokumenta.SelectedItem as DokumentVrsta;
                switch (vrstaDokumenta.VrstaDokEnum)
                {
                    case DokumentVrsta.VrstaDokumentaEnum.JOPPDPutniNalozi:
                        var generatorPutnihNaloga = new GarveVex.Reporting.JOPPD.PutniNaloziJOPPDPriprema();

                        // The cast gives null if the panel on screen belongs to another type; the
                        // next line would then throw into the outer catch.
                        var pnlJOPPD = pnlDockArgs.Children[0] as PutniNalozi.Reporting.IzvozDatotekaPaneliArgs.JOPPD_Putni;

                        // Validacija is expected to confirm the three dates below, since the casts
                        // from the nullable SelectedDate throw when a date is empty.
                        if (!pnlJOPPD.Validacija()) { NXLoad.Hide(); return; }

                        DateTime datumOD = (DateTime)pnlJOPPD.txtDatumOD.SelectedDate;
                        DateTime datumDO = (DateTime)pnlJOPPD.txtDatumDO.SelectedDate;
                        DateTime datumIsplate = (DateTime)pnlJOPPD.txtDatumIsplate.SelectedDate;
                        var ime = pnlJOPPD.txtIme.Text;
                        var prezime = pnlJOPPD.txtPrezime.Text;
                        var adresant = pnlJOPPD.txtAdresant.Text;
                        var izvoz = lblLokacijaIzvoza.Text;
                        var nazivDoc = pnlJOPPD.txtNazivDatoteke.Text;

                        // An empty name field falls back to the type's default. Example: folder
                        // "C:\Izvoz" with no name gives "C:\Izvoz\JOPPD_obrazac_pn.xml", and an
                        // existing file there is replaced by Save.
                        string pathDokument = System.IO.Path.Combine(izvoz, (nazivDoc == string.Empty ? vrstaDokumenta.FileName : nazivDoc) + vrstaDokumenta.Extension);

                        //Putni nalog, dnevnice, || Ostale naknade razlazem kako Javni Servis JOPPD obrascu propisuje
                        bool vrstaIzvjesca_Dnevnice_Putni = true; //za SVI i PUTNI_NALOZI i DNEVNICE

                        bool vrstaIzvjesca_OstaleNaknade = true; //za SVI i LOCO_VOZNJE

                        // The three radio checks run in order, so a later checked option overrides
                        // an earlier one; with none checked both flags keep their default of true.
                        // Locco keeps only OstaleNaknade and PutniNalozi keeps only
                        // Dnevnice_Putni.
                        if (pnlJOPPD.radSvi.IsChecked == true)
                        {
                            vrstaIzvjesca_Dnevnice_Putni = true;
                            vrstaIzvjesca_OstaleNaknade = true;
                        }
                        if (pnlJOPPD.radLocco.IsChecked == true)
                        {
                            vrstaIzvjesca_Dnevnice_Putni = false;
                            vrstaIzvjesca_OstaleNaknade = true;
                        }
                        if (pnlJOPPD.radPutniNalozi.IsChecked == true)
                        {
                            vrstaIzvjesca_Dnevnice_Putni = true;
                            vrstaIzvjesca_OstaleNaknade = false;
                        }

                        //Generiraj podatke za formu
                        List<GarveVex.Reporting.JOPPD.Redak> lista = generatorPutnihNaloga.Generate(datumOD, datumDO, pnlJOPPD.listaOdabranihPutnihNaloga, pnlJOPPD.listaLokoVoznja, vrstaIzvjesca_Dnevnice_Putni, vrstaIzvjesca_OstaleNaknade);

                        //Generiraj datoteku
                        var joppdGen = new GarveVex.Reporting.JOPPD.JOPPD_XML_GEN();

                        var godina = datumOD.Month.ToString();
                        var mjesec = datumOD.Year.ToString();

                        // SelectedValue is the Id bound in CboTipDokumenta_SelectionChanged; if
                        // nothing is selected, ToString throws into the outer catch.
                        var vrstaIzvjesca = pnlJOPPD.txtVrstaIzvjesca.SelectedValue.ToString();

                        int zadnjiBroj = 0;
                        try
                        {
                            // Text that is not a number, or a value of zero or less, leaves
                            // zadnjiBroj at 0. Example: "12" gives 13 after the increment below,
                            // while "" or "-3" gives 1.
                            int tmpZadnjiBroj = Convert.ToInt32(pnlJOPPD.txtZadnjiBroj.Text);
                            if (tmpZadnjiBroj > 0) zadnjiBroj = tmpZadnjiBroj;
                        }
                        catch (Exception)
                        {

                        }

                        zadnjiBroj = zadnjiBroj + 1;

                        // The generator receives the rows, the period, the report kind, the
                        // payment date and the next sequence number.
                        var dokument = joppdGen.NapraviJOPPD_XML(lista, mjesec, godina, datumOD, datumDO, vrstaIzvjesca, datumIsplate, zadnjiBroj);

                        dokument.Save(pathDokument);

                        NXLoad.Hide();
                        NXMsgBox.Show("JOPPD obrazac uspješno stvoren!", "Uspjeh!", MessageBoxButton.OK, MessageBoxImage.Information, "", "", "", pathDokument);
                        break;
                    // SEPA export stops before any file is written if any transaction lacks an
                    // employee IBAN, and lists every offending line at once.
                    case DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi:

                        var listaProvjeraSepa = (pnlDockArgs.Children[0] as GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN).listaTransakcija;
                        StringBuilder provjeraStr = new StringBuilder();
                        foreach (var item in listaProvjeraSepa)
                        {
                            // Only blank or whitespace IBANs are caught; a null IbanDjelatnika
                            // would throw on Trim and end in the outer catch.
                            if (item.IbanDjelatnika.Trim() == "")
                            {
                                provjeraStr.AppendLine("Putni nalog: " + item.Opis +  ", IBAN djelatnika " + item.NazivDjelatnika + " nije upisan!");
                            }
                        }
                        if(provjeraStr.Length > 0)
                        {
                            NXLoad.Hide();
                            NXMsgBox.ShowWarning("Nije moguć izvoz SEPA datoteke! \r\n" + provjeraStr.ToString(),"Upozorenje!",MessageBoxButton.OK,MessageBoxImage.Warning);
                            return;
                        }
                        var izvoz_sepa = lblLokacijaIzvoza.Text;
                        string finalpath = "";
                        // CreateSepa shows its own errors and leaves finalpath empty on any
                        // failure, so the empty check below skips the success message.
                        CreateSepa(izvoz_sepa, ref finalpath);
                        NXLoad.Hide();
                        if (string.IsNullOrEmpty(finalpath))
                        {
                            return;
                        }
                        NXMsgBox.Show("Sepa nalog uspješno stvoren!", "Uspjeh!", MessageBoxButton.OK, MessageBoxImage.Information, "", "", "", finalpath);
                        break;
                    // Same IBAN check and flow as the SEPA case above, but it calls the generator
                    // built on the NXTransakcije.Sepa2023 types.
                    case DokumentVrsta.VrstaDokumentaEnum.SepaPutniNalozi_2023_001_001_09_format:

                        var listaProvjeraSepaNova = (pnlDockArgs.Children[0] as GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN).listaTransakcija;
                        StringBuilder provjeraStrNova = new StringBuilder();
                        foreach (var item in listaProvjeraSepaNova)
                        {
                            if (item.IbanDjelatnika.Trim() == "")
                            {
                                provjeraStrNova.AppendLine("Putni nalog: " + item.Opis + ", IBAN djelatnika " + item.NazivDjelatnika + " nije upisan!");
                            }
                        }
                        if (provjeraStrNova.Length > 0)
                        {
                            NXLoad.Hide();
                            NXMsgBox.ShowWarning("Nije moguć izvoz SEPA datoteke! \r\n" + provjeraStrNova.ToString(), "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        var izvoz_sepa_nova = lblLokacijaIzvoza.Text;
                        string finalpathNova = "";
                        CreateSepa_NoviFormat_001_001_09(izvoz_sepa_nova, ref finalpathNova);
                        NXLoad.Hide();
                        if (string.IsNullOrEmpty(finalpathNova))
                        {
                            return;
                        }
                        NXMsgBox.Show("Sepa nalog uspješno stvoren!", "Uspjeh!", MessageBoxButton.OK, MessageBoxImage.Information, "", "", "", finalpathNova);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Builds one SEPA message with a single payment-information block holding one credit
        /// transfer per row of the SepaPN panel, then writes it with XMLSepaCreator into the given
        /// folder. finalPath is set by CreateSEPAXml on success and left empty or cleared on every
        /// failure path.
        /// </summary>
        private void CreateSepa(string filename, ref string finalPath)
        {
            var sepaUC = pnlDockArgs.Children[0] as GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN;

            // The panel's running number becomes four digits of the message id and is replaced by
            // the next counter value after a successful write.
            int broj = sepaUC.txtRedniBrojSepa.ValueAsI32;
            int i = 0;

            bool posljednjiPutniNalog = false;
            // The nullable IsChecked is cast to bool; a null value throws here, outside the try
            // block, and reaches the caller's catch.
            string Batchbooking_ = ((bool)sepaUC.txtBatchBooking.IsChecked ? "true" : "false");

            var poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

            if (poslovniSubjekt == null)
            {
                NXMsgBox.Show("Ne postoje podaci poslovnog subjekta!!", "Poslovni subjekt!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                NXTransakcije.XMLSepaCreator.SepaData sepaData = new NXTransakcije.XMLSepaCreator.SepaData();
                NXTransakcije.XMLSepaCreator.SepaDataPmntInfo sepaDataPmntInfo = new NXTransakcije.XMLSepaCreator.SepaDataPmntInfo();
                string msgid = string.Empty;

                var lista = sepaUC.listaTransakcija;

                // The header block runs only for the first row because posljednjiPutniNalog
                // becomes true at its end; every row, including the first, then adds its own
                // transfer. With an empty list the loop never runs, msgid stays empty and the
                // header fields are never set.
                for (int j = 0; j < lista.Count; j++)
                {
                    var putniNalog = lista[j];
                    if (!posljednjiPutniNalog)
                    {
                        string odvojak = "0";
                        try
                        {

                            odvojak = "0";
                        }
                        catch
                        {
                            odvojak = "0";
                        }
                        // Example: running number 7 gives "UN", the eight-digit date of today,
                        // "0007" and a trailing "0"; a number above 9999 simply prints more
                        // digits.
                        msgid = "UN" + DateTime.Today.ToString("yyyyMMdd") + broj.ToString("D4") + odvojak;
                        sepaData.MsgId = msgid;
                        // The creation time is local time formatted with a literal Z suffix.
                        sepaData.CredDtTm = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.ffZ");
                        sepaData.Nm = poslovniSubjekt.Naziv;

                        int brojacIsplata = 0;
                        decimal iznosIsplata = 0;
                        // Totals cover the whole list, so NbOfTxs equals the row count. Example:
                        // amounts 100, 250.50 and 49.50 give "3" and a control sum of 400 with two
                        // decimals.
                        foreach (var item in lista)
                        {
                            brojacIsplata++;
                            iznosIsplata = iznosIsplata + item.SveukupanIznosIsplate;
                        }
                        sepaData.NbOfTxs = brojacIsplata.ToString();
                        // N2 formats with the current culture's group and decimal separators, so
                        // 1234.5 becomes "1,234.50" under en-US.
                        sepaData.CtrlSum = iznosIsplata.ToString("N2");

                        int n = 0;
                        string ServiceLevel = "SALA";
                        string reqdexecutiondate = string.Empty;
                        string tempIban = string.Empty;

                        if (tempIban == string.Empty)
                        {
                            try
                            {
                                // A null selection throws on ToString, which is caught as "no
                                // company IBAN" and ends the export with finalPath still empty.
                                tempIban = ((string)sepaUC.txtRacuniTvrtke.SelectedValue).ToString();
                            }
                            catch
                            {
                                NXMsgBox.Show("U podacima tvrtke nije naveden IBAN! Potrebno je navesti IBAN!", "Iban!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }
                        if (reqdexecutiondate == string.Empty)
                        {
                            // The requested execution date is always today, in ISO yyyy-MM-dd
                            // form.
                            reqdexecutiondate = DateTime.Now.ToString("yyyy-MM-dd");
                        }

                        n = brojacIsplata;
                        sepaDataPmntInfo.PmtInfId = "UPLATA NA TEKUCI RACUN";
                        sepaDataPmntInfo.Cd = ServiceLevel;
                        sepaDataPmntInfo.ReqdExctnDt = reqdexecutiondate;
                        sepaDataPmntInfo.Nm = poslovniSubjekt.Naziv;
                        sepaDataPmntInfo.IBAN = tempIban;

                        try
                        {
                            // The debtor BIC is the SWIFT code of the company's main account's
                            // bank; if that lookup throws, the BIC is sent as an empty string.
                            sepaDataPmntInfo.BIC = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni().Banka.SWIFT;
                        }
                        catch
                        {
                            sepaDataPmntInfo.BIC = "";
                        }

                        sepaDataPmntInfo.BtchBookg = Batchbooking_;
                        sepaDataPmntInfo.CtrlSum = iznosIsplata.ToString("N2");
                        sepaDataPmntInfo.NbOfTxs = n.ToString();
                        sepaDataPmntInfo.Othr_ID = "00000000000";
                        posljednjiPutniNalog = true;
                    }

                    NXTransakcije.XMLSepaCreator.SepaDataCdtTrfTxInf sepaDataCdtTrfTxInf;
                    sepaDataCdtTrfTxInf = new NXTransakcije.XMLSepaCreator.SepaDataCdtTrfTxInf();
                    // Every transfer gets the same reference text from the panel; the reference
                    // model goes into Ref and the creditor reference type is fixed to SCOR.
                    string pozivNaBroj = ((System.Windows.Controls.TextBox)sepaUC.txtPozivNaBrojPrimatelja).Text;
                    // EndToEnd comes from GetModel called with three empty strings, so it is the
                    // same for every row.
                    sepaDataCdtTrfTxInf.EndToEnd = NXTransakcije.SepaHelpMethods.GetModel("", "", "");
                    sepaDataCdtTrfTxInf.ChrgBr = "SLEV";
                    sepaDataCdtTrfTxInf.InstdAmt = putniNalog.SveukupanIznosIsplate.ToString("N2");
                    sepaDataCdtTrfTxInf.AddtlRmtInf = pozivNaBroj;
                    sepaDataCdtTrfTxInf.CdtrAcct_ID_IBAN = putniNalog.IbanDjelatnika;
                    sepaDataCdtTrfTxInf.CdOrPrtry_Cd = "SCOR";
                    string modelplusref = ((System.Windows.Controls.TextBox)sepaUC.txtPozivNaBrojPrimatelja).Text;
                    sepaDataCdtTrfTxInf.Ref = ((System.Windows.Controls.TextBox)sepaUC.txtPozivNabrojPrimateljaModel).Text;
                    sepaDataCdtTrfTxInf.Cdtr_Nm = putniNalog.NazivDjelatnika;
                    // Each transfer is appended to the one payment-information block created
                    // before the loop.
                    sepaDataPmntInfo.ADDSepaDATACdtTrfTxInf(sepaDataCdtTrfTxInf);
                }
                // Added once after the loop, so the file has exactly one payment-information
                // block.
                sepaData.AddPmtInfo(sepaDataPmntInfo);

                string direktorij = filename;

                // With no folder given, the file goes next to the NXTransakcije assembly.
                if (string.IsNullOrEmpty(direktorij))
                {
                    direktorij = System.IO.Path.GetDirectoryName(typeof(NXTransakcije.XMLSepaCreator).Assembly.Location);
                }

                NXTransakcije.XMLSepaCreator xmlSepaCreator = new NXTransakcije.XMLSepaCreator(sepaData, msgid, direktorij);
                string msgerror = string.Empty;

                string valutavrsta = "EUR";
                try
                {
                    // The currency passed to the writer is EUR unless the creation time parses to
                    // a year at or before a fixed threshold, in which case it is HRK; if parsing
                    // throws, it stays EUR.
                    if (Convert.ToDateTime(sepaData.CredDtTm).Year > 2022)
                    {
                        valutavrsta = "EUR";
                    }
                    else
                    {
                        valutavrsta = "HRK";
                    }

                }
                catch (Exception ex)
                {

                }


                // On success the SEPA counter for today is incremented in the database and the
                // panel shows the next number, so the next export gets a new message id.
                if (xmlSepaCreator.CreateSEPAXml(ref msgerror, ref finalPath, false, valutavrsta))
                {
                    broj++;
                    i++;
                    posljednjiPutniNalog = false;


                    DataServiceVizit.DSSystem_DataCounter.IncrementDataCounterByNazivAndDate("SEPA", DateTime.Today);
                    sepaUC.txtRedniBrojSepa.ValueAsI32 = DataServiceVizit.DSSystem_DataCounter.GetNextBrojSystem_DataCounterByDatumAndNaziv("SEPA", DateTime.Today);
                }
                else
                {
                    // Clearing finalPath tells btnPokreniUvoz_Click not to report success.
                    finalPath = string.Empty;
                    MessageBox.Show(msgerror);
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Builds an ISO 20022 customer credit transfer initiation V09 document from the SepaPN
        /// rows and serializes it with XmlSerializer to "&lt;folder&gt;\&lt;msgid&gt;.xml". Debtor,
        /// account, agent and purpose objects are filled in the first loop pass and shared by every
        /// transaction. finalPath is set only after the file is written.
        /// </summary>
        private void CreateSepa_NoviFormat_001_001_09(string filename, ref string finalPath)
        {
            var sepaUC = pnlDockArgs.Children[0] as GarveVex.Reporting.IzvozDatotekaPaneliArgs.SepaPN;

            int broj = sepaUC.txtRedniBrojSepa.ValueAsI32;
            int i = 0;

            bool posljednjiPutniNalog = false;
            var poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

            if (poslovniSubjekt == null)
            {
                NXMsgBox.Show("Ne postoje podaci poslovnog subjekta!!", "Poslovni subjekt!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                string msgid = string.Empty;

                var lista = sepaUC.listaTransakcija;

                // Declared outside the loop because the group header and payment block after the
                // loop need the totals.
                decimal iznosIsplata = 0;
                int brojacIsplata = 0;

                var debtorAgent = new NXTransakcije.Sepa2023.BranchAndFinancialInstitutionIdentification6DbtrAgt();
                var dbtrAccount = new NXTransakcije.Sepa2023.CashAccount38Dbtr();
                var initiatingParty = new NXTransakcije.Sepa2023.PartyIdentification135_1();
                var purpose = new NXTransakcije.Sepa2023.Purpose2Choice();

                List<NXTransakcije.Sepa2023.CreditTransferTransaction34> cdtTrfTxInfList = new List<NXTransakcije.Sepa2023.CreditTransferTransaction34>();

                for (int j = 0; j < lista.Count; j++)
                {
                    var putniNalog = lista[j];
                    // Runs only for the first row; posljednjiPutniNalog is never set to true
                    // inside the loop, so this block repeats for every row and rebuilds the same
                    // header data each time.
                    if (!posljednjiPutniNalog)
                    {
                        string odvojak = "0";
                        try
                        {

                            odvojak = "0";
                        }
                        catch
                        {
                            odvojak = "0";
                        }

                        // Same id scheme as CreateSepa; it also becomes the output file name.
                        // Example: number 12 gives "UN" + today's yyyyMMdd + "0012" + "0".
                        msgid = "UN" + DateTime.Today.ToString("yyyyMMdd") + broj.ToString("D4") + odvojak;

                        // Reset before summing so the repeated passes do not accumulate; after the
                        // loop the totals equal the row count and the sum of
                        // SveukupanIznosIsplate.
                        brojacIsplata = 0;
                        iznosIsplata = 0;
                        foreach (var item in lista)
                        {
                            brojacIsplata++;
                            iznosIsplata = iznosIsplata + item.SveukupanIznosIsplate;
                        }


                        //prvi dio datoteke

                        string tempIban = string.Empty;

                        if (tempIban == string.Empty)
                        {
                            try
                            {
                                // No selected company account throws on ToString and ends the
                                // export with a message and an empty finalPath.
                                tempIban = sepaUC.txtRacuniTvrtke.SelectedValue.ToString();
                            }
                            catch
                            {
                                NXMsgBox.Show("U podacima tvrtke nije naveden IBAN! Potrebno je navesti IBAN!", "Iban!", MessageBoxButton.OK, MessageBoxImage.Error);
                                return;
                            }
                        }

                        var finid = new NXTransakcije.Sepa2023.GenericFinancialIdentification1();
                        var finInstnId = new NXTransakcije.Sepa2023.FinancialInstitutionIdentification18DbtrAgt();

                        try
                        {
                            // When the main account's bank SWIFT lookup throws, the agent gets the
                            // NOTPROVIDED identification instead of a BIC.
                            finInstnId.Item = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni().Banka.SWIFT;
                        }
                        catch
                        {
                            finid.Id = NXTransakcije.Sepa2023.Max35Text_NP.NOTPROVIDED;
                            finInstnId.Item = finid;
                        }

                        debtorAgent.FinInstnId = finInstnId;

                        // The company address comes from a separate call; any null address part
                        // throws on Trim, and the outer catch shows the message with no file
                        // written.
                        var adrPS = DataServiceMaticni.DSPoslovniSubjekt.GetPoslovniSubjekt(true);
                        var adrPSAdr = new NXTransakcije.Sepa2023.PostalAddress24
                        {
                            StrtNm = adrPS.Adresa.Trim(),
                            BldgNb = adrPS.AdresaBroj.Trim(),
                            PstCd = adrPS.Mjesto.ZIP.Trim(),
                            TwnNm = adrPS.Mjesto.Naziv.Trim(),
                            Ctry = adrPS.Mjesto.Drzava.Kod.Trim()
                        };

                        initiatingParty.Nm = poslovniSubjekt.Naziv;
                        initiatingParty.PstlAdr = adrPSAdr;

                        dbtrAccount.Id = new NXTransakcije.Sepa2023.AccountIdentification4Choice
                        {
                            IBAN = tempIban
                        };
                        // The debtor account currency is fixed to EUR, as is every amount below.
                        dbtrAccount.Ccy = "EUR";

                        if (!string.IsNullOrEmpty("SALA"))
                        {
                            // The purpose code is set once and the same object is attached to
                            // every transaction.
                            purpose.Cd = "SALA";
                        }
                        else
                        {
                            purpose.Cd = "OTHR";
                        }

                        //Kraj prvog diela datoteke
                    }

                    //unos isplata

                    var pozivNaBroj = ((System.Windows.Controls.TextBox)sepaUC.txtPozivNaBrojPrimatelja).Text;

                    // InstrId numbers the transfers from one: "Nalog 1", "Nalog 2" and so on in
                    // list order.
                    var paymentIdentification = new NXTransakcije.Sepa2023.PaymentIdentification6
                    {
                        InstrId = "Nalog " + (j + 1).ToString(),
                        EndToEndId = NXTransakcije.SepaHelpMethods.GetModel("", "", "")
                    };

                    // Every transfer carries the same service level, local instrument and category
                    // purpose codes.
                    var paymentTypeInformation = new NXTransakcije.Sepa2023.PaymentTypeInformation26CdtTrfTxInf
                    {
                        SvcLvl = new NXTransakcije.Sepa2023.ServiceLevel8Choice
                        {
                            Cd = "SEPA"
                        },
                        LclInstrm = new NXTransakcije.Sepa2023.LocalInstrument2Choice
                        {
                            Item = "TRF"
                        },
                        CtgyPurp = new NXTransakcije.Sepa2023.CategoryPurpose1Choice
                        {
                            Item = "OTHR"
                        }
                    };

                    // The amount is the row's decimal value as is; formatting is left to the
                    // serializer.
                    var amount = new NXTransakcije.Sepa2023.ActiveOrHistoricCurrencyAndAmount
                    {
                        Ccy = "EUR",
                        Value = putniNalog.SveukupanIznosIsplate
                    };

                    var amountType = new NXTransakcije.Sepa2023.AmountType4Choice
                    {
                        InstdAmt = amount
                    };

                    // The creditor's address is loaded per row by OibDjelatnika; a missing
                    // employee or place record throws and stops the whole export.
                    var djelatnik = DataServiceMaticni.DSDjelatnik.GetDjelatnikById(putniNalog.OibDjelatnika);
                    var mjestoDjelatnika = DataServiceMaticni.DSMjesto.GetMjestoById(Convert.ToInt32(djelatnik.Mjesto_Id));

                    var creditoradr = new NXTransakcije.Sepa2023.PostalAddress24
                    {
                        StrtNm = djelatnik.Adresa.Trim(),
                        BldgNb = djelatnik.KucniBroj.Trim(),
                        PstCd = mjestoDjelatnika.ZIP.Trim(),
                        TwnNm = mjestoDjelatnika.Naziv.Trim(),
                        Ctry = mjestoDjelatnika.Drzava.Kod
                    };

                    var creditor = new NXTransakcije.Sepa2023.PartyIdentification135_1
                    {
                        Nm = putniNalog.NazivDjelatnika,
                        PstlAdr = creditoradr
                    };

                    var creditorAccount = new NXTransakcije.Sepa2023.CashAccount38Cdtr
                    {
                        Id = new NXTransakcije.Sepa2023.AccountIdentification4Choice_2
                        {
                            Item = putniNalog.IbanDjelatnika
                        }
                    };

                    // The creditor reference type is SCOR, and Ref takes the panel's model text,
                    // the same for every row.
                    var structRef = new NXTransakcije.Sepa2023.CreditorReferenceType1Choice();

                    structRef.Cd = NXTransakcije.Sepa2023.DocumentType3Code.SCOR;

                    var cdtrRefTp = new NXTransakcije.Sepa2023.CreditorReferenceType2
                    {
                        CdOrPrtry = structRef
                    };

                    var cdtrRefInf = new NXTransakcije.Sepa2023.CreditorReferenceInformation2
                    {
                        Tp = cdtrRefTp,
                        Ref = ((System.Windows.Controls.TextBox)sepaUC.txtPozivNabrojPrimateljaModel).Text
                    };

                    var structuredRemittanceInformation16 = new NXTransakcije.Sepa2023.StructuredRemittanceInformation16
                    {
                        AddtlRmtInf = pozivNaBroj != "" ? pozivNaBroj : "Uplata",
                        CdtrRefInf = cdtrRefInf
                    };

                    var remittanceInformation16 = new NXTransakcije.Sepa2023.RemittanceInformation16
                    {
                        Item = structuredRemittanceInformation16
                    };


                    var cdtTrfTxInf = new NXTransakcije.Sepa2023.CreditTransferTransaction34
                    {
                        PmtId = paymentIdentification,
                        PmtTpInf = paymentTypeInformation,
                        Amt = amountType,
                        Cdtr = creditor,
                        CdtrAcct = creditorAccount,
                        Purp = purpose,
                        RmtInf = remittanceInformation16,
                        ChrgBr = NXTransakcije.Sepa2023.ChargeBearerType1Code.SLEV,
                        ChrgBrSpecified = true
                    };

                    cdtTrfTxInfList.Add(cdtTrfTxInf);
                }

                // The transactions are collected in a list and turned into an array because the
                // generated types hold arrays.
                var cdtTrfTxInfLnArr = cdtTrfTxInfList.ToArray();

                //kraj unosa isplata

                //Drugi dio datoteke

                NXTransakcije.Sepa2023.DateAndDateTime2Choice reqExCDt = new NXTransakcije.Sepa2023.DateAndDateTime2Choice();

                // Requested execution date is today's date without a time part.
                reqExCDt.Dt = DateTime.Now.Date;


                var pmtInf = new NXTransakcije.Sepa2023.PaymentInstruction30
                {
                    PmtInfId = "UPLATA NA TEKUCI RACUN",
                    CtrlSum = Convert.ToDecimal(iznosIsplata, new CultureInfo("hr-HR")),
                    NbOfTxs = brojacIsplata.ToString(),
                    ReqdExctnDt = reqExCDt,
                    PmtMtd = NXTransakcije.Sepa2023.PaymentMethod3Code.TRF,
                    Dbtr = initiatingParty,
                    DbtrAcct = dbtrAccount,
                    DbtrAgt = debtorAgent,
                    CdtTrfTxInf = cdtTrfTxInfLnArr,
                    BtchBookg = (bool)sepaUC.txtBatchBooking.IsChecked,
                    BtchBookgSpecified = (bool)sepaUC.txtBatchBooking.IsChecked
                };

                var pmtInfArr = new[] { pmtInf };

                var prvi = new NXTransakcije.Sepa2023.PartyIdentification135_2
                {
                    Nm = poslovniSubjekt.Naziv

                };

                var grhdr = new NXTransakcije.Sepa2023.GroupHeader85
                {
                    MsgId = msgid,
                    CreDtTm = DateTime.UtcNow,
                    CtrlSum = Convert.ToDecimal(iznosIsplata, new CultureInfo("hr-HR")),
                    NbOfTxs = brojacIsplata.ToString(),
                    InitgPty = prvi
                };

                var cstm = new NXTransakcije.Sepa2023.CustomerCreditTransferInitiationV09
                {
                    GrpHdr = grhdr,
                    PmtInf = pmtInfArr
                };

                var doc = new NXTransakcije.Sepa2023.Document
                {
                    CstmrCdtTrfInitn = cstm
                };

                string direktorij = filename;
                if(string.IsNullOrEmpty(direktorij))
                {
                    // An empty folder stops the export here with finalPath still empty, after all
                    // the data above has been built.
                    NXMsgBox.ShowError("Molimo odaberite lokaciju za pohranu datoteke.", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Example: folder "D:\Sepa" and msgid "UN…00070" give "D:\Sepa\UN…00070.xml"; a
                // file with that name is overwritten by WriteAllText.
                direktorij = direktorij + "\\" + msgid + ".xml";
                var serializer = new XmlSerializer(typeof(NXTransakcije.Sepa2023.Document));
                string output = "";

                using (var sw = new GarveVex.Helpers.Utf8StringWriter())
                using (var writer = XmlWriter.Create(sw))
                {
                    // The document is serialized to a string first and then written to disk in one
                    // call.
                    serializer.Serialize(writer, doc);
                    output = sw.ToString();
                }

                string xmlFilePath = direktorij;
                File.WriteAllText(xmlFilePath, output);
                // Set only after the write succeeds, so a failed write leaves the caller's path
                // empty.
                finalPath = xmlFilePath;

                //Kraj drugog dijela

                broj++;
                i++;
                posljednjiPutniNalog = false;

                // Same counter update as CreateSepa: today's SEPA counter is incremented and the
                // panel shows the next number.
                DataServiceVizit.DSSystem_DataCounter.IncrementDataCounterByNazivAndDate("SEPA", DateTime.Today);
                sepaUC.txtRedniBrojSepa.ValueAsI32 = DataServiceVizit.DSSystem_DataCounter.GetNextBrojSystem_DataCounterByDatumAndNaziv("SEPA", DateTime.Today);

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);

            }
        }


        /// <summary>
        /// Lets the user pick the export folder with the Windows Forms dialog. Cancelling leaves
        /// both folderPath and the label unchanged; the export reads the label, not the field.
        /// </summary>
        private void btnOdabirLokacijeSpremanja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();


                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    folderPath = folderBrowserDialog.SelectedPath;

                    this.lblLokacijaIzvoza.Text = folderPath;

                }
            }
            catch
            {

            }
        }
    }
}
