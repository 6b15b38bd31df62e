/*
 * Defines a contract for data grid columns that exposes a settable boolean flag.
 */
using System.Windows.Controls;

namespace NXControlLibrary.UserControls.Interfaces
{
    public interface INXDataGridColumn
    {
        bool Aktivan { get; set; }
    }
}
