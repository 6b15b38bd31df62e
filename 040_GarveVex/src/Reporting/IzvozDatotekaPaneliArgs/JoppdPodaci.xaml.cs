/*
 * Builds two checkable lists for a date range, travel-order headers and local-drive records, and
 * lets the user mark which rows go into the report. The constructor takes optional lists from the
 * caller. A non-empty list is kept, and GetData only appends database rows whose Id it lacks;
 * otherwise GetData replaces the list with a fresh query. Double-clicks and the mark buttons flip
 * Oznacen on the objects held in listaPn and listaLoko. These lists are public, so the caller can
 * read the marks after DialogResult is set.
 */
namespace GarveVex.Reporting.IzvozDatotekaPaneliArgs
{
    using NXControlLibrary.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using GarveVex.PutniNaloziViews;
    using DataEvvarenMain;

    /// <summary>
    /// Interaction logic for JoppdPodaci.xaml
    /// </summary>
    public partial class JoppdPodaci : Window
    {
        /// <summary>
        /// Inclusive date bounds. GetData reads Value on both, so a null bound makes the query
        /// fail, and GetData's catch then leaves the grids unbound.
        /// </summary>
        DateTime? datumOd;
        DateTime? datumDo;


        /// <summary>
        /// Bound directly as the grids' ItemsSource, so toggling Oznacen here is what the grids
        /// show and what the caller reads back.
        /// </summary>
        public List<PutniNaloziZaglavlje> listaPn = new List<PutniNaloziZaglavlje>();
        public List<PutniNaloziLokoVoznja> listaLoko = new List<PutniNaloziLokoVoznja>();
        /// <summary>
        /// True only when the caller passed a non-empty list; this tells GetData to merge into that
        /// list instead of replacing it.
        /// </summary>
        bool dolazniPN = false;
        bool dolazniLoko = false;




        public JoppdPodaci(DateTime? datumOd, DateTime? datumDo,
            List<PutniNaloziZaglavlje> listaPN = null,
            List<PutniNaloziLokoVoznja> listaLoko = null,
            bool putni = true,
            bool loko = true
         )
        {
            InitializeComponent();
            // The loading overlay opens before any query runs, and GetData hides it on both its
            // success and failure paths.
            NXControlLibrary.UserControls.NXLoad.Show("Dohvat podataka...Pričekajte molim...");

            this.datumOd = datumOd;
            this.datumDo = datumDo;

            // An empty list is treated like null, so it triggers a fresh query instead of a merge.
            if (listaPN != null && listaPN.Count > 0)
            {
                listaPn = listaPN;
                dolazniPN = true;
            }
            if (listaLoko != null && listaLoko.Count > 0)
            {
                this.listaLoko = listaLoko;
                dolazniLoko = true;
            }


            // Shows the mark column and moves the PoslanUJoppd column to position 2. Zatvoren is
            // hidden because the header query returns only rows where Zatvoren is true.
            var pnGrd = new DGPutniNaloziZaglavlje();

            ((DataGridColumn)pnGrd.dgcOznacen).Visibility = Visibility.Visible;
            ((DataGridColumn)pnGrd.dgcPoslanUJoppd).DisplayIndex = 2;
            ((DataGridColumn)pnGrd.dgcZatvoren).Visibility = Visibility.Collapsed;


            var locoGrd = new DGLoccoVoznja();

            ((DataGridColumn)locoGrd.dgcOznacen).Visibility = Visibility.Visible;
            ((DataGridColumn)locoGrd.dgcPoslanUJoppd).DisplayIndex = 2;

            dgPN.CustDataGrid = pnGrd;
            dgLoco.CustDataGrid = locoGrd;


            // Both grids toggle a row's mark on double-click.
            dgPN.CustDataGrid.MouseDoubleClick += CustDataGrid_MouseDoubleClick;
            dgLoco.CustDataGrid.MouseDoubleClick += CustDataGrid_MouseDoubleClick1;


            // With putni false the header tab is hidden and the local-drive tab is selected. If
            // both flags are false, both tabs are hidden but data still loads.
            if (!putni)
            {
                tabPutniNalozi.Visibility = Visibility.Collapsed;
                tabLoko.IsSelected = true;
            }
            if (!loko)
            {
                tabLoko.Visibility = Visibility.Collapsed;
            }


            // Runs synchronously, so the window is fully populated before it is shown.
            this.GetData();
        }

