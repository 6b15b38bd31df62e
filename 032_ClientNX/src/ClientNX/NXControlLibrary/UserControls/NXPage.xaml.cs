using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXPage.xaml
    /// </summary>
    public partial class NXPage : Page
    {
        public NXPage()
        {
            this.InitializeComponent();
        }
    }
}
