using NXControlLibrary.UserControls;

namespace QuavaRo
{
    /// <summary>
    /// Interaction logic for DGLokalizacija.xaml
    /// </summary>
    public partial class DGLokalizacija : NXDataGrid
    {
        public DGLokalizacija()
        {
            InitializeComponent();
        }
    }
}
