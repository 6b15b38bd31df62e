/*
 * Holds one row of optional fields as strings: an ordinal, a country code, a VAT id and two
 * amounts. Each constructor argument is optional and defaults to an empty string, so unset fields
 * read as "" rather than null.
 */
using System.Xml.Serialization;

namespace Evvaren.Reporting.DocumentData.PDVS
{
    // class za setanje neobveznih polja 
    internal class IsporukeClass
    {
        public string RedBr { get; set; }
        public string KodDrzave { get; set; }
        public string PDVID { get; set; }
        public string I1 { get; set; }
        public string I2 { get; set; }

        public IsporukeClass(string redBr = "", string kodDrzave = "", string pdvid = "", string i1 = "", string i2 = "")
        {
            this.RedBr = redBr;
            this.KodDrzave = kodDrzave;
            this.PDVID = pdvid;
            this.I1 = i1;
            this.I2 = i2;
        }

    }
}
