/*
 * Header record for one generated report result. It records the time range, when and by whom the
 * report was generated, and whether it was certified, and it links to its report definition.
 */
using System;  
  
namespace DataEvvarenMain  
{
    public class ZavrsniRezultatZaglavlje
    {
        /// <summary>
        /// Both the try path and the catch path return "", so this label is always empty.
        /// </summary>
        public string IzvjestajExp
        {
            get
            {
                try
                {
                    return "";
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public int Id { get; set; }  
        public Nullable<int> ZavrsniRacunZaglavljeId { get; set; }  
        public Nullable<System.DateTime> DatumVrijemeGeneriranja { get; set; }  
        public string Korisnik { get; set; }  
        public Nullable<bool> SluzbenoOvjeren { get; set; }  
        public Nullable<bool> Aktivan { get; set; }  
        public Nullable<System.DateTime> OdDatuma { get; set; }  
        public Nullable<System.DateTime> DoDatuma { get; set; }  
        public string VrstaPretrageDatuma { get; set; }  
        public Nullable<int> IzvjestajId { get; set; }  
        public string Napomena { get; set; }
    }
}
