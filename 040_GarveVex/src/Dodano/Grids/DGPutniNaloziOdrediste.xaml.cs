using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziOdrediste (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziOdrediste : NXDataGrid
    {
        public DGPutniNaloziOdrediste()
        {
            InitializeComponent();
        }
    }
}
