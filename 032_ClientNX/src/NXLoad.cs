using System;
using System.Windows.Controls;

using NXControlLibrary.UserControls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Statična kontrola koja se koristi za obavljanje longrunning operacija. Statična klasa sprečava da se pokrenu više trenutnih kopija progress bara.
    /// </summary>
    public static class NXLoad
    {
        private static NXLoader _loader;
        private static string _poruka;

        /// <summary>
        /// Progres bar na Loaderu
        /// </summary>
        public static ProgressBar ProgBar
        {
            set
            {
                if (_loader != null)
                    _loader.ProgressBar = value;


            }

            get
            {
                if (_loader != null)
                    return _loader.ProgressBar;
                else
                    return null;
            }

        }

        /// <summary>
        /// Resetirati progres bar
        /// </summary>
        public static void ProgressBarReset()
        {
            if (_loader != null)
                _loader.ProgressBarReset();
        }

        /// <summary>
        /// Poruka koja se šalje sa Loaderom
        /// </summary>
        public static string Poruka
        {
            set
            {
                _poruka = value;
                if (_loader != null)
                    _loader.Poruka = _poruka;
            }
            get
            {
                return _poruka;
            }
        }

        //refresh sve propertije loadera
        private static void RefreshValues()
        {
            _loader = new NXLoader();
        }
        static NXLoad()
        {
            _poruka = "";
            _loader = new NXLoader();

        }

        /// <summary>
        /// Prikazati Loader
        /// </summary>
        /// <param name="message">Poruka koja će se ispisati kod Loadera</param>
        /// <param name="progBarVisible">Prikazati progress bar. Podrazumijevano je false</param>
        /// <param name="loaderVisible">Prikazati loader. Podrazumijevano je false</param>
        /// <param name="topmost">Loader se prikazuje na vrhu ostalih prozora. Podrazumijevano je false</param>
        public static void Show(string message, bool progBarVisible = false, bool loaderVisible = false, bool topmost = false)
        {
            try
            {
                if (_loader != null)
                {
                    _loader.Hide();

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }


            _loader.Topmost = topmost;
            Poruka = message;
            _loader.ProgressBarVisible = progBarVisible;
            if (loaderVisible)
            {
                _loader.ImgLoader.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                _loader.ImgLoader.Visibility = System.Windows.Visibility.Hidden;
            }

            _loader.Show();

        }

        /// <summary>
        /// Prikazati loader i ne mijenjati Poruka, ProgressBarVisible i LoaderVisible parametre
        /// </summary>
        public static void Show()
        {
            _loader.Show();
        }

        /// <summary>
        /// Prikazati loader kao dialog. Stopirati nastavak koda dokler se Loader ne zatvori
        /// </summary>
        public static void ShowDialog()
        {
            _loader.ShowDialog();
        }

        /// <summary>
        /// Sakriti loader
        /// </summary>
        public static void Hide()
        {

            try
            {
                if (_loader != null)
                {
                    SetStatusMessage("Pricekajte molim...");
                    _loader.ProgressBarReset();
                    _loader.Hide();

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }


        public static void SetStatusMessage(string status)
        {
            if (_loader != null)
                _loader.SetStatusProgress(status);

        }

        /// <summary>
        /// Ugasiti loader
        /// </summary>
        public static void Close()
        {
            if (_loader != null)
                _loader.Close();
            RefreshValues();
        }

        /// <summary>
        /// Povečati progress bar za predanu vrijednost
        /// </summary>
        /// <param name="value">Iznos povećanja</param>
        public static void IncreaseProgress(int value = 1)
        {
            if (_loader != null)
                _loader.IncreaseProgress(value);

        }

        /// <summary>
        /// Smanjiti progress bar za predanu vrijednost
        /// </summary>
        /// <param name="value">Iznos smanjenja</param>
        public static void DecreaseProgress(int value)
        {
            if (_loader != null)
                _loader.DecreaseProgress(value);

        }

        /// <summary>
        /// Postaviti maksimalnu vrijednost progress bara
        /// </summary>
        /// <param name="value"></param>
        public static void SetProgressMax(int value)
        {
            if (_loader != null)
                _loader.SetProgressMax(value);

        }

        /// <summary>
        /// Postaviti minimalnu vrijednost progress bara
        /// </summary>
        /// <param name="value"></param>
        public static void SetProgressMin(int value)
        {
            if (_loader != null)
                _loader.SetProgressMin(value);

        }



    }
}
