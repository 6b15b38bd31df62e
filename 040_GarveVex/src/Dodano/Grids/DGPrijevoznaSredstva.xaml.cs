using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PrijevoznaSredstva (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPrijevoznaSredstva : NXDataGrid
    {
        public DGPrijevoznaSredstva()
        {
            InitializeComponent();
        }
    }
}
