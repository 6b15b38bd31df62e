/*
 * Records one import: two document identifiers as strings, a required DatumUvoza, the
 * OperaterUvoza string and an optional Napomena.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class MojEracunDmsImportLog
    {
        public long Id { get; set; }
        public string DocumentId { get; set; }
        public string EletronicId { get; set; }
        public System.DateTime DatumUvoza { get; set; }
        public string OperaterUvoza { get; set; }
        public string Napomena { get; set; }
    }
}
