/*
 * Holds the e-invoice account settings: a production ID, password and OIB, and optional demo
 * counterparts. Both constructors give every credential field a non-null value and set
 * RootPathFolders to the system temp folder. Neither constructor sets RootPath, so it stays null
 * until a caller assigns it.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace eRacunAPI
{
    public class eRacunArgs
    {
        public String RootPath { get; set; }
        public String RootPathFolders { get; set; }
        public String ERacunIdNumber { get; set; }
        public String ERacunDemoIdNumber { get; set; }
        public String ERacunPass { get; set; }
        public String ERacunDemoPass { get; set; }
        public String Oib { get; set; }
        public String DemoOib { get; set; }

        public eRacunArgs()
        {
            // Empty strings rather than nulls, so later string handling does not need null checks.
            this.ERacunIdNumber = "";
            this.ERacunPass = "";
            this.Oib = "";
            this.DemoOib = "";
            this.ERacunDemoIdNumber = "";
            this.ERacunDemoPass = "";
            RootPathFolders = System.IO.Path.GetTempPath();
        }

        /// <summary>
        /// The demo values default to empty strings, so a production-only setup can pass just three
        /// arguments.
        /// </summary>
        public eRacunArgs(String eRacunIdNumber, String eRacunPass, String Oib, String eRacunDemoId = "", String eracunDemoPass = "", String demoOib="")
        {
            this.ERacunIdNumber = eRacunIdNumber;
            this.ERacunPass = eRacunPass;
            this.Oib = Oib;
            this.DemoOib = demoOib;
            this.ERacunDemoIdNumber = eRacunDemoId;
            this.ERacunDemoPass = eracunDemoPass;
            RootPathFolders = System.IO.Path.GetTempPath();
        }
    }

    
}
