/*
 * One column's caption, identifier, position and visibility flag as passed to SelectColumns, which
 * renumbers DisplayIndex from list order and splits instances by IsSelected.
 */
namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Stupac grida u prozoru za skrivanje i poredak stupaca.
    /// </summary>
    public class ShowHideColumnsClass
    {
        public string ColumnName { get; set; }
        public string ColumnIdentifier { get; set; }
        public int DisplayIndex { get; set; }
        public bool IsSelected { get; set; }

        public ShowHideColumnsClass(string columnName, string columnIdentifier, int displayIndex, bool isSelected)
        {
            ColumnName = columnName;
            ColumnIdentifier = columnIdentifier;
            DisplayIndex = displayIndex;
            IsSelected = isSelected;
        }
    }
}
