using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziVrstaPutnogTroska (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziVrstaPutnogTroska : NXDataGrid
    {
        public DGPutniNaloziVrstaPutnogTroska()
        {
            InitializeComponent();
        }
    }
}
