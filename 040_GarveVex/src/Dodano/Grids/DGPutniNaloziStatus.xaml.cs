using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziStatus (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziStatus : NXDataGrid
    {
        public DGPutniNaloziStatus()
        {
            InitializeComponent();
        }
    }
}
