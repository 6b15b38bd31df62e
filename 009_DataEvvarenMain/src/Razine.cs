/*
 * Holds one row that links a level id to an object id with three access flags, and gives display
 * forms of them. NameExp reads the linked object's name, and each flag maps to one of two resource
 * bitmaps through GetImage.
 */
using System;
using DataEvvarenMain.Properties;

namespace DataEvvarenMain
{
    public class Prava_Razina_Objekt
    {
        public int Razina_id { get; set; }
        public string Objekt_id { get; set; }
        public bool Pristup { get; set; }
        public bool Citanje { get; set; }
        public bool Pisanje { get; set; }

        public virtual Prava_Objekt Prava_Objekt { get; set; }
        public virtual Prava_Razina Prava_Razina { get; set; }

        public string NameExp
        {
            get
            {
                // Any exception while reading Prava_Objekt.Naziv, such as Prava_Objekt being null,
                // is written to the console, and the getter returns "-" instead of throwing.
                try
                {
                    return Prava_Objekt.Naziv;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    return "-";
                }
            }
        }

        public System.Drawing.Bitmap PisanjeExp
        {
            get { return GetImage(Pisanje); }
        }

        public System.Drawing.Bitmap PristupExp
        {
            get { return GetImage(Pristup); }
        }

        public System.Drawing.Bitmap CitanjeExp
        {
            get { return GetImage(Citanje); }
        }

        /// <summary>
        /// Maps true to Resources.yes and false to Resources.no. All three bitmap properties go
        /// through this method.
        /// </summary>
        private System.Drawing.Bitmap GetImage(bool value)
        {
            if (value)
                return Resources.yes;
            return Resources.no;
        }
        

    }
}
