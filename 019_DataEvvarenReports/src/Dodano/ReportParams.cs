using System;

namespace DataEvvarenReports
{
    /// <summary>Parametar izvještaja koji pozivatelj zadaje (ime, tip, vrijednost, vidljivost).</summary>
    public class ReportParams
    {
        public string Name { get; set; }
        public Type ParamType { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; }

        public ReportParams(string name, Type type, object value, bool visible)
        {
            Name = name;
            ParamType = type;
            Value = value;
            Visible = visible;
        }
    }
}
