/*
 * A data grid on NXDataGrid that exposes its buttons as five public events: view, delete,
 * Privitak, Izvoz and Ospori. Each click handler calls a private Raise method that invokes the
 * event with the grid as sender and an empty EventArgs. The Raise method does nothing when there
 * are no subscribers and catches any exception a subscriber throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanraLin.Views.DataGrids
{
    /// <summary>
    /// Interaction logic for DGUlazni.xaml
    /// </summary>
    public partial class DGUlazni : NXControlLibrary.UserControls.NXDataGrid
    {
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonClickDelete;
        public event EventHandler ContentButtonClickPrivitak;

        public event EventHandler ContentButtonClickIzvoz;
        public event EventHandler ContentButtonClickOspori;


        /// <summary>
        /// In this class, this is called only from btnIzvozXML_Click, and the null check skips the
        /// call when nothing is subscribed.
        /// </summary>
        private void RaiseButtonIzvozEvent()
        {
            try
            {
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
        /// This wraps a Raise call that already catches its own exceptions, so the extra try only
        /// adds a second layer.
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
        /// <summary>
        /// The pattern matches the other Raise methods: an exception from an earlier subscriber
        /// stops the later ones on the same event from running.
        /// </summary>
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
        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonClickEventPrivitak();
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

        /// <summary>
        /// This is raised from btnOsporiRacun_Click, with the grid as sender and no details of the
        /// selected row in the arguments.
        /// </summary>
        private void RaiseButtonOsporiRacun()
        {
            try
            {
                if (ContentButtonClickOspori != null)
                {
                    ContentButtonClickOspori(this, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
            }
        }


        public bool CheckedColumnVisible { get; set; }

        public DGUlazni()
        {
            InitializeComponent();
            // This follows InitializeComponent, so a value set on this property in the markup does
            // not survive construction.
            CheckedColumnVisible = false;
        }

        private void btnIzvozXML_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonIzvozEvent();
        }

        private void btnOsporiRacun_Click(object sender, RoutedEventArgs e)
        {
            RaiseButtonOsporiRacun();
        }
    }
}
