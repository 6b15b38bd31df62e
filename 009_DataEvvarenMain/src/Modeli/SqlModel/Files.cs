/*
 * Stores one file row: its name, app and module codes, and a source and custom name. It also holds
 * the content as a Base64 string, the creation date and user, notes, a nullable decimal Size and
 * an active flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class Files
    {
        public int ID { get; set; }
        public string FileName { get; set; }
        public string AppCode { get; set; }
        public string ModuleCode { get; set; }
        public string SourceName { get; set; }
        /// <summary>
        /// The content is held as text, so loading the whole entity brings the full encoded file
        /// into memory.
        /// </summary>
        public string Base64 { get; set; }
        public string CustomName { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string CreatedUser { get; set; }
        public string Notes { get; set; }
        public Nullable<decimal> Size { get; set; }
        public bool Aktivan { get; set; }
    }
}
