/*
 * Looks up a report definition by application, module and number code, first in the cloud report
 * list when the cloud server is available and otherwise in the local report store, then builds a
 * parameter entry control for it inside this window. The control's PrintReport event routes back
 * to PrintReport, which opens that same report with the entered parameters and two print flags.
 * The webreport and report fields carry the lookup result from loading to printing. The whole load
 * runs from the constructor, so the window is filled before it can be shown.
 */
using DevExpress.XtraReports.UI;
using NXControlLibrary.UserControls;
using LanroRix;
using LanroRix.LocalData;
using BrinoRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DataEvvarenReports
{
    /// <summary>
    /// Interaction logic for RepParametersWindow.xaml
    /// </summary>
    public partial class RepParametersWindow : Window
    {
        bool _isReady;
        public bool IsReady
        {
            get { return _isReady; }
            set { _isReady = value; }
        }

        public List<ReportParameterInfo> listParams = new List<ReportParameterInfo>();

        /// <summary>
        /// Stays empty unless the constructor receives a non-empty connection string; it only
        /// reaches the parameter control, while report lookup and opening use DataManager's
        /// connection data.
        /// </summary>
        string connString = "";
        string reportCode = "";
        string appCode = "";
        string codeModule = "";
        string codeNr = "";

        /// <summary>
        /// Otvara RepParametersWindow sa traženim reportom, jako je nutno poslati codeNr, codeModule i appCode sa predefiniranih vrijednosti! 
        /// </summary>
        /// <param name="appCode"></param>
        /// <param name="codeModule"></param>
        /// <param name="codeNr"></param>
        /// <param name="connStrings"></param>
        public RepParametersWindow(string appCode, string codeModule, string codeNr, string connStrings = "")
        {
            InitializeComponent();
            this.appCode = appCode;
            this.codeModule = codeModule;
            this.codeNr = codeNr;
            if (connStrings != "")
            {
                this.connString = connStrings;
            }

            // Must run after InitializeComponent, because it adds the parameter control to
            // mainGrid, which has to exist by then.
            LoadAndGenerateReport();
        }

        /// <summary>
        /// LoadAndGenerateReport sets report only when webreport is null, so at most one of the two
        /// is non-null and PrintReport uses whichever one is set.
        /// </summary>
        WebFiles webreport;
        Reports report;

        public RepParametersUC uc;

        private void LoadAndGenerateReport()
        {
            try
            {
                bool fromOldManager = false;
                // The cloud list is queried only when the server is reported available; otherwise
                // the lookup goes straight to the local store.
                if (APIRoutesAndStuff.isCloudServerAvaliable)
                {
                    // All three codes must match; if several reports match, the first one in list
                    // order wins.
                    webreport = CallReport.GetAllReports().Where(x => x.CodeApp == this.appCode && x.CodeModule == this.codeModule && x.CodeNr == this.codeNr).FirstOrDefault();
                }
                else { webreport = null; }
                // A missing cloud match, not only an unavailable server, also sends the lookup to
                // the local store.
                if (webreport == null) { fromOldManager = true; }
                if (fromOldManager)
                {
                    List<Reports> allRep = DSReports.GetAllReports();
                    report = allRep.Where(x => x.CodeApp == this.appCode && x.CodeModule == this.codeModule && x.CodeNr == this.codeNr).FirstOrDefault();
                }

                if (!fromOldManager)
                {
                    if (webreport != null)
                    {
                        // Generiranje parametara i smještanje uporničkog sučelja u ovaj prozor
                        string errMsg = string.Empty;
                        string licenseMsg = string.Empty;
                        listParams = DevExpressReporting.GetReportParameters(webreport, out errMsg, out licenseMsg, DataManager.ConnectionStringData.EvvarenData_2part, false);

                        uc = new RepParametersUC(connString, listParams, webreport.Title, webreport.CodeExp, false);
                        uc.PrintReport += Uc_PrintReport;
                        
                        mainGrid.Children.Add(uc);
                        // Measuring with unbounded space gives the control's natural height, and
                        // the window is sized to that plus 15; the local-store branch below leaves
                        // the window height unchanged.
                        uc.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        this.Height = uc.DesiredSize.Height + 15;
                    }
                }                
                else
                {
                    // If neither source has a match, the window stays without a parameter control
                    // and no message is shown.
                    if (report != null)
                    {
                        // Generiranje parametara i smještanje uporničkog sučelja u ovaj prozor
                        string errMsg = string.Empty;
                        string licenseMsg = string.Empty;
                        listParams = DevExpressReporting.GetReportParameters(report, out errMsg, out licenseMsg, DataManager.ConnectionStringData.EvvarenData_2part);

                        uc = new RepParametersUC(connString, listParams, report.Title, report.CodeExp, false);
                        uc.PrintReport += Uc_PrintReport;

                        mainGrid.Children.Add(uc);
                    }
                }               
            }
            catch (Exception ex)
            {
                // Any exception during lookup or control creation is shown only by its message;
                // whatever was already added to the window stays in place.
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Parameters default to null, the direct-print flag to false and the default-printer flag
        /// to true, and all three are passed unchanged to OpenReport.
        /// </summary>
        private void PrintReport(List<ReportParameterInfo> listaParametara = null, bool direktanIspis = false, bool koristiZadaniPisac = true)
        {
            try
            {
                
                if (webreport != null)
                {
                    string error = string.Empty; string licMsg = string.Empty;

                    NXLoad.Show("Pokrećem ispis..Pričekajte molim..");

                    DevExpressReporting.OpenReport(webreport, out error, out licMsg, DataManager.ConnectionStringData.EvvarenData_2part, listaParametara, direktanIspis, koristiZadaniPisac);

                    // Hidden before any message is shown; the catch block hides it too, so a
                    // throwing OpenReport does not leave it on screen.
                    NXLoad.Hide();

                    // An error and a license message can both appear, one after the other, with
                    // the error first.
                    if (error != string.Empty) { NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error); }
                    if (licMsg != string.Empty) { NXMsgBox.Show(licMsg, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Exclamation); }
                }
                else if (report != null)
                {
                    string error = string.Empty; string licMsg = string.Empty;

                    NXLoad.Show("Pokrećem ispis..Pričekajte molim..");

                    DevExpressReporting.OpenReport(report, out error, out licMsg, DataManager.ConnectionStringData.EvvarenData_2part, listaParametara, direktanIspis, koristiZadaniPisac);

                    NXLoad.Hide();

                    if (error != string.Empty) { NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error); }
                    if (licMsg != string.Empty) { NXMsgBox.Show(licMsg, "Licenca!", MessageBoxButton.OK, MessageBoxImage.Exclamation); }
                }
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        private void Uc_PrintReport(object sender, EventHandlerReport e)
        {
            // The control passes the parameter list as the sender; any other sender turns into
            // null through the as cast.
            PrintReport(sender as List<ReportParameterInfo>, e.DirektanIspis, e.KoristiZadaniPisac);
        }
    }
}
