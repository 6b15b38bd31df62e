/*
 * Holds one saved column layout per GUID and user: the column name, an optional display index and
 * a visibility flag.
 */
using System;

namespace DataEvvarenMain
{
    public partial class SystemDataGridColumnsOrder
    {
        public int Id { get; set; }
        public string GUID { get; set; }
        public string ColumnName { get; set; }
        /// <summary>
        /// A null ColumnDisplayIndex means no position has been stored.
        /// </summary>
        public Nullable<int> ColumnDisplayIndex { get; set; }
        public string UserId { get; set; }
        public bool Visible { get; set; }
    }
}
