/*
 * Relays clicks from the grid's XAML buttons to five public events for view, delete, Privitak,
 * Otkazi and XML export, so the hosting view handles the actions. Each _Click handler calls a
 * private Raise method that checks for subscribers and invokes the event with the grid as sender
 * and EventArgs.Empty. The same method catches and drops any exception a subscriber throws. Unlike
 * the other grids in this folder, the constructor only runs InitializeComponent and sets no
 * CheckedColumnVisible value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGOtkazani.xaml
    /// </summary>
    public partial class DGOtkazani : NXControlLibrary.UserControls.NXDataGrid
    {
        /// <summary>
        /// InitializeComponent builds the XAML content and connects the _Click handlers. Until it
        /// runs, the UI cannot trigger any of the events below.
        /// </summary>
        public DGOtkazani()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These events pass no row data; the sender is always this grid.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;
        public event EventHandler ContentButtonClickOtkazi;
        public event EventHandler ContentButtonClickIzvoz;

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
        }

        /// <summary>
        /// An exception from one subscriber stops the remaining subscribers for that click. It is
        /// then discarded here and never reaches the button's click routing.
        /// </summary>
        private void RaiseButtonIzvozEvent()
        {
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

        private void RaiseButtonClickEventOtkazi()
        {
            try
            {
                if (ContentButtonClickOtkazi != null)
                {
                    ContentButtonClickOtkazi(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventPrivitak();
        }

        /// <summary>
        /// Otkazi and Privitak call their Raise methods directly, while View and Delete wrap the
        /// same kind of call in an outer try.
        /// </summary>
        private void btnOtkazi_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventOtkazi();
        }
    }
}
