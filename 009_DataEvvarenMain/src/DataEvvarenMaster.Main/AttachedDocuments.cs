/*
 * Attachment record holding a file name, an extension, two optional timestamps and flags, plus
 * seven nullable integer ids and DMSDokumentId. No navigation properties are declared, so those
 * ids link it to other records by id only, and any or all of them may be null.
 */
using System;

namespace DataEvvarenMain
{
    public class AttachedDocuments
    {
        public int Id { get; set; }
        public Nullable<int> ProtokolId { get; set; }
        public Nullable<int> PutniNalogId { get; set; }
        public Nullable<int> ERacunId { get; set; }
        public Nullable<int> KnjigaUraId { get; set; }
        public Nullable<int> KnjigaIraId { get; set; }
        public Nullable<int> IzvodId { get; set; }
        public Nullable<int> UgovorId { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public Nullable<System.DateTime> DocumentDateTime { get; set; }
        public Nullable<System.DateTime> DateSaved { get; set; }
        public bool IsInvoice { get; set; }
        public bool Aktivan { get; set; }
        public string GUID { get; set; }
        public bool SevenZip { get; set; }
        public Nullable<int> DMSDokumentId { get; set; }
    }
}
