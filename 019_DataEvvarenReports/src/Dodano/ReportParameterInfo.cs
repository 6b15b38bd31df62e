using System;

namespace DataEvvarenReports
{
    /// <summary>Opis vidljivog parametra izvještaja (tip, lookup SQL, statičke vrijednosti) i vrijednost koju je korisnik unio.</summary>
    public class ReportParameterInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Type type { get; set; }
        public string ParamType { get; set; }
        public object Value { get; set; }
        public bool HasLookupSettings { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string SourceName { get; set; }
        public bool Multiselect { get; set; }
        public string SQL { get; set; }
        public object StaticDataSource { get; set; }
        public string CombineChar { get; set; }
        public string CombineWithColumn { get; set; }
    }
}
