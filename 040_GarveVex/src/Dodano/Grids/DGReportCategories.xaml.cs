using NXControlLibrary.UserControls;

namespace PutniNalozi.Reporting
{
    /// <summary>
    /// Tablica za ReportCategories (nije sačuvana; po uzoru na PutniNaloziViews/DG*.xaml)
    /// </summary>
    public partial class DGReportCategories : NXDataGrid
    {
        public DGReportCategories()
        {
            InitializeComponent();
        }
    }
}
