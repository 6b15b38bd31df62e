/*
 * Holds one column setting: its name, display position and visibility.
 */
namespace DataEvvarenMain
{
    public partial class SortedColumnsClass
    {
        public string ColumnName { get; set; }
        public int ColumnDisplayIndex { get; set; }
        public bool Visible { get; set; }
    }
}
