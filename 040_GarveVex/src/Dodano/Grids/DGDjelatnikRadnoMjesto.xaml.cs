using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Tablica za DjelatnikRadnoMjesto (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGDjelatnikRadnoMjesto : NXDataGrid
    {
        public DGDjelatnikRadnoMjesto()
        {
            InitializeComponent();
        }
    }
}
