/*
 * Date dialog that starts at today and returns the chosen day in OdabraniDatum.
 */
using System;
using System.Windows;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Odabir dana za koji se dohvaća tečajna lista
    /// </summary>
    public partial class OdabirDanaTecajneListe : Window
    {
        public DateTime? OdabraniDatum { get; private set; }

        public OdabirDanaTecajneListe()
        {
            InitializeComponent();
            dpDatum.SelectedDate = DateTime.Today;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            OdabraniDatum = dpDatum.SelectedDate;
            // With the date cleared DialogResult becomes false, which still closes the dialog, so
            // callers must check the result.
            DialogResult = OdabraniDatum.HasValue;
        }
    }
}
