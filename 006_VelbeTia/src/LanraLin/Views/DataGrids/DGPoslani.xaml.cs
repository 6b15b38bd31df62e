/*
 * A data grid control built on NXDataGrid that turns clicks on its buttons into public events a
 * host view can subscribe to. Each btn..._Click handler calls a matching private Raise method,
 * which checks for subscribers and invokes the event with the grid itself as sender and a fresh
 * EventArgs. A handler therefore learns which grid fired but gets no row data through the
 * arguments. Exceptions thrown by subscribers are caught inside the Raise methods and go no
 * further than the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;



namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGPoslani.xaml
    /// </summary>
    public partial class DGPoslani : NXControlLibrary.UserControls.NXDataGrid
    {
        public bool CheckedColumnVisible { get; set; }
        /// <summary>
        /// There are seven events, one per button action: view, delete, Privitak, Otkazi, Ispis,
        /// status check and Izvoz. A host subscribes only to the ones it handles, and an event with
        /// no subscribers is skipped.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;
        public event EventHandler ContentButtonClickOtkazi;
        public event EventHandler ContentButtonClickIspis;
        public event EventHandler ContentButtonClickCheckStatus;

        public event EventHandler ContentButtonClickIzvoz;

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
        }

        /// <summary>
        /// If a subscriber throws, the catch below ends the call, so subscribers added after it on
        /// the same event do not run for that click.
        /// </summary>
        private void RaiseButtonIzvozEvent()
        {
            try
            {
                // With no subscribers the event field is null, and this check keeps the invocation
                // from throwing NullReferenceException.
                if (ContentButtonClickIzvoz != null)
                {
                    ContentButtonClickIzvoz(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// The outer try wraps a Raise call that already catches its own exceptions, so nothing
        /// from a subscriber reaches the WPF routed event.
        /// </summary>
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEvent();
            }
            catch (Exception Ex)
            {
            }
        }
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEventDelete();
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// The sender is always this grid, so one handler shared by several grids can tell them
        /// apart only by the sender.
        /// </summary>
        private void RaiseButtonClickEvent()
        {
            try
            {
                if (ContentButtonClick != null)
                {
                    ContentButtonClick(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }
        private void RaiseButtonClickEventDelete()
        {
            try
            {
                if (ContentButtonClickDelete != null)
                {
                    ContentButtonClickDelete(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }
        private void RaiseButtonClickEventPrivitak()
        {
            try
            {
                if (ContentButtonClickPrivitak != null)
                {
                    ContentButtonClickPrivitak(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }
        private void RaiseButtonClickEventOtkazi()
        {
            try
            {
                if (ContentButtonClickOtkazi != null)
                {
                    ContentButtonClickOtkazi(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }

        private void RaiseButtonClickEventIspis()
        {
            try
            {
                if (ContentButtonClickIspis != null)
                {
                    ContentButtonClickIspis(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }
        private void RaiseButtonClickEventCheckStatus()
        {
            try
            {
                if (ContentButtonClickCheckStatus != null)
                {
                    ContentButtonClickCheckStatus(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }

        public DGPoslani()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so any value the markup gives this property
            // while loading is overwritten with false.
            CheckedColumnVisible = false;
        }

        /// <summary>
        /// Unlike the view, delete and status handlers, this one has no try block of its own and
        /// relies on the one inside the Raise method.
        /// </summary>
        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventPrivitak();
        }

        private void btnOtkazi_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventOtkazi();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventIspis();
        }

        private void btnCheckStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEventCheckStatus();
            }
            catch (Exception Ex)
            {
            }
        }
    }
}
