using NXControlLibrary.UserControls;

namespace GarveVex.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Tablica za PripremaSepa (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGPripremaSepa : NXDataGrid
    {
        public DGPripremaSepa()
        {
            InitializeComponent();
        }
    }
}
