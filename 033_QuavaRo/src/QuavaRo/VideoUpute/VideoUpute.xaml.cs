/*
 * Shows a list of video guides downloaded as text from a fixed URL and opens the selected one in
 * the system's default handler. The constructor wires a DGVideo grid into dgGrid, subscribes to
 * its VideoLink event, and then loads the list synchronously, so the download runs on the UI
 * thread while the control is being built. Each guide is one line of the form
 * application;title;link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuavaRo.VideoUpute
{
    /// <summary>
    /// Interaction logic for VideoUpute.xaml
    /// </summary>
    public partial class VideoUpute : UserControl
    {
        public static string UrlUputePathFin = @"http://www.upute-video.example/upute/VideoUputeVizit.txt";

        public VideoUpute()
        {
            InitializeComponent();

            DGVideo dgVideo = new DGVideo();
            dgVideo.VideoLink += Vid_VideoLink;
            dgGrid.CustDataGrid = dgVideo;

            LoadData();
        }

        void Vid_VideoLink(object sender, EventArgs e)
        {

            try
            {
                VideoUputa odabrano = dgGrid.CustDataGrid.SelectedItem as VideoUputa;

                Uri link;
                // Only absolute http or https links are started; any other text in the Link field,
                // such as a file path or another scheme, is silently ignored.
                if (Uri.TryCreate(odabrano.Link, UriKind.Absolute, out link)
                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(link.AbsoluteUri);
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a missing selection, is reported in a WinForms
                // message box.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }

        private void LoadData()
        {
            try
            {
                List<VideoUputa> listaReportUplata = new List<VideoUputa>();

                WebClient client = new WebClient();
                string textData = client.DownloadString(VideoUpute.UrlUputePathFin);

                List<string> listData = new List<string>();

                // Blank lines are dropped, and "\r" is not a separator, so a line holding only
                // "\r" survives this split but is then skipped for having fewer than three fields.
                listData = textData.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string s in listData)
                {
                    string[] data = s.Split(';');

                    if (data.Length < 3)
                    {
                        continue;
                    }

                    VideoUputa newItem = new VideoUputa();

                    newItem.Aplikacija = data[0];
                    newItem.Naslov = data[1];
                    newItem.Link = data[2];

                    listaReportUplata.Add(newItem);
                }


                // If the download or parsing throws, this assignment is never reached and the grid
                // keeps no items; the error only goes to the console.
                dgGrid.CustDataGrid.ItemsSource = listaReportUplata;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        

        private void ListBoxReportCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
