// Stand-in for DevExpress XtraReports / XtraPrinting / DataAccess / Xpf.Printing (commercial, not served by any registry).
// Only the members that 019 DataEvvarenReports, 040 GarveVex and 006 VelbeTia (ReportsStatic) call. An XtraReport here reads the parameters of a
// .repx layout (XML: <Parameters><ItemN Name= Description= Type= Visible= MultiValue= />); rendering and printing
// are not available: CreateDocument/Print/ExportToPdf and the preview window's Show raise NotSupportedException, which the callers
// catch and report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Utils { internal class Marker { } }

namespace DevExpress.XtraReports.Configuration
{
    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public bool AllowCodeDomLayoutDeserialization { get; set; }
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Deny, Unrestricted }
    public class ScriptPermissionManager
    {
        public static ScriptPermissionManager GlobalInstance { get; set; }
        public ExecutionMode Mode { get; }
        public ScriptPermissionManager(ExecutionMode mode) { Mode = mode; }
    }
}

namespace DevExpress.DataAccess.ConnectionParameters
{
    public enum MsSqlAuthorizationType { Windows, SqlServer }
    public class MsSqlConnectionParameters
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public MsSqlAuthorizationType AuthorizationType { get; set; }
    }
}

namespace DevExpress.DataAccess.Sql
{
    using DevExpress.DataAccess.ConnectionParameters;

