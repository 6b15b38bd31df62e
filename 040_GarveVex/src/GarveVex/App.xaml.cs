/*
 * Starts the WPF application: the constructor forces TLS 1.2, hooks unhandled UI-thread exceptions
 * and sets report layout and script settings. An unhandled exception is logged twice, first to the
 * event-log service and then to a timestamped text file. Each log attempt is isolated so that one
 * failing does not stop the other. The initializer delegate, run by whoever holds
 * ApplicationInitialize with a Splash window, applies the stored user's theme, fixes the culture
 * to de-DE and queues the login. A successful login opens the main window, and a refused login
 * shuts the app down. LicenceStatics answers whether a module number is licensed.
 */
using System;
using System.Windows;
using VizitUserData;
using GarveVex;
using System.Windows.Threading;
using DataServiceEventLog;
using AldaLix;
using System.IO;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
        {
            // The constructor only stores the initializer and does not run it, so startup waits
            // until a caller invokes ApplicationInitialize with a splash window.
            ApplicationInitialize = new ApplicationInitializeDelegate(_applicationInitialize);
            // This is process-wide, so every later ServicePointManager-based connection offers
            // only TLS 1.2.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // The handler never sets e.Handled, so after logging WPF still treats the exception as
            // unhandled.
            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            DevExpress.XtraReports.Configuration.Settings.Default.AllowCodeDomLayoutDeserialization = true;
            DevExpress.XtraReports.Security.ScriptPermissionManager.GlobalInstance = new DevExpress.XtraReports.Security.ScriptPermissionManager(DevExpress.XtraReports.Security.ExecutionMode.Unrestricted);
        }
        public static new App Current
        {
            get { return System.Windows.Application.Current as App; }
        }
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                DataServiceEventLog.EventLogData.EventLogCalls.SaveLog(new AldaLix.LogArguments()
                {
                    Aplikacija = "Garvevex",
                    Description = e.Exception.Message,
                    Extras = "Stacktrace: " + e.Exception.StackTrace + "\r\nInnerException:" + (e.Exception.InnerException?.ToString())
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
            try
            {
                // The relative path puts the file in the current working directory, and the name
                // is built from the local time down to the second.
                File.WriteAllText("greska_" + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss") + ".txt", "EXCEPTION: " + e.Exception.Message + "\r\nStacktrace: " + e.Exception.StackTrace + "\r\nInnerException:" + (e.Exception.InnerException?.ToString()));
            }
            catch(Exception ex)
            {
                System.Console.WriteLine("Greška:" + ex.Message);
            }
            
        }

        internal delegate void ApplicationInitializeDelegate(Splash splashWindow);
        internal ApplicationInitializeDelegate ApplicationInitialize;
        private void _applicationInitialize(Splash splashWindow)
        {
            try
            {
                // The registry key defaults to an empty string, and the settings are looked up by
                // that mail; any failure here is swallowed by the empty catch, so startup
                // continues with the default theme.
                DataEvvarenMaster.KorisnikPostavke postavke = DataEvvarenMaster.MasterDataService.GetKorisnikPostavkeByMail(BriviTra.RegistryMethods.GetKey("GarveVexUserName", Microsoft.Win32.RegistryValueKind.String, ""));
                if (postavke != null && postavke.SifraTemePutniNalozi != string.Empty)
                {
                    int iTheme = -1;
                    // The theme is applied only when the stored code parses as an integer, so a
                    // value like "abc" leaves the resources unchanged.
                    if (int.TryParse(postavke.SifraTemePutniNalozi, out iTheme))
                    {
                        NXControlLibrary.ColorManagment.ColorSchema.SetThemeByThemeID(iTheme, this.Resources);
                    }
                }
            }
            catch { }

            // The culture must be set before the override because the language tag is read from
            // CurrentCulture. WPF rejects a second OverrideMetadata for the same type, so this
            // method must run only once per process.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            // The work is queued at Normal priority, so the login dialog opens after the
            // dispatcher finishes its current work.
            this.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    delegate()
                    {
                        try
                        {
                            Login login = new Login(VizitApplications.PutniNalozi, false);
                            splashWindow.StatusText = "Spajanje na server...";
                            NXControlLibrary.UserControls.NXLoad.Hide();
                            // ShowDialog returns a nullable bool, and only true continues; false
                            // or null shuts the app down.
                            if (login.ShowDialog() == true)
                            {
                                // The signed-in user's email is saved so it can serve as the
                                // username on a later start.
                                BriviTra.RegistryMethods.SetKey(GarveVexRegistryNames.UserName, KorisnikStatic.evvarenUser.KorisnikEmail, Microsoft.Win32.RegistryValueKind.String);
                                MainWindow main = new MainWindow();
                                // MainWindow is assigned before Show so that Current.MainWindow
                                // refers to the new window from the start.
                                Current.MainWindow = main;
                                main.Show();
                            }
                            else
                            {
                                Current.Shutdown();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is only shown to the user, and the app is not shut down
                            // here.
                            NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
                        }
                    }
                )
            );
        }
    }

    public static class LicenceStatics
    {
        /// <summary>
        /// A superadmin always gets true regardless of v; otherwise the result is whether bit v is
        /// set in the registration info. Any exception counts as unlicensed and shows the same
        /// warning when withMessage is true.
        /// </summary>
        public static bool CheckLicence(int v, bool withMessage = true)
        {
            try
            {
                if (VizitUserData.PutniNaloziStatic.SUPERADMIN) return true;
                if (!VizitUserData.PutniNaloziLicAndStuffStatic.RegistrationInfo.CheckBit(v))
                {
                    if (withMessage) NXControlLibrary.UserControls.NXMsgBox.Show("Modul nije licenciran, kontaktirajte proizvođača!", "Licenca!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine();

                if (withMessage)NXControlLibrary.UserControls.NXMsgBox.Show("Modul nije licenciran, kontaktirajte proizvođača!", "Licenca!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }
        }
    }
}
