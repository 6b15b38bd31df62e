/*
 * Dialog listing every theme except None and Purple, returning the picked one in OdabranaTema when
 * it closes with true.
 */
using System;
using System.Linq;
using System.Windows;

namespace NXControlLibrary.ColorManagment
{
    /// <summary>
    /// Odabir teme boja; pozivatelj sprema (int)OdabranaTema i primjenjuje je s ColorSchema.SetThemeByThemeID.
    /// </summary>
    public partial class ChooseTheme : Window
    {
        public VizitThemes OdabranaTema { get; private set; }

        public ChooseTheme(VizitThemes trenutnaTema)
        {
            InitializeComponent();
            OdabranaTema = trenutnaTema;
            lstTeme.ItemsSource = Enum.GetValues(typeof(VizitThemes)).Cast<VizitThemes>().Where(x => x != VizitThemes.None && x != VizitThemes.Purple).ToList();
            // A current theme of None or Purple is not in the list, so nothing starts selected.
            lstTeme.SelectedItem = trenutnaTema;
        }

        private void btnOdaberi_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the click does nothing and the dialog stays open.
            if (lstTeme.SelectedItem == null) return;
            OdabranaTema = (VizitThemes)lstTeme.SelectedItem;
            DialogResult = true;
        }
    }
}
