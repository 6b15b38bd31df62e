/*
 * Holds one report entry's stored fields and adds read-only display properties derived from them:
 * yes/no images for two flags, the effective title and a combined code.
 */
using System;

namespace DataEvvarenReports
{
    public class Reports
    {
        public int ID { get; set; }
        public int WebID { get; set; }
        public string FileName { get; set; }
        public string CodeApp { get; set; }
        public string CodeModule { get; set; }
        public string CodeNr { get; set; }
        public int VersionNumber { get; set; }
        public string CodeModuleDescription { get; set; }
        public string SourceName { get; set; }
        public string Base64 { get; set; }
        public string Title { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedUser { get; set; }
        public string Notes { get; set; }
        public decimal? Size { get; set; }
        public bool Custom { get; set; }
        public bool Aktivan { get; set; }
        public bool Licenced { get; set; }
        /// <summary>
        /// New entries start with ImaPravo set to true until it is set otherwise.
        /// </summary>
        private bool imapravo = true;
        public bool ImaPravo
        {
            get
            {
                return imapravo;
            }
            set
            {
                imapravo = value;
            }
        }
        /// <summary>
        /// Also defaults to true for a new entry.
        /// </summary>
        private bool prikaziga = true;
        public bool PrikaziGa
        {
            get
            {
                return prikaziga;
            }
            set
            {
                prikaziga = value;
            }
        }
        public string TitleChanged { get; set; }

        /// <summary>
        /// Maps the flag to one of two resource images, yes2 for true and no2 for false.
        /// </summary>
        public System.Drawing.Image ImaPravoExp
        {
            get
            {
                return ImaPravo ? Properties.Resources.yes2 : Properties.Resources.no2;
            }
        }
        public System.Drawing.Image PrikaziExp
        {
            get
            {
                return PrikaziGa ? Properties.Resources.yes2 : Properties.Resources.no2;
            }
        }
        /// <summary>
        /// TitleChanged wins unless it is null or empty; with TitleChanged "" and Title "Invoice",
        /// the result is "Invoice".
        /// </summary>
        public string TitleExp
        {
            get
            {
                if (TitleChanged != null && TitleChanged != "")
                {
                    return TitleChanged;
                }
                else
                {
                    return Title;
                }
            }
        }
        public string CodeExp
        {
            get
            {
                // Plain concatenation with no separator, where null parts add nothing; "A", "01"
                // and "5" give "A015".
                return CodeApp + CodeModule + CodeNr;
            }
        }
    }
}
