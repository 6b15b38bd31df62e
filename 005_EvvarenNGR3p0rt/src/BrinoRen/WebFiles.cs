/*
 * Carries one report record as deserialized from the report API JSON: identifying codes, file
 * name, Base64 file content, title and metadata. Display helpers combine fields, and two flags map
 * to yes/no images from the project resources.
 */
namespace BrinoRen
{
    using BrinoRen.Properties;
    using System;
    using System.Drawing;

    public class WebFiles
    {
        public int ID { get; set; }
        public string FileName { get; set; }
        public string CodeApp { get; set; }
        public string CodeModule { get; set; }
        public string CodeNr { get; set; }
        public string SourceName { get; set; }
        /// <summary>
        /// The report file content as Base64 text; CallReport decodes it into bytes.
        /// </summary>
        public string Base64 { get; set; }
        public string Title { get; set; }

        public string TitleChanged { get; set; }

        /// <summary>
        /// Returns TitleChanged when it is non-null and non-empty, otherwise Title.
        /// </summary>
        public string TitleExp
        {
            get {

                if (TitleChanged != null && TitleChanged !="") {
                    return TitleChanged;
                }
                return Title; }
        }
        public DateTime CreatedDate { get; set; }
        
        public string CreatedUser { get; set; }
        public string Notes { get; set; }
        public string Size { get; set; }
        public string Custom { get; set; }
        public string Aktivan { get; set; }
        public int VersionNumber { get; set; }
        public bool ImaPravo { get; set; }
        public bool PrikaziGa { get; set; }

        public Image ImaPravoExp
        {
            get
            {

                if (ImaPravo)
                {
                    return Resources.yes;
                }
                return Resources.no;
            }
        }
        public Image PrikaziExp
        {
            get
            {

                if (PrikaziGa)
                {
                    return Resources.yes;
                }
                return Resources.no;
            }
        }

        public string CodeModuleDescription { get; set; }

        /// <summary>
        /// Plain concatenation with no separator; for example, "AB", "C" and "12" give "ABC12".
        /// </summary>
        public string CodeExp
        {
            get
            {
                return CodeApp + CodeModule + CodeNr;
            }
        }

        /// <summary>
        /// Json.NET runs this constructor before setting properties, so fields absent from a
        /// response keep these values. All strings start empty except Custom "false" and Aktivan
        /// "true", VersionNumber starts at 1 and both flags at true. TitleChanged stays null and
        /// CreatedDate stays DateTime.MinValue.
        /// </summary>
        public WebFiles()
        {

            FileName = "";
            CodeApp = "";
            CodeModule = "";
            CodeNr = "";
            SourceName = "";
            Base64 = "";
            Title = "";
            CreatedUser = "";
            Notes = "";
            Size = "";
            Custom = "false";
            Aktivan = "true";
            CodeModuleDescription = "";
            VersionNumber = 1;
            ImaPravo = true;
            PrikaziGa = true;

        }

    }
}
