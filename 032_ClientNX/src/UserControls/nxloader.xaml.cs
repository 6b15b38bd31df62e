/*
 * Provides a loading window with a progress bar, a status label and a message line, meant to be
 * driven from background threads. Every member checks Dispatcher.CheckAccess and, when called off
 * the UI thread, runs its work through Dispatcher.Invoke at ContextIdle priority; otherwise it
 * acts directly. Hide resets the bar to zero and collapses it, then restores the default waiting
 * message, so a reused loader needs ProgressBarVisible set to true again before the bar shows.
 * Dispose closes the window, after which it cannot be shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXLoader.xaml
    /// </summary>
    public partial class NXLoader : Window, IDisposable
    {
        /// <summary>
        /// Postaviti progress bar vidljivim/nevidljivim
        /// </summary>
        public bool ProgressBarVisible
        {
            set
            {
                // Off the UI thread the change is queued synchronously through the dispatcher and
                // the method returns, because touching the elements directly from another thread
                // throws.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(() =>
                    {

                        if (value == false)
                        {
                            progBar.Visibility = Visibility.Hidden;
                            lblProgressStatusBar.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            progBar.Visibility = Visibility.Visible;
                            lblProgressStatusBar.Visibility = Visibility.Visible;
                        }
                    }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                    return;
                }
                if (value == false)
                {
                    progBar.Visibility = Visibility.Hidden;
                    lblProgressStatusBar.Visibility = Visibility.Hidden;
                }
                else
                {
                    progBar.Visibility = Visibility.Visible;
                    lblProgressStatusBar.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Upisat string u text
        /// </summary>
        public void SetStatusProgress(string status)
        {
            try
            {
                // Off the UI thread it first tries a direct write inside its own try, whose
                // failure is ignored, and then always repeats the write through Dispatcher.Invoke.
                if (!Dispatcher.CheckAccess())
                {
                    try
                    {
                        lblProgressStatusBar.Text = status;
                        statusTextBlock.Text = status;
                    }
                    catch (Exception ex)
                    {

                    }
                    Dispatcher.Invoke(() =>
                    {
                        lblProgressStatusBar.Text = status;
                        statusTextBlock.Text = status;

                    }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                    return;
                }
                lblProgressStatusBar.Text = status;
                statusTextBlock.Text = status;
            }
            catch
            {

                // Any other failure falls back to placeholder texts so the window never shows a
                // stale status.
                lblProgressStatusBar.Text = "- / -";
                statusTextBlock.Text = "Pričekajte molim..";
            }

        }

        /// <summary>
        /// Povečati vrijednost progress bara za upisanu vrijednost
        /// </summary>
        public void IncreaseProgress(int value)
        {
            // ProgressBar coerces Value into Minimum..Maximum, so with Maximum 10 and Value 9 an
            // increase of 5 leaves Value at 10 rather than 14.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    if (progBar != null)
                        progBar.Value += value;

                }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                return;
            }
            if (progBar != null)
                progBar.Value += value;
        }

        /// <summary>
        /// Smanjiti progress bar za upisanu vrijednost 
        /// </summary>
        public void DecreaseProgress(int value)
        {
            // Subtraction is clamped the same way: with Minimum 0 and Value 3, a decrease of 5
            // leaves Value at 0.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    if (progBar != null)
                        progBar.Value -= value;

                }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                return;
            }
            if (progBar != null)
                progBar.Value -= value;
        }

        /// <summary>
        /// Inicijalizirati maksimalnu vrijednost progress bara
        /// </summary>
        public void SetProgressMax(int value)
        {
            // Lowering Maximum below the current Value also pulls Value down to the new Maximum,
            // through the same coercion.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    if (progBar != null)
                        progBar.Maximum = value;

                }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                return;
            }
            if (progBar != null)
                progBar.Maximum = value;
        }

        /// <summary>
        /// Inicijalizirati minimalnu vrijednost progress bara
        /// </summary>
        public void SetProgressMin(int value)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    if (progBar != null)
                        progBar.Minimum = value;

                }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                return;
            }
            if (progBar != null)
                progBar.Minimum = value;
        }

        /// <summary>
        /// Poruka koja se ispisuje ispod loadera
        /// </summary>
        public string Poruka
        {
            set
            {
                try
                {
                    // On the UI thread the text is set inside Dispatcher.Invoke and then set once
                    // more directly; any exception is swallowed.
                    if (!Dispatcher.CheckAccess())
                    {
                        Action po = () =>
                        {
                            statusTextBlock.Text = value;
                        };

                        Dispatcher.Invoke(po);

                        return;
                    }
                    Action p = () =>
                    {
                        statusTextBlock.Text = value;
                    };

                    Dispatcher.Invoke(p);
                    statusTextBlock.Text = value;
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Prikazati progres bar
        /// </summary>
        public void Show()
        {
            // Declared without override, it hides Window.Show, so this version runs only when
            // called through an NXLoader reference; it always goes through Dispatcher.Invoke, even
            // on the UI thread.
            try
            {
                Dispatcher.Invoke(() =>
                {
                    base.Show();
                }, System.Windows.Threading.DispatcherPriority.ContextIdle);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sakriti progres bar
        /// </summary>
        public void Hide()
        {
            // Also hides Window.Hide; both branches reset the bar and restore the default message,
            // differing only in the order of those steps.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    base.Hide();

                    Poruka = "Pričekajte molim...";
                    ProgressBarReset();
                }, System.Windows.Threading.DispatcherPriority.ContextIdle);
                return;
            }

            ProgressBarReset();
            base.Hide();
            Poruka = "Pričekajte molim...";
        }

        /// <summary>
        /// Resetirati vrijednost progress bara
        /// </summary>
        public void ProgressBarReset()
        {
            // Collapsed removes the bar from layout entirely; only ProgressBarVisible set to true
            // makes it visible again.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    progBar.Value = 0;
                    progBar.Visibility = Visibility.Collapsed;
                }, System.Windows.Threading.DispatcherPriority.ContextIdle);
                return;
            }

            progBar.Value = 0;

            progBar.Visibility = Visibility.Collapsed;



        }

        /// <summary>
        /// The setter only replaces the field that the methods above use; the element shown in the
        /// window is not changed by it.
        /// </summary>
        public ProgressBar ProgressBar
        {
            get
            {
                return progBar;
            }
            set
            {
                progBar = value;
            }
        }

        public Image ImgLoader
        {
            get
            {
                return imgLoader;
            }
            set
            {
                imgLoader = value;
            }
        }

        public NXLoader()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Closing here lets the loader be used in a using block; a closed Window cannot be shown
        /// again, so a new NXLoader is needed afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}
