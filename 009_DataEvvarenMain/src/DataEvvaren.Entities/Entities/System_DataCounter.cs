/*
 * Holds a counter row: a document name, an optional date, an active flag and the current number.
 */
using System;

namespace DataEvvarenMain
{
    public partial class System_DataCounter
    {
        public int Id { get; set; }
        public string NazivDokumenta { get; set; }
        public Nullable<System.DateTime> Datum { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Broj is a plain int, and nothing in this class guards against overflow.
        /// </summary>
        public int Broj { get; set; }
    }
}
