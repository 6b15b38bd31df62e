using System;
using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// Attachment for racun, can be image or pdf
    /// </summary>
    public class Attachment
    {
        /// <summary>
        /// Naziv datoteke uključuje ekstenziju dokumenta
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Podrzani tipovi su – pdf, png, jpg, jpeg
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Base64 string of pdf or image
        /// </summary>
        public string Base64Value { get; set; }

        /// <summary>
        /// File path of the attachment
        /// </summary>
        public string FilePath { get; set; }

        public Attachment()
        {
            Filename = "";
            Type = "";
            Base64Value = "";
            FilePath = "";
        }
    }
}
