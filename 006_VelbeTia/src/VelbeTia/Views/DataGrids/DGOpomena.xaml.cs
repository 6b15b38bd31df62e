/*
 * Exposes four public events that fire when the grid's XAML buttons for view, delete, Privitak and
 * XML export are clicked. Each click handler hands off to a private Raise method. That method
 * invokes the event only when it has subscribers, passes the grid as sender with EventArgs.Empty,
 * and catches and discards whatever a subscriber throws.
 */
using NXControlLibrary.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGOpomena.xaml
    /// </summary>
    public partial class DGOpomena : NXControlLibrary.UserControls.NXDataGrid
    {
        /// <summary>
        /// InitializeComponent loads the XAML and attaches the click handlers below. The property
        /// assignment comes after it, once the control tree exists.
        /// </summary>
        public DGOpomena()
        {
            InitializeComponent();
            CheckedColumnVisible = false;
        }

        /// <summary>
        /// Handlers receive only the grid as sender, with no row or button, so any row-specific
        /// data must come from the grid itself.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;
        public event EventHandler ContentButtonClickIzvoz;

        /// <summary>
        /// A null event means there are no subscribers, so nothing is raised. When a subscriber
        /// throws, the rest of the invocation list is skipped and the exception is swallowed here.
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

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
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
    }
}