        /// <summary>
        /// Toggles the selected drive's mark, then rebinds ItemsSource to force a redraw. Rebinding
        /// clears the selection, which is why the saved index is restored afterwards. Any exception
        /// is swallowed.
        /// </summary>
        private void CustDataGrid_MouseDoubleClick1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var item = this.GetSelectedLoko();
                var indx = dgLoco.CustDataGrid.SelectedIndex;

                if (item != null)
                {
                    item.Oznacen = !item.Oznacen;
                    dgLoco.CustDataGrid.ItemsSource = null;
                    dgLoco.CustDataGrid.ItemsSource = this.listaLoko;
                }
                dgLoco.CustDataGrid.SelectedIndex = indx;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Same toggle as the local-drive handler, applied to the header grid and listaPn.
        /// </summary>
        private void CustDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var item = this.GetSelectedPN();
                var indx = dgPN.CustDataGrid.SelectedIndex;

                if (item != null)
                {
                    item.Oznacen = !item.Oznacen;
                    dgPN.CustDataGrid.ItemsSource = null;
                    dgPN.CustDataGrid.ItemsSource = this.listaPn;
                }
                dgPN.CustDataGrid.SelectedIndex = indx;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a header.
        /// </summary>
        private PutniNaloziZaglavlje GetSelectedPN()
        {
            try
            {
                return dgPN.CustDataGrid.SelectedItem as PutniNaloziZaglavlje;
            }
            catch
            {
                return null;
            }
        }
        private PutniNaloziLokoVoznja GetSelectedLoko()
        {
            try
            {
                return dgLoco.CustDataGrid.SelectedItem as PutniNaloziLokoVoznja;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Loads both lists within one context, then binds them. Each database row starts marked
        /// unless its PoslanUJoppd is true; pre-supplied rows keep their own marks.
        /// </summary>
        private void GetData()
        {
            try
            {
                using (var ctx = new EvvarenDataContext(custom: true))
                {
                    if (!dolazniPN)
                    { ////AKO NEMA OZNACENIH, SVE OZNACAVAT ZA JOPPD, AKO IMA OZNACENIH, NE RADIRAT LISTU OTPREDA

                        // Keeps active, closed headers whose DatumObracuna date falls within the
                        // bounds. TruncateTime drops the time, so with datumDo at midnight on 31
                        // Jan, a row calculated at 16:00 on 31 Jan is still included.
                        this.listaPn = ctx.PutniNaloziZaglavlje.Include(x => x.Djelatnik).Include(x => x.PutniNaloziNaciniPlacanja)
                        .Include(x => x.PutniNaloziPrijevoznaSredstva).Include(x => x.PutniNaloziOdrediste).Include(x => x.PutniNaloziOdrediste1).
                        Where(x => x.Aktivan && x.Zatvoren && EntityFunctions.TruncateTime(x.DatumObracuna.Value) >= this.datumOd.Value
                        && EntityFunctions.TruncateTime(x.DatumObracuna.Value) <= this.datumDo.Value).ToList();

                        foreach (var item in this.listaPn)
                        {
                            // A null PoslanUJoppd counts as not sent, so that row starts marked.
                            item.Oznacen = !(item.PoslanUJoppd ?? false);
                        }

                    }
                    else
                    {
                        var allOld = ctx.PutniNaloziZaglavlje.Include(x => x.Djelatnik).Include(x => x.PutniNaloziNaciniPlacanja)
                                   .Include(x => x.PutniNaloziPrijevoznaSredstva).Include(x => x.PutniNaloziOdrediste).Include(x => x.PutniNaloziOdrediste1).
                                   Where(x => x.Aktivan && x.Zatvoren && EntityFunctions.TruncateTime(x.DatumObracuna.Value) >= this.datumOd.Value
                                   && EntityFunctions.TruncateTime(x.DatumObracuna.Value) <= this.datumDo.Value).ToList();

                        foreach (var item in allOld)
                        {
                            item.Oznacen = !(item.PoslanUJoppd ?? false);
                            // Rows already in the list by Id are skipped, so caller-supplied
                            // objects are neither duplicated nor re-marked. The Id projection is
                            // rebuilt for each database row.
                            if (!this.listaPn.Select(x => x.Id).Contains(item.Id))
                            {
                                this.listaPn.Add(item);
                            }
                        }
                    }

                    if (!dolazniLoko)
                    { ////AKO NEMA OZNACENIH, SVE OZNACAVAT ZA JOPPD, AKO IMA OZNACENIH, NE RADIRAT LISTU OTPREDA

                        // A drive is included only if Polazak is on or after the start and
                        // Povratak on or before the end, so a drive spanning either bound is
                        // excluded. Only drives with no PutniNalogZaglavlje_Id are loaded.
                        this.listaLoko = ctx.PutniNaloziLokoVoznja.Include(x => x.Djelatnik).Include(x => x.PutniNaloziNaciniPlacanja)
                        .Include(x => x.PutniNaloziPrijevoznaSredstva).Where(x => x.Aktivan
                        && EntityFunctions.TruncateTime(x.Polazak.Value) >= this.datumOd.Value && EntityFunctions.TruncateTime(x.Povratak.Value) <= this.datumDo.Value
                        && !x.PutniNalogZaglavlje_Id.HasValue).ToList();

                        foreach (var item in this.listaLoko)
                        {
                            item.Oznacen = !(item.PoslanUJoppd ?? false);
                        }
                    }
                    else
                    {
                        var allOld = ctx.PutniNaloziLokoVoznja.Include(x => x.Djelatnik).Include(x => x.PutniNaloziNaciniPlacanja)
                       .Include(x => x.PutniNaloziPrijevoznaSredstva).Where(x => x.Aktivan
                       && EntityFunctions.TruncateTime(x.Polazak.Value) >= this.datumOd.Value && EntityFunctions.TruncateTime(x.Povratak.Value) <= this.datumDo.Value
                       && !x.PutniNalogZaglavlje_Id.HasValue).ToList();

                        foreach (var item in allOld)
                        {
                            item.Oznacen = !(item.PoslanUJoppd ?? false);
                            if (!this.listaLoko.Select(x => x.Id).Contains(item.Id))
                            {
                                this.listaLoko.Add(item);
                            }
                        }

                    }


                    // Nulling ItemsSource first forces a rebind even when the list reference has
                    // not changed.
                    dgPN.CustDataGrid.ItemsSource = null;
                    dgLoco.CustDataGrid.ItemsSource = null;

                    dgPN.CustDataGrid.ItemsSource = this.listaPn;
                    dgLoco.CustDataGrid.ItemsSource = this.listaLoko;




                }
                NXControlLibrary.UserControls.NXLoad.Hide();

            }
            catch (Exception ex)
            {

                // The error is only written to the console; the window stays open with whatever
                // was bound.
                Console.WriteLine(ex.Message);
                NXControlLibrary.UserControls.NXLoad.Hide();
            }
        }

        /// <summary>
        /// Marks every header. Items.Refresh redraws the rows without rebinding, so the current
        /// selection survives.
        /// </summary>
        private void btnOznaciSveStavke_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in this.listaPn)
                {
                    item.Oznacen = true;
                }
                dgPN.CustDataGrid.Items.Refresh();
            }
            catch
            {
            }
        }

