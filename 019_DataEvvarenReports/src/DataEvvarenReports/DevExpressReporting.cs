/*
 * Static entry points for opening, previewing and inspecting DevExpress reports. Except for
 * LoadAssemblies, each call creates a new DevExpressReportingService from the report-check serial
 * number and forwards its arguments. Errors and licence text come back through out parameters
 * filled by that service. Only the DevExpress global settings set in LoadAssemblies outlive a
 * single call.
 */
using DataEvvarenReports.Properties;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Security;
using BrinoRen;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace DataEvvarenReports
{
    public static class DevExpressReporting
    {
        /// <summary>
        /// Sets two DevExpress global settings that affect every report loaded afterwards, and
        /// returns true when both assignments succeed.
        /// </summary>
        public static bool LoadAssemblies()
        {
            try
            {
                // Permits report layouts stored in CodeDOM form to be deserialized.
                DevExpress.XtraReports.Configuration.Settings.Default.AllowCodeDomLayoutDeserialization = true;

                // Installs a global ScriptPermissionManager created in ExecutionMode.Deny.
                ScriptPermissionManager.GlobalInstance = new ScriptPermissionManager(ExecutionMode.Deny);
                return true;
            }
            catch (Exception ex)
            {
                // The failure is only written to the console, and the caller sees false.
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Opens a report found by its app, module and number codes; error is whatever the service
        /// sets.
        /// </summary>
        public static void OpenReportByCodes(string codeApp, string codeModule, string codeNr,out string error, bool custom=false, List<ReportParams> parameters=null,string reportCheckSerialNum="", bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportByCodes(codeApp, codeModule, codeNr, out error, false, parameters, disableRestParams, directPrint,printerName);
        }
        /// <summary>
        /// Same lookup by codes, forwarded to the service's splash variant.
        /// </summary>
        public static void OpenReportByCodesSplash(string codeApp, string codeModule, string codeNr, out string error, bool custom = false, List<ReportParams> parameters = null, string reportCheckSerialNum = "", bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportByCodesSplash(codeApp, codeModule, codeNr, out error, false, parameters, disableRestParams, directPrint,printerName);
        }

        /// <summary>
        /// Takes no codes; only the options and parameters are forwarded to the offline splash
        /// call.
        /// </summary>
        public static void OpenReportByCodesSplashOffline( out string error, bool custom = false, List<ReportParams> parameters = null, string reportCheckSerialNum = "", bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportByCodesSplashOffline( out error, false, parameters, disableRestParams, directPrint, printerName);
        }

        /// <summary>
        /// Opens a report by id and version. The serial number goes both to the service constructor
        /// and to the call, along with the owner.
        /// </summary>
        public static void OpenReport(int id, int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum="", List<ReportParameterInfo> listaParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true  , bool notSyncLocal=false, object owner=null)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReport(id, version, out error, out licence, custom, reportCheckSerialNum, listaParam,direktanIspis,koristiZadaniPisac,notSyncLocal, owner);
        }
        /// <summary>
        /// The service overload takes id before the connection string, so the arguments are
        /// reordered when forwarded.
        /// </summary>
        public static void OpenReportVizitIspisi(string connString, int id, int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum = "", List<ReportParameterInfo> listaParam = null,bool direktanIspis= false, bool koristiZadaniPisac=true, bool notSyncLocal = false)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportVizitIspisi(id, connString, version, out error, out licence, custom, reportCheckSerialNum, listaParam,direktanIspis,koristiZadaniPisac, notSyncLocal);
        }

        /// <summary>
        /// Splash counterpart of the id-and-version call, forwarding the same arguments in the same
        /// order.
        /// </summary>
        public static void OpenReportVizitIspisiSplash(string connString, int id, int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum = "", List<ReportParameterInfo> listaParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportVizitIspisiSplash(id, connString, version, out error, out licence, custom, reportCheckSerialNum, listaParam, direktanIspis, koristiZadaniPisac, notSyncLocal);
        }

        /// <summary>
        /// Variant that takes a WebFiles entry instead of an id and version.
        /// </summary>
        public static void OpenReportVizitIspisi(string connString, WebFiles wf, out string error, out string licence, string reportCheckSerialNum , List<ReportParameterInfo> listParam=null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
             DevExpressReportingService des= new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReportVizitIspisi(wf, connString, out error, out licence, listParam, direktanIspis, koristiZadaniPisac, notSyncLocal);
        }
        /// <summary>
        /// Opens a WebFiles report; the owner is forwarded unchanged.
        /// </summary>
        public static void OpenReport(WebFiles wf, out string error, out string licence, string reportCheckSerialNum, List<ReportParameterInfo> listParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false, object owner = null)
        {
             DevExpressReportingService des= new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReport(wf, out error, out licence, listParam, direktanIspis, koristiZadaniPisac, notSyncLocal, owner);
        }
        /// <summary>
        /// Returns the service's parameter list as is, for a WebFiles entry.
        /// </summary>
        public static List<ReportParameterInfo> GetReportParameters(WebFiles wf, out string error, out string licence, string reportCheckSerialNum,bool notSyncLocal=false)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            return des.GetReportParameters(wf, out error, out licence, notSyncLocal);
        }
        /// <summary>
        /// Overload for a Reports entry, without the local-sync option.
        /// </summary>
        public static List<ReportParameterInfo> GetReportParameters(Reports wf, out string error, out string licence, string reportCheckSerialNum)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            return des.GetReportParameters(wf, out error, out licence);
        }
        /// <summary>
        /// Opens a Reports entry, always passing a null owner.
        /// </summary>
        public static void OpenReport(Reports wf, out string error, out string licence, string reportCheckSerialNum, List<ReportParameterInfo> listaParametara, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            des.OpenReport(wf, out error, out licence, listaParametara, direktanIspis, koristiZadaniPisac, notSyncLocal, null);
        }
        /// <summary>
        /// Returns the service's blank preview window; the serial number is passed to both the
        /// constructor and the call.
        /// </summary>
        public static DocumentPreviewWindow ShowBlankReport(string reportCheckSerialNum)
        {
            DevExpressReportingService des = new DevExpressReportingService(reportCheckSerialNum);
            return des.PreviewBlankReport(reportCheckSerialNum);
        }
    }
}
