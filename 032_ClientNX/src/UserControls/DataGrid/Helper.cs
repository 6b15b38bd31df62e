/*
 * Row and visual-tree lookups for the grids; the row lookup scrolls to build a container that is
 * missing.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Pomoćne metode za dohvat redova i vizualnih elemenata DataGrida.
    /// </summary>
    public static class Helper
    {
        public static DataGridRow GetRow(DataGrid grid, int index)
        {
            DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            // Null means the row has no container yet, as with a virtualized row off screen;
            // scrolling to it builds one, though the second lookup can still return null.
            if (row == null)
            {
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            // Depth first: each child is tested, then its whole subtree is searched before the
            // next sibling; null when nothing matches.
            for (int i = 0; i < numVisuals && child == null; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T ?? GetVisualChild<T>(v);
            }
            return child;
        }
    }
}
