using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziVlasnistvoVozila (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziVlasnistvoVozila : NXDataGrid
    {
        public DGPutniNaloziVlasnistvoVozila()
        {
            InitializeComponent();
        }
    }
}
