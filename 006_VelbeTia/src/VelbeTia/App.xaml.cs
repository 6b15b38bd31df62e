/*
 * Hosts the WPF application: unhandled dispatcher exceptions become message boxes, and startup
 * work is kept as a delegate for a splash window to run. Application_Startup binds
 * ApplicationInitialize to DoStartupActions, which registers an assembly resolver, updates the
 * splash, runs the login dialog, opens Main or shuts down, and then closes the splash.
 */
using System;
using System.Security.Principal;
using System.Threading;
using System.Windows;

namespace LanraLin
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public delegate void ApplicationInitializer(Splash s);
    public partial class App : Application
    {
        public ApplicationInitializer ApplicationInitialize;
        public App()
        {
        }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {

            // Only this exact message is swallowed silently; any other wording falls through to
            // the branches below.
            if (e.Exception.Message == "No installed components were detected")
            {
                e.Handled = true;
                return;
            }
            if (e.Exception is System.Windows.Markup.XamlParseException)
            {
                // A XAML parse failure is fatal: the message is shown, then the process exits with
                // code 0.
                NXControlLibrary.UserControls.NXMsgBox.Show(e.Exception.Message + " \n Gsid modul ne podržava white listu");
                e.Handled = true;
                System.Environment.Exit(0);
            }
            else
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(e.Exception.Message + Environment.NewLine + e.Exception.StackTrace, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                // Other exceptions are marked handled, so the application keeps running after the
                // message and stack trace are shown.
                e.Handled = true;
            }

        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.ApplicationInitialize = new ApplicationInitializer(this.DoStartupActions);
        }

        public void RunSplashWindow(ApplicationInitializer applicationInitialize)
        {
            Splash splash = new Splash();
            splash.Show();
            applicationInitialize.Invoke(splash);
        }

        public void InitializeStartupActions()
        {
            RunSplashWindow(ApplicationInitialize);
        }

        private void DoStartupActions(Splash divertSplash)
        {
            // Registered before any window below is built.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Common.Functions.LoadFromSameFolder);

            Thread.Sleep(1000);



            // StatusText writes a TextBlock owned by the splash's thread, so it is set through
            // that window's dispatcher.
            divertSplash.Dispatcher.Invoke(new Action(() =>
            {
                divertSplash.StatusText = "Zatvaram ostale instance...";
            }));



            this.Dispatcher.Invoke(new Action(() =>
            {
                VizitUserData.Login login = new VizitUserData.Login(VizitUserData.VizitApplications.ERacun, false);
                // Any login result other than true shuts the application down, and Main is never
                // created.
                if (login.ShowDialog() != true)
                {
                    Shutdown();
                    return;
                }
                Main m = new Main();
                Current.MainWindow = m;
                m.Show();
            })
           );
            divertSplash.Dispatcher.Invoke(new Action(() =>
            {
                divertSplash.Close();
            }));
        }
    }
}
