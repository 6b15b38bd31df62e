/*
 * Data grid for the video list that turns a click on its view-link button into a VideoLink event,
 * sent with the grid itself as sender.
 */
using NXControlLibrary.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuavaRo.VideoUpute
{
    /// <summary>
    /// Interaction logic for DGVideo.xaml
    /// </summary>
    public partial class DGVideo : NXDataGrid
    {
        public event EventHandler VideoLink;

        public DGVideo()
        {
            InitializeComponent();
        }

        private void RaiseVideoLink()
        {
            // Exceptions thrown by subscribers are caught and discarded here, so the button click
            // never fails because of a handler.
            try
            {
                if (VideoLink != null)
                { VideoLink.Invoke(this, EventArgs.Empty); }
            }
            catch (Exception) { }
        }

        private void btnViewLink_Click(object sender, RoutedEventArgs e)
        {
            RaiseVideoLink();
        }
    }
}
