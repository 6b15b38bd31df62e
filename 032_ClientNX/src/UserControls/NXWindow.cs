/*
 * Window around a UserControl: it sizes to the control, centers on the main window as a popup or
 * on screen otherwise, borrows the main window's resources so theme keys resolve, and releases the
 * control when closed. FormName and IsFormLayoutXMLParnet are only stored here.
 */
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Prozor koji prikazuje predanu UserControl; kontrola sama postavlja DialogResult prozora (Window.GetWindow).
    /// </summary>
    public class NXWindow : Window
    {
        public UserControl UserControl { get; private set; }

        public bool IsPopupWindow { get; private set; }

        public string FormName { get; private set; }

        public bool IsFormLayoutXMLParnet { get; private set; }

        public NXWindow(UserControl uc, bool isPopupWindow = false, string formName = "1", bool isFormLayoutXMLParnet = true)
        {
            UserControl = uc;
            IsPopupWindow = isPopupWindow;
            FormName = formName;
            IsFormLayoutXMLParnet = isFormLayoutXMLParnet;
            Content = uc;
            SizeToContent = SizeToContent.WidthAndHeight;
            if (isPopupWindow)
            {
                ShowInTaskbar = false;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // WPF refuses an owner window that has not been shown, so only a loaded main
                // window other than this one is used.
                if (Application.Current?.MainWindow != null && Application.Current.MainWindow != this && Application.Current.MainWindow.IsLoaded)
                {
                    Owner = Application.Current.MainWindow;
                }
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            // boje teme (ColorSchema.Set*Theme) zapisane u resursima glavnog prozora vrijede i u ovom prozoru
            try
            {
                if (Application.Current?.MainWindow != null && Application.Current.MainWindow != this)
                {
                    // Any exception while merging is ignored and the window keeps only its own
                    // resources.
                    Resources.MergedDictionaries.Add(Application.Current.MainWindow.Resources);
                }
            }
            catch { }
            // The background is bound only when the key resolves, otherwise the default stays; the
            // border brush is bound regardless and picks up the key once it exists.
            if (TryFindResource("ColUniversalPanelBackground") != null)
            {
                SetResourceReference(BackgroundProperty, "ColUniversalPanelBackground");
            }
            SetResourceReference(BorderBrushProperty, "ColBorderBrushMain");
            // kontrola se po zatvaranju odvaja od prozora da je pozivatelj može smjestiti u novi NXWindow
            Closed += (s, e) => Content = null;
        }
    }
}
