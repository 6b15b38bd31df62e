using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace GarveVex
{
    /// <summary>
    /// Pomoć pri slaganju XML obrazaca (JOPPD): deklaracija, korijen, atributi i djeca s vrijednostima
    /// u formatu Porezne uprave (iznosi s dvije decimale i točkom, datumi yyyy-MM-dd).
    /// </summary>
    public class XMLHelpBuilder
    {
        public enum DateTimeFormat { DateTime, DateOnly }

        private readonly XmlDocument doc;

        public XMLHelpBuilder(XmlDocument doc)
        {
            this.doc = doc;
        }

        public void CreateXmlDeclaration()
        {
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
        }

        public XmlElement CreateRoot(string name)
        {
            XmlElement root = doc.CreateElement(name);
            doc.AppendChild(root);
            return root;
        }

        public void SetAttribute(XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value);
        }

        public XmlElement AppendChild(XmlElement parent, string name)
        {
            XmlElement el = doc.CreateElement(name);
            parent.AppendChild(el);
            return el;
        }

        public XmlElement AppendChild(XmlElement parent, string name, object value)
        {
            XmlElement el = AppendChild(parent, name);
            el.InnerText = FormatValue(value);
            return el;
        }

        public XmlElement AppendChild(XmlElement parent, string name, DateTime value, DateTimeFormat format)
        {
            XmlElement el = AppendChild(parent, name);
            el.InnerText = value.ToString(format == DateTimeFormat.DateOnly ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            return el;
        }

        private static string FormatValue(object value)
        {
            switch (value)
            {
                case null: return "";
                case double d: return d.ToString("0.00", CultureInfo.InvariantCulture);
                case decimal m: return m.ToString("0.00", CultureInfo.InvariantCulture);
                case float f: return f.ToString("0.00", CultureInfo.InvariantCulture);
                case DateTime dt: return dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case IFormattable fm: return fm.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }
}

namespace GarveVex.Helpers
{
    /// <summary>StringWriter koji u XML deklaraciji navodi UTF-8.</summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
