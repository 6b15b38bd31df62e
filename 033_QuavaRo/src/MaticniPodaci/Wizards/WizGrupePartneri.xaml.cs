/*
 * Lets the user pick partners not yet linked to a partner group, then saves a PartnerGrupa_Partner
 * link for each pick in the background. The constructor loads the unlinked partners into oc and
 * shows a copy of them through the filterable view cv in lViewmain, while picks collect in lista,
 * shown in lViewTemp. The add and remove handlers change lista and call Refresh, which colours
 * picked rows green and updates the counters. btnZavrsi_Click starts the worker: DoWork inserts
 * the links with one SaveChanges, and the completion handler reports the outcome and closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using DataEvvarenMain;
using HelpManager;
using NXControlLibrary.UserControls;
using System.Windows.Data;


namespace Evvaren.Views.MaticniPodaci.Wizards
{
    /// <summary>
    /// Interaction logic for WizGrupePartneri.xaml
    /// </summary>

    public partial class WizGrupePartneri : System.Windows.Window
    {
        /// <summary>
        /// Progress window shared by the start handler, the worker loop and the completion handler.
        /// </summary>
        NXLoader load = new NXLoader();
        private CollectionView cv;
        /// <summary>
        /// Partners picked for the group, and a Contains check before each Add keeps duplicates
        /// out.
        /// </summary>
        private ObservableCollection<Partner> lista = new ObservableCollection<Partner>();
        private ObservableCollection<Partner> oc = new ObservableCollection<Partner>();
        private BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Target group. It is null when the window opens without an item, and btnZavrsi_Click then
        /// refuses to start saving.
        /// </summary>
        private PartnerGrupa grupa;


     
        public WizGrupePartneri(object item = null)
        {
            InitializeComponent();

            this.worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            worker.WorkerSupportsCancellation = true;

            if (item != null)
            {
                this.lblGrupa.Text = "Grupa: " + (item as DataEvvarenMain.PartnerGrupa).Naziv;
            }

            // grupa has to be set before GetPartneri, which filters by its Id. With no item, oc
            // stays empty and the main list shows nothing.
            if (item != null)
            {
                this.grupa = item as PartnerGrupa;

            }

            GetPartneri();
            // The view wraps a list copied from oc, so later changes to oc do not reach lViewmain,
            // and the filter works on this copy.
            this.cv = (CollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
            this.lViewmain.ItemsSource = this.cv;
            this.lViewTemp.ItemsSource = this.lista;

            Refresh();
        }



        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            worker.CancelAsync();
            load.Close();
            // DoWork puts a caught exception in Result, so a null Result ends with the success
            // message, and that includes the early return on an empty lista. Either way the window
            // closes.
            if (e.Result is Exception exc)
                NXMsgBox.Show(HelpLogData.ShowException(exc, true, "BWORKER -> Automatsko dodavanje partnerGrupa_partner zapisa u bazu!"), "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
            else
                NXMsgBox.Show("Grupiranje završeno, program će zatvoriti prozor grupiranja partnera.", "Vizit", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Close();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            if (this.lista.Count == 0)
            {
                return;
            }

            try
            {
                using (EvvarenDataContext context = new EvvarenDataContext(true))
                {
                    // Each picked partner gets a new active link to grupa and one progress step.
                    // With 3 picks, the bar set to 1..3 advances three times before the single
                    // save.
                    foreach (Partner p in this.lista)
                    {
                        load.Poruka = "Grupiranje partnera..pričekajte molim.. \r\n tr.Partner:" + p.Naziv;
                        load.IncreaseProgress(1);
                        PartnerGrupa_Partner pgp = new PartnerGrupa_Partner();
                        pgp.Partner_Id = p.Id;
                        pgp.GrupaPartnera_Id = this.grupa.Id;
                        pgp.Aktivan = true;

                        context.PartnerGrupa_Partner.Add(pgp);

                    }

                    load.Poruka = "Spremam promjene u bazu..";
                    // All links are written in one SaveChanges, so if it throws none of them is
                    // stored and the exception goes to e.Result.
                    context.SaveChanges();
                 
                }
            }
            catch (Exception exc)
            {
                e.Result = exc;
            }
         

        }



        private void GetPartneri()
        {

            using (EvvarenDataContext context = new EvvarenDataContext(true))
            {
                if (this.grupa != null)
                {
                    // Partner ids already linked to this group. If the group has links to ids 4
                    // and 7, every partner except 4 and 7 is offered.
                    var grupePartneri = (from pgp in context.PartnerGrupa_Partner
                                         where pgp.GrupaPartnera_Id == this.grupa.Id
                                         select pgp.Partner_Id).AsQueryable();

                    var partneri = (from pr in context.Partner
                                    where grupePartneri.ToList().Contains(pr.Id) == false
                                    select pr).AsQueryable();

                    this.oc = new ObservableCollection<Partner>(partneri);
                }
            }
        }



        private void btnZavrsi_Click(object sender, RoutedEventArgs e)
        {

            if (this.grupa == null)
            {
                NXMsgBox.Show("Grupa nije odabrana, nije moguće izvršiti grupiranje!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The progress range runs from 1 to the number of picks, and the worker starts only
            // after the user answers Yes.
            if (NXMsgBox.Show("Pokrenuti proces grupiranja partnera za grupu " + this.grupa.Naziv + " ? ", "Vizit", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                load.Show();
                load.ProgressBarVisible = true;
                load.SetProgressMin(1);
                load.SetProgressMax(this.lista.Count);
                load.Poruka = "Grupiranje partnera u tijeku.. pričekajte molim..";
                this.worker.RunWorkerAsync();
            }
        }
       
        private bool DoFiltering(object item)
        {
            // Case-insensitive substring match on Naziv: the filter "ab" keeps "ABC", and an empty
            // filter keeps every partner.
            return (item as Partner).Naziv.ToLower().Contains(this.txtFilter.Text.ToLower());
            
        }

        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting Filter makes the view run DoFiltering again for every item, so each
            // keystroke re-filters. Refresh then recounts the visible rows.
            this.cv.Filter = new Predicate<object>(DoFiltering);
            Refresh();
        }

        private void lViewmain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btnIzlaz_Click(object sender, RoutedEventArgs e)
        {
            if (NXMsgBox.Show("Izlaz iz čarobnjaka, grupe neće biti postavljene?", "Vizit", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Setting DialogResult closes a window opened with ShowDialog and returns false to
                // the caller.
                this.DialogResult = false;
            }
        }

        private void lViewmain_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            PrebaciUGrupu();
        }

        private void PrebaciUGrupu()
        {
            Partner p = this.lViewmain.SelectedItem as Partner;

            // Adds the selected partner once, and does nothing when no row is selected or the
            // partner is already picked.
            if(p != null && this.lista.Contains(p) == false)
            {
                this.lista.Add(p);
            }
            Refresh();
        }

        private void lViewTemp_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            UkloniIzGrupe();
        }

        private void UkloniIzGrupe()
        {
            Partner p = this.lViewTemp.SelectedItem as Partner;

            // Turns the matching row black at once, and Refresh below recolours every generated
            // row anyway.
            foreach (Partner pr in this.lViewmain.Items)
            {
                ListViewItem item = this.lViewmain.ItemContainerGenerator.ContainerFromItem(pr) as ListViewItem;

                if (pr == p && item != null)
                {
                    item.Foreground = System.Windows.Media.Brushes.Black;
                }
            }
            // A null or unpicked selection leaves lista unchanged.
            if (this.lista.Contains(p) == true)
            {
                this.lista.Remove(p);
            }

            Refresh();

        }

        private void Refresh()
        {
            this.lblBrojOdabranih.Text = "Odabrano: " + this.lista.Count.ToString() + " partnera";
            // Counts the rows that pass the current filter, not all loaded partners.
            this.lblBrojPartnera.Text = "Partnera: " + this.lViewmain.Items.Count.ToString();

            foreach (Partner p in this.lViewmain.Items)
            {
                // ContainerFromItem gives null for rows whose container has not been generated,
                // such as rows scrolled out of a virtualized list, and those rows are skipped.
                ListViewItem item = this.lViewmain.ItemContainerGenerator.ContainerFromItem(p) as ListViewItem;


                if (item != null)
                {
                    if (this.lista.Contains(p))
                    {
                        item.Foreground = System.Windows.Media.Brushes.Green;
                    }
                    else
                    {
                        item.Foreground = System.Windows.Media.Brushes.Black;
                    }
                }
            }
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the text raises txtFilter_TextChanged, which filters again with an empty
            // string and so shows every partner.
            this.txtFilter.Text = string.Empty;
        }

        private void btnPrebaci_Click(object sender, RoutedEventArgs e)
        {
            PrebaciUGrupu();
        }

        private void btnUkloni_Click(object sender, RoutedEventArgs e)
        {
            UkloniIzGrupe();
        }

        private void btnPrebaciSve_Click(object sender, RoutedEventArgs e)
        {
            // Adds only the rows that pass the current filter and skips those already picked.
            foreach (object o in this.lViewmain.Items)
            {
                Partner p = o as Partner;
                if (p != null && this.lista.Contains(p) == false)
                {
                    this.lista.Add(p);
                }
            }
            Refresh();
        }

        private void btnUkloniSve_Click(object sender, RoutedEventArgs e)
        {
            this.lista.Clear();
            Refresh();
        }
    }
}
