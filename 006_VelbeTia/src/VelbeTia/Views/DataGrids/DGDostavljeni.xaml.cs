/*
 * Turns clicks on controls declared in the companion XAML into public events on the grid, so a
 * hosting view can react without touching the template. Each XAML handler calls a private Raise
 * method, which fires its event only when there are subscribers, passing the grid as sender and
 * EventArgs.Empty. Any exception a subscriber throws is caught inside the Raise method and
 * discarded, so it never travels back into the WPF routing that delivered the click. The six
 * events cover view, delete, Privitak, two XML exports and a mouse-up on the MerStatusRacuna text
 * block.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGDostavljeni.xaml
    /// </summary>
    public partial class DGDostavljeni : NXControlLibrary.UserControls.NXDataGrid
    {
        /// <summary>
        /// InitializeComponent must run first, because it builds the XAML tree and wires the _Click
        /// and MouseUp handlers below to their controls.
        /// </summary>
        public DGDostavljeni()
        {
            InitializeComponent();
            CheckedColumnVisible = false;
        }

        /// <summary>
        /// These events carry no row data; the sender is always this grid, never the clicked button
        /// or its row, so any row-specific information has to come from the grid's own state.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;
        public event EventHandler ContentButtonClickIzvoz;
        public event EventHandler ContentButtonClickIzvozPotpisani;
        public event EventHandler ContentTextBlockMouseUpMerStatusRacuna;

        private void RaiseButtonIzvozEvent()
        {
            // A null event means nobody subscribed, so nothing is raised. If one subscriber
            // throws, the subscribers after it in the invocation list are not called for this
            // click, and the exception stops here.
            try
            {
                if (ContentButtonClickIzvoz != null)
                {
                    ContentButtonClickIzvoz(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
        }

        private void btnIzvozXMLPotpisan_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozPotpisaniEvent();
        }

        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEvent();
            }
            catch (Exception)
            {

            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEventDelete();
            }
            catch (Exception)
            {

            }
        }

        private void RaiseButtonIzvozPotpisaniEvent()
        {
            try
            {
                if (ContentButtonClickIzvozPotpisani != null)
                {
                    ContentButtonClickIzvozPotpisani(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RaiseButtonClickEvent()
        {
            try
            {
                if (ContentButtonClick != null)
                {
                    ContentButtonClick(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RaiseButtonClickEventPrivitak()
        {
            try
            {
                if (ContentButtonClickPrivitak != null)
                {
                    ContentButtonClickPrivitak(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RaiseButtonClickEventDelete()
        {
            try
            {
                if (ContentButtonClickDelete != null)
                {
                    ContentButtonClickDelete(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        public bool CheckedColumnVisible { get; set; }

        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventPrivitak();
        }

        /// <summary>
        /// Unlike the buttons, this comes from a MouseUp on a text block, so it fires when any
        /// mouse button is released over it, not only the left one.
        /// </summary>
        private void MerStatusRacunaTextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            RaiseTextBlockMouseUpMerStatusRacunaEvent();
        }

        private void RaiseTextBlockMouseUpMerStatusRacunaEvent()
        {
            try
            {
                if (ContentTextBlockMouseUpMerStatusRacuna != null)
                {
                    ContentTextBlockMouseUpMerStatusRacuna(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
