/*
 * Forwards clicks from the grid's XAML controls as public parameterless events, so the hosting
 * view can react to view, delete, Privitak, Otkazi, XML export and CheckStatus requests. Every
 * _Click handler calls a private Raise method that fires its event only when it has subscribers,
 * sending the grid as sender and EventArgs.Empty. Exceptions thrown by subscribers are caught
 * there and dropped, so they never propagate back into the click handler or the WPF event routing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGNeuspjeli.xaml
    /// </summary>
    public partial class DGNeuspjeli : NXControlLibrary.UserControls.NXDataGrid
    {
        /// <summary>
        /// The XAML tree and its handler wiring exist only after InitializeComponent returns;
        /// CheckedColumnVisible is then set on this class's own property.
        /// </summary>
        public DGNeuspjeli()
        {
            InitializeComponent();
            CheckedColumnVisible = false;
        }

        /// <summary>
        /// None of these events says which row was clicked. The sender is always this grid, so any
        /// row-specific data must come from the grid's state rather than from the event.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;
        public event EventHandler ContentButtonClickOtkazi;
        public event EventHandler ContentButtonClickIzvoz;
        public event EventHandler ContentButtonClickCheckStatus;

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
        }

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

        /// <summary>
        /// If a subscriber throws, the exception is discarded here, and subscribers later in the
        /// invocation list are not called for this click.
        /// </summary>
        private void RaiseButtonClickEventCheckStatus()
        {
            try
            {
                if (ContentButtonClickCheckStatus != null)
                {
                    ContentButtonClickCheckStatus(this, EventArgs.Empty);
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

        public bool CheckedColumnVisible { get; set; }

        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventPrivitak();
        }

        private void btnOtkazi_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventOtkazi();
        }

        /// <summary>
        /// CheckStatus, View and Delete go through an extra try in their click handlers. Privitak,
        /// Otkazi and export call their Raise methods directly, and those Raise methods still catch
        /// subscriber exceptions themselves.
        /// </summary>
        private void btnCheckStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEventCheckStatus();
            }
            catch (Exception)
            { }
        }
    }
}
