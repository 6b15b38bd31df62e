using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za PutniNaloziDnevnice (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPutniNaloziDnevnice : NXDataGrid
    {
        public DGPutniNaloziDnevnice()
        {
            InitializeComponent();
        }
    }
}
