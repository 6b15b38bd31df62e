/*
 * A form whose constructor only builds its designer-laid-out controls.
 */
namespace NXFirstRunWizard
{
    public partial class Authorization : System.Windows.Forms.Form
    {
        public Authorization()
        {
            InitializeComponent();
        }
    }
}
