/*
 * Adds a plain IsSelected flag to a data grid checkbox column, starting false, with no change
 * notification or binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXDgSelectCheckBox.xaml
    /// </summary>
    public partial class NXDgSelectCheckBox : DataGridCheckBoxColumn
    {
        public bool IsSelected { set; get; }
        public NXDgSelectCheckBox()
        {
            InitializeComponent();
            this.IsSelected = false;
        }


    }
}
