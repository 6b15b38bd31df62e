using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziKategorijaVozila (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziKategorijaVozila : NXDataGrid
    {
        public DGPutniNaloziKategorijaVozila()
        {
            InitializeComponent();
        }
    }
}
