/*
 * An item grid whose constructor loads its markup and then sets CheckedColumnVisible to false.
 */
namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for DGStavke.xaml
    /// </summary>
    public partial class DGStavke
    {
        public bool CheckedColumnVisible { get; set; }
        public DGStavke()
        {
            InitializeComponent();
            CheckedColumnVisible = false;
        }
    }
}
