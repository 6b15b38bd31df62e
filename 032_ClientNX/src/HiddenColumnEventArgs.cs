/*
 * Event data carrying a grid's identifier and GUID with lists of column identifiers and column
 * order and visibility entries.
 */
using System;
using System.Collections.Generic;

namespace NXControlLibrary
{
    public class HiddenColumnsEventArgs : EventArgs
    {
        public List<string> ListOfIdentifiers { get; set; }
        public List<SortedColumnsClass> ListOfSortedIdentifiers { get; set; }
        public string DataGridIdentifier { get; set; }
        public string DataGridGuid { get; set; }
    }
}
