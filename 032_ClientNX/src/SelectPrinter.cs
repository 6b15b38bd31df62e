/*
 * Code-behind for a Windows Forms form whose constructor only runs the designer setup.
 */
using System.Windows.Forms;

namespace NXControlLibrary
{
    public partial class SelectPrinter : Form
    {
        public SelectPrinter()
        {
            InitializeComponent();
        }
    }
}
