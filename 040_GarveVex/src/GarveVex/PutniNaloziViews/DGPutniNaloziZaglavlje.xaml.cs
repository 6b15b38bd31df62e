/*
 * A data grid that reports three actions from buttons in its markup to outside code as events.
 * Each click handler calls its own Raise method. That method invokes the event only if someone has
 * subscribed, and it swallows any exception a handler throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using DataEvvarenMain;
using NXControlLibrary.UserControls;
using NXControlLibrary;


namespace GarveVex.PutniNaloziViews
{
    /// <summary>
    /// Interaction logic for DGPutniNaloziZaglavlje.xaml
    /// </summary>
    public partial class DGPutniNaloziZaglavlje : NXDataGrid
    {
        /// <summary>
        /// All three events are raised with null sender and null EventArgs. Subscribers must
        /// therefore find the affected row or state through the grid themselves, not through the
        /// arguments.
        /// </summary>
        public event EventHandler IspisPutnogNalogaClick;
        public event EventHandler IspisPutnogRacunaClick;
        public event EventHandler ZatvaranjePutnogNalogaClick;

        public DGPutniNaloziZaglavlje()
        {
            InitializeComponent();
        }

        private void RaiseIspisPutnogNaloga()
        {
            try
            {
                // The null check covers the case with no subscribers. If one subscriber in a
                // multicast list throws, the subscribers after it are not called, and the catch
                // hides the error.
                if (IspisPutnogNalogaClick != null)
                    IspisPutnogNalogaClick(null, null);
            }
            catch
            {

            }
        }

        private void RaiseIspisPutnogRacuna()
        {
            try
            {
                if (IspisPutnogRacunaClick != null)
                    IspisPutnogRacunaClick(null, null);
            }
            catch
            {

            }
        }

        private void RaiseZatvaranje()
        {
            try
            {
                if (ZatvaranjePutnogNalogaClick != null)
                    ZatvaranjePutnogNalogaClick(null, null);
            }
            catch
            {
            }
        }


        /// <summary>
        /// These handlers only forward to the Raise methods, so the events fire only when these
        /// buttons are clicked.
        /// </summary>
        private void btnIspisPutnogNaloga_Click(object sender, RoutedEventArgs e)
        {
            RaiseIspisPutnogNaloga();
        }

        private void btnIspisPutnogRacuna_Click(object sender, RoutedEventArgs e)
        {
            RaiseIspisPutnogRacuna();
        }

        private void btnZatvaranje_Click(object sender, RoutedEventArgs e)
        {
            RaiseZatvaranje();
        }
    }
}
