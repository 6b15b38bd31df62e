using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziNaciniPlacanja (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziNaciniPlacanja : NXDataGrid
    {
        public DGPutniNaloziNaciniPlacanja()
        {
            InitializeComponent();
        }
    }
}
