/*
 * Each time the panel loads, it fetches notices for the static user and app, falls back to an
 * empty list when the call returns null or throws, and rebuilds its item list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using NXNotices.LocalNotices;

namespace NXNotices
{
    /// <summary>Ploča obavijesti na početnoj stranici: učitava lokalne obavijesti korisnika za aplikaciju i prikazuje ih kao NXNoticeItem.</summary>
    public class NoticePanel : UserControl
    {
        /// <summary>
        /// Static, so they are shared by every panel and must be set before a panel loads.
        /// </summary>
        public static string KorisnikID { get; set; }
        public static string AppCode { get; set; } = "";

        public List<Notices> ListNotices { get; private set; } = new List<Notices>();

        public event EventHandler PriprmiNoticesLokalno;

        private readonly StackPanel panel = new StackPanel();

        public NoticePanel()
        {
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Loaded += NoticePanel_Loaded;
        }

        private void NoticePanel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ListNotices = DSNotices.GetAllNoticesByKorisnikAndAppID(KorisnikID, AppCode) ?? new List<Notices>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ListNotices = new List<Notices>();
            }
            // Raised after loading and before the rebuild, so handlers see the new list, and items
            // they add to ListNotices are shown.
            PriprmiNoticesLokalno?.Invoke(this, EventArgs.Empty);
            // Clearing first keeps a repeated Loaded from duplicating items.
            panel.Children.Clear();
            foreach (Notices item in ListNotices)
                panel.Children.Add(new NXNoticeItem(item));
        }
    }
}
