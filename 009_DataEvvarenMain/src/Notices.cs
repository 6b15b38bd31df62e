/*
 * Holds one notice row with text, an image reference, dates and several status flags. Most flags
 * are nullable bools with three states each, while Aktivan is a plain bool and always has a value.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class Notices
    {
        public int Id { get; set; }
        public string AppCode { get; set; }
        public int WebId { get; set; }
        public string Title { get; set; }
        public string Notice { get; set; }
        public string NoticeImage { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<System.DateTime> ExpirationDate { get; set; }
        public string LevelNotice { get; set; }
        public Nullable<bool> Readed { get; set; }
        public string Information { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// A string, unlike the int ids used elsewhere in this class.
        /// </summary>
        public string Korisnik_Id { get; set; }
        public Nullable<bool> ProtokolStatus { get; set; }
        public Nullable<int> ProtokolDokumentStatusId { get; set; }
        public Nullable<bool> Obradjen { get; set; }
    }
}
