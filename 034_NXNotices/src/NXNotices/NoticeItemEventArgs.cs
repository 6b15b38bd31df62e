using System;

namespace NXNotices
{
    /// <summary>
    /// Što se dogodilo s obavijesti (pročitana, izbrisana, obrađena) - šalje NXNoticeItem.
    /// </summary>
    public class NoticeItemEventArgs : EventArgs
    {
        public bool Procitano { get; set; }
        public bool Izbrisano { get; set; }
        public bool Obradjeno { get; set; }
    }
}
