/*
 * A window built from its XAML. The constructor takes a putniNalogId but only calls
 * InitializeComponent, and the id is not kept.
 */
using System.Windows;
using System.Windows.Controls;

using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using NXControlLibrary;

namespace GarveVex.PutniNaloziViews
{
    /// <summary>
    /// Interaction logic for WPredujam.xaml
    /// </summary>
    public partial class WPredujam
    {
        public WPredujam(int putniNalogId)
        {
            InitializeComponent();
        }

        private void btnPonistiPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {


        }

        private void btnSpremiPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {


        }
    }
}
