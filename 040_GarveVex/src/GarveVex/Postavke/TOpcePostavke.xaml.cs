/*
 * Keeps a zoom level for the general settings view, starting from the user's stored settings and
 * stepping it by 0.1 with two buttons. Each change goes through the ZoomLevel setter, which copies
 * the new value into the txtVrSkaliranja control.
 */
using System.Windows;
using System.Windows.Controls;

using DataEvvarenMain;
using DataServiceMaticni;
using Evvaren.Views.MaticniPodaci;
using QuavaRo.ZalnotecMaticniEnums;
using NXControlLibrary.UserControls;
using NXControlLibrary;
using VizitUserData;

namespace GarveVex.Postavke
{
    /// <summary>
    /// Interaction logic for TOpcePostavke.xaml
    /// </summary>
    public partial class TOpcePostavke
    {
        /// <summary>
        /// Every assignment should go through this property rather than _zoomLevel, so that the
        /// field and the value shown in txtVrSkaliranja stay equal.
        /// </summary>
        private decimal ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }
            set
            {
                _zoomLevel = value;
                txtVrSkaliranja.ValueAsDcm = value;
            }
        }

        private decimal _zoomLevel = 1m;

        private PostavkeKorisnik _post;

        public TOpcePostavke()
        {
            InitializeComponent();
            this.DataContext = this;
            _post = PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika;
            ZoomLevel = _post.ZoomLevel.Value;
        }

        private void btnIncreaseZoomLevel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // No range is enforced here, so each click adds 0.1 with exact decimal steps (1.0
                // → 1.1 → 1.2). Any exception from the setter is swallowed.
                ZoomLevel += 0.1m;
            }
            catch
            {
            }
        }

        private void btnDecreaseZoomLevel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing stops the value at zero, so it can go negative (0.1 → 0.0 → -0.1).
                ZoomLevel -= 0.1m;
            }
            catch
            {
            }
        }
    }
}