    public class SqlQuery { public string Name { get; set; } }
    public class CustomSqlQuery : SqlQuery { public string Sql { get; set; } }
    public class SqlQueryCollection : List<SqlQuery>
    {
        public SqlQuery this[string name] => this.FirstOrDefault(q => q.Name == name);
    }
    public class SqlConnectionInfo { public string ConnectionString { get; set; } }
    public class ValidateCustomSqlQueryEventArgs : EventArgs
    {
        public string CustomSqlQuery { get; set; }
        public bool Valid { get; set; }
    }
    public class SqlDataSource
    {
        public static bool DisableCustomQueryValidation { get; set; }
        public SqlDataSource() { }
        public SqlDataSource(MsSqlConnectionParameters p)
        {
            Connection.ConnectionString = $"Data Source={p.ServerName};Initial Catalog={p.DatabaseName};User ID={p.UserName};Password={p.Password}";
        }
        public SqlConnectionInfo Connection { get; } = new SqlConnectionInfo();
        public SqlQueryCollection Queries { get; } = new SqlQueryCollection();
        /// <summary>
        /// This stub never raises the event.
        /// </summary>
        public event EventHandler<ValidateCustomSqlQueryEventArgs> ValidateCustomSqlQuery;
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class LookUpSettings { public object DataSource { get; set; } }
    public class DynamicListLookUpSettings : LookUpSettings
    {
        public string DataMember { get; set; } = "";
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
    }
    public class LookUpValue
    {
        public object Value { get; set; }
        public string Description { get; set; }
    }
    public class LookUpValueCollection : List<LookUpValue> { }
    public class StaticListLookUpSettings : LookUpSettings
    {
        public LookUpValueCollection LookUpValues { get; } = new LookUpValueCollection();
    }
    public class Parameter
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; } = typeof(string);
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
        public bool MultiValue { get; set; }
        public LookUpSettings LookUpSettings { get; set; }
    }
    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }
}

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand { ExportPdf }
    public enum CommandVisibility { None, All }
    public class PrintingSystemBase
    {
        /// <summary>
        /// This always returns None in this stub, whatever the command. DevExpress reports the
        /// visibility set for each command.
        /// </summary>
        public CommandVisibility GetCommandVisibility(PrintingSystemCommand command) => CommandVisibility.None;
        public event PrintDocumentEventHandler StartPrint;
    }
    public class PrintDocumentEventArgs : EventArgs
    {
        public System.Drawing.Printing.PrintDocument PrintDocument { get; } = new System.Drawing.Printing.PrintDocument();
    }
    public delegate void PrintDocumentEventHandler(object sender, PrintDocumentEventArgs e);
    public class PrintToolBase
    {
        /// <summary>
        /// This stub ignores the printing system, and Print always throws. DevExpress prints the
        /// report.
        /// </summary>
        public PrintToolBase(PrintingSystemBase ps) { }
        public void Print(string printerName) => throw new NotSupportedException("Ispis nije dostupan: DevExpress nije instaliran.");
    }
    public class EmailOptions { public string RecipientAddress { get; set; } public string Subject { get; set; } }
    public class ExportOptions { public EmailOptions Email { get; } = new EmailOptions(); }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { ExceptionWindow_Btn_Print, ExceptionWindow_Btn_Cancel, Dlg_Button_Print, Dlg_Button_Cancel }
    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; }
        /// <summary>
        /// This returns the enum name, where DevExpress returns localized text.
        /// </summary>
        public virtual string GetLocalizedString(PreviewStringId id) => id.ToString();
    }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.Parameters;

    public class XtraReport
    {
        public string Name { get; set; }
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public List<object> ComponentStorage { get; } = new List<object>();
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>
        /// This throws in this stub, where DevExpress builds the report document.
        /// </summary>
        public void CreateDocument() => throw new NotSupportedException("Izrada izvještaja nije dostupna: DevExpress nije instaliran.");
        public void Print(string printerName) => throw new NotSupportedException("Ispis nije dostupan: DevExpress nije instaliran.");
        public void ShowPreviewDialog() => throw new NotSupportedException("Pregled nije dostupan: DevExpress nije instaliran.");

        /// <summary>
        /// The path is ignored, no file is created and the call always throws.
        /// </summary>
        public void ExportToPdf(string path) => ExportToPdf(Stream.Null);
        public void ExportToPdf(Stream stream) => throw new NotSupportedException("Izvoz u PDF nije dostupan: DevExpress nije instaliran.");

        public static XtraReport FromFile(string path, bool loadState)
        {
            using (var fs = File.OpenRead(path)) return FromStream(fs, loadState);
        }

        /// <summary>Reads the report name and its parameters from a .repx XML layout.</summary>
        public static XtraReport FromStream(Stream stream, bool loadState)
        {
            var doc = XDocument.Load(stream);
            var rep = new XtraReport { Name = (string)doc.Root.Attribute("Name") };
            var pars = doc.Root.Elements("Parameters").Elements();
            foreach (var e in pars)
            {
                var tn = (string)e.Attribute("Type") ?? "System.String";
                rep.Parameters.Add(new Parameter
                {
                    Name = (string)e.Attribute("Name"),
                    Description = (string)e.Attribute("Description") ?? "",
                    Type = Type.GetType(tn) ?? typeof(string),
                    Visible = (string)e.Attribute("Visible") != "false",
                    MultiValue = (string)e.Attribute("MultiValue") == "true",
                });
            }
            return rep;
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool : DevExpress.XtraPrinting.PrintToolBase, IDisposable
    {
        public ReportPrintTool(XtraReport report) : base(report.PrintingSystem) { }
        /// <summary>
        /// This does nothing in this stub.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.Xpf.Bars
{
    public class RemoveAction { public string ElementName { get; set; } }
}

namespace DevExpress.Xpf.Core
{
    public class SimpleButton : System.Windows.Controls.Button { }
}

namespace DevExpress.Xpf.Printing
{
    using DevExpress.XtraPrinting;
    using DevExpress.Xpf.Bars;

    public class CommandProvider { public List<RemoveAction> RibbonActions { get; } = new List<RemoveAction>(); }
    public class PreviewDocument { public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase(); }
    public class DocumentPreviewControl
    {
        public object DocumentSource { get; set; }
        public object ActualCommandProvider { get; } = new CommandProvider();
        public PreviewDocument Document { get; } = new PreviewDocument();
    }
    /// <summary>Prozor pregleda: ovdje nije WPF prozor; Show() kao i ispis i izvoz završava s NotSupportedException.</summary>
    public class DocumentPreviewWindow
    {
        public DocumentPreviewControl PreviewControl { get; } = new DocumentPreviewControl();
        public event System.Windows.RoutedEventHandler Loaded;
        public bool ShowInTaskbar { get; set; }
        public System.Windows.WindowState WindowState { get; set; }
        public System.Windows.Window Owner { get; set; }
        /// <summary>
        /// This throws in this stub, where DevExpress opens the preview window. Close does nothing.
        /// </summary>
        public void Show() => throw new NotSupportedException("Pregled nije dostupan: DevExpress nije instaliran.");
        public void Close() { }
    }
    public static class PrintHelper
    {
        public static void PrintDirect(object report) => throw new NotSupportedException("Ispis nije dostupan: DevExpress nije instaliran.");
        public static void Print(object report) => throw new NotSupportedException("Ispis nije dostupan: DevExpress nije instaliran.");
    }
}

namespace DevExpress.Xpf.DocumentViewer { internal class Marker { } }
namespace DevExpress.DataAccess { internal class Marker { } }
namespace DevExpress.XtraReports { internal class Marker { } }
