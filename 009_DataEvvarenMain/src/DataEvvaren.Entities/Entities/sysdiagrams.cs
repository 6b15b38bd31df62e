/*
 * Holds one stored diagram row: its name, owner principal id, diagram id, an optional version and
 * the definition as raw bytes.
 */
using System;
    
namespace DataEvvarenMain
{
    public partial class sysdiagrams
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        /// <summary>
        /// The definition is kept as an opaque byte array, and nothing here reads it.
        /// </summary>
        public byte[] definition { get; set; }
    }
}
