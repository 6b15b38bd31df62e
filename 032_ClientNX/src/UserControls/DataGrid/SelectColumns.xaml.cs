/*
 * Dialog for reordering and showing or hiding columns: the user moves entries in a list, and on
 * accept list order becomes DisplayIndex and the entries split by IsSelected into two result
 * lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Odabir vidljivih stupaca i njihova poretka; SaveInDatabase kaže treba li izbor spremiti u bazu.
    /// </summary>
    public partial class SelectColumns : Window
    {
        private readonly ObservableCollection<ShowHideColumnsClass> _stupci;

        /// <summary>
        /// Both result lists stay empty unless the dialog is accepted.
        /// </summary>
        public List<ShowHideColumnsClass> SelectedColumnsList { get; private set; } = new List<ShowHideColumnsClass>();

        public List<ShowHideColumnsClass> NotSelectedColumns { get; private set; } = new List<ShowHideColumnsClass>();

        public bool SaveInDatabase { get; private set; }

        public SelectColumns(List<ShowHideColumnsClass> stupci, Window owner, bool spremiUBazu)
        {
            InitializeComponent();
            Owner = owner;
            chkSpremi.IsChecked = spremiUBazu;
            // The collection is new, but its items are the caller's ShowHideColumnsClass
            // instances, so accepting rewrites their DisplayIndex.
            _stupci = new ObservableCollection<ShowHideColumnsClass>(stupci);
            lstStupci.ItemsSource = _stupci;
        }

        private void Pomakni(int pomak)
        {
            int i = lstStupci.SelectedIndex;
            // Moves past either end are ignored; after a move the same entry stays selected at its
            // new index.
            if (i < 0 || i + pomak < 0 || i + pomak >= _stupci.Count) return;
            _stupci.Move(i, i + pomak);
            lstStupci.SelectedIndex = i + pomak;
        }

        private void btnGore_Click(object sender, RoutedEventArgs e)
        {
            Pomakni(-1);
        }

        private void btnDolje_Click(object sender, RoutedEventArgs e)
        {
            Pomakni(1);
        }

        private void btnPrihvati_Click(object sender, RoutedEventArgs e)
        {
            // Example: [A, B, C] with B moved down becomes [A, C, B] and gets A=0, C=1, B=2,
            // unselected entries included.
            for (int i = 0; i < _stupci.Count; i++)
            {
                _stupci[i].DisplayIndex = i;
            }
            SelectedColumnsList = _stupci.Where(x => x.IsSelected).ToList();
            NotSelectedColumns = _stupci.Where(x => !x.IsSelected).ToList();
            SaveInDatabase = chkSpremi.IsChecked == true;
            DialogResult = true;
        }
    }
}