        private void btnUkloniSveStavke_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in this.listaPn)
                {
                    item.Oznacen = false;
                }
                dgPN.CustDataGrid.Items.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void btnOznaciOdabranog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = this.GetSelectedPN();
                if (item != null)
                {
                    item.Oznacen = true;
                    dgPN.CustDataGrid.Items.Refresh();
                }
            }
            catch
            {
            }
        }

        private void btnUkloniOznaku_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = this.GetSelectedPN();
                if (item != null)
                {
                    item.Oznacen = false;
                    dgPN.CustDataGrid.Items.Refresh();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// The local-drive buttons below mirror the header buttons but act on listaLoko and the
        /// local-drive grid.
        /// </summary>
        private void btnOznaciSveStavkeLoco_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in this.listaLoko)
                {
                    item.Oznacen = true;
                }
                dgLoco.CustDataGrid.Items.Refresh();
            }
            catch
            {
            }
        }

        private void btnUkloniSveStavkeLoco_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in this.listaLoko)
                {
                    item.Oznacen = false;
                }
                dgLoco.CustDataGrid.Items.Refresh();
            }
            catch
            {
            }
        }

        private void btnOznaciOdabranogLoco_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = this.GetSelectedLoko();
                if (item != null)
                {
                    item.Oznacen = true;
                    dgLoco.CustDataGrid.Items.Refresh();
                }
            }
            catch
            {
            }
        }

        private void btnUkloniOznakuLoco_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = this.GetSelectedLoko();
                if (item != null)
                {
                    item.Oznacen = false;
                    dgLoco.CustDataGrid.Items.Refresh();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Setting DialogResult closes the modal window. False tells the caller to ignore the
        /// marks.
        /// </summary>
        private void btnOdustani_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// True tells the caller to use the Oznacen values in listaPn and listaLoko.
        /// </summary>
        private void btnPrihvati_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

    }
}
