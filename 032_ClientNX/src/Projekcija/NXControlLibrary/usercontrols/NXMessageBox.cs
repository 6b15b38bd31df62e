using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Threading;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Defines the <see cref="NXMessageBox" />
    /// </summary>
    public partial class NXMessageBox : Window, INxMsgBox
    {
        /// <summary>
        /// Defines the result of the message box
        /// </summary>
        private MessageBoxResult _msgBoXResult;

        /// <summary>
        /// Defines the image of the message box
        /// </summary>
        private MessageBoxImage _msgBoXImage;

        /// <summary>
        /// Defines the buttons of the message box
        /// </summary>
        private MessageBoxButton _msgBoXButton;

        /// <summary>
        /// Defines the options of the message box
        /// </summary>
        private MessageBoxOptions _msgBoXOption;

        /// <summary>
        /// Gets or sets the FileAttached
        /// </summary>
        private string _fileAttached = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="NXMessageBox"/> class.
        /// </summary>
        public NXMessageBox()
        {
            this.InitializeComponent();

            _msgBoXResult = MessageBoxResult.None;
            _msgBoXImage = MessageBoxImage.Asterisk;
            _msgBoXButton = MessageBoxButton.OK;
            _msgBoXOption = MessageBoxOptions.None;
            _fileAttached = string.Empty;
        }

        internal MessageBoxResult ShowAutoHide(string message, string headerText, int seconds)
        {
            try
            {
                this.Message = message;
                this.HeaderText = headerText;
                this.SetMessageBoxStuff();
                this.ButtonOK.Visibility = Visibility.Collapsed;
                this.btnServis.Visibility = Visibility.Collapsed;
                var timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(seconds) };
                timer.Tick += (s, e) => { timer.Stop(); this.Close(); };
                timer.Start();
                base.ShowDialog();
                return MessageBoxResult.OK;
            }
            catch 
            {
                this.Close();
                return MessageBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Gets the MessageBoxResult
        /// </summary>
        public MessageBoxResult MessageBoxResult { get { return _msgBoXResult; } }

        /// <summary>
        /// Gets or sets the Message
        /// </summary>
        public string Message { get { return lblPoruka.Text; } set { lblPoruka.Text = value; } }

        /// <summary>
        /// Gets or sets the HeaderText
        /// </summary>
        public string HeaderText { get { return lblHeader.Text; } set { lblHeader.Text = value; } }

        public string FileAttached { get { return this._fileAttached; } set { this._fileAttached = value; this.txtFileAttachedPath.Text = Path.GetFileName(this._fileAttached); if (_fileAttached != string.Empty) { this.gridFileAttachedPath.Visibility = Visibility.Visible; } } }

        /// <summary>
        /// The Show
        /// </summary>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult Show()
        {
            this.SetMessageBoxStuff();
            this.ShowDialog();
            return _msgBoXResult;
        }

        /// <summary>
        /// The btnServis_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void btnServis_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).ContextMenu.IsEnabled = true;
            (sender as Button).ContextMenu.PlacementTarget = sender as Button;
            (sender as Button).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Left;
            (sender as Button).ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// The SetMessageBoxStuff
        /// </summary>
        private void SetMessageBoxStuff()
        {
            switch (_msgBoXImage)
            {
                case MessageBoxImage.Hand:
                    {
                        imgMain.Source = new BitmapImage(new System.Uri("/NXControlLibrary;component/Images/error2.png", UriKind.Relative));
                        break;
                    }
                case MessageBoxImage.Asterisk:
                    {
                        imgMain.Source = new BitmapImage(new System.Uri("/NXControlLibrary;component/Images/information1.png", UriKind.Relative));
                        break;
                    }
                case MessageBoxImage.Question:
                    {
                        imgMain.Source = new BitmapImage(new System.Uri("/NXControlLibrary;component/Images/question1.png", UriKind.Relative));
                        break;
                    }
                case MessageBoxImage.Exclamation:
                    {
                        imgMain.Source = new BitmapImage(new System.Uri("/NXControlLibrary;component/Images/exclamation1.png", UriKind.Relative));
                        break;
                    }
                case MessageBoxImage.None:
                    {
                        imgMain.Source = null;
                        break;
                    }
                default:
                    {
                        imgMain.Source = null;
                        break;
                    }
            }

            switch (_msgBoXButton)
            {
                case MessageBoxButton.OK:
                {
                    this.ButtonNo.Visibility = Visibility.Hidden;
                    this.ButtonYes.Visibility = Visibility.Hidden;
                    this.ButtonOK.Visibility = Visibility.Visible;
                    break;
                }
                case MessageBoxButton.OKCancel:
                {
                    break;
                }
                case MessageBoxButton.YesNo:
                {
                    this.ButtonNo.Visibility = Visibility.Visible;
                    this.ButtonYes.Visibility = Visibility.Visible;
                    this.ButtonOK.Visibility = Visibility.Hidden;
                    break;
                }

                case MessageBoxButton.YesNoCancel:
                {
                    break;
                }
            }

            if (this.ButtonOK.Visibility == Visibility.Visible)
            {
                this.ButtonOK.Focus();
            }
            else
            {
                this.ButtonYes.Focus();
            }

            if (this._fileAttached != string.Empty) { this.gridFileAttachedPath.Visibility = Visibility.Visible; }

        }

        /// <summary>
        /// The btnSaveTxt_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void btnSaveTxt_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FileName = "MsgBox_Log(" + DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss") + ")";

            // Process save file dialog box results
            bool? result = saveFileDialog.ShowDialog();

            // Save document
            if (result == true)
            {
                File.WriteAllText(saveFileDialog.FileName, this.lblPoruka.Text);
            }
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="message">The <see cref="message"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult Show(string message)
        {
            Message = message;
            SetMessageBoxStuff();
            ShowDialog();

            return _msgBoXResult;
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult Show(string message, string headerText)
        {
            Message = message;
            HeaderText = headerText;
            SetMessageBoxStuff();

            ShowDialog();

            return _msgBoXResult;
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="owner">The <see cref="Window"/></param>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult Show(Window owner, string message, string headerText)
        {
            Message = message;
            HeaderText = headerText;
            Owner = owner;
            SetMessageBoxStuff();
            ShowDialog();

            return _msgBoXResult;
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button"><see cref="MessageBoxButton"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult Show(string message, string headerText, MessageBoxButton button)
        {
            Message = message;
            HeaderText = headerText;
            _msgBoXButton = button;
            SetMessageBoxStuff();

            ShowDialog();
            return _msgBoXResult;
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button"><see cref="MessageBoxButton"/></param>
        /// <param name="image"><see cref="MessageBoxImage"/></param>
        /// <returns></returns>
        public MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image)
        {
            Message = message;
            HeaderText = headerText;
            _msgBoXButton = button;
            _msgBoXImage = image;
            SetMessageBoxStuff();

            ShowDialog();

            return _msgBoXResult;
        }

        /// <summary>
        /// Shows the message box with the specified message.
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button"><see cref="MessageBoxButton"/></param>
        /// <param name="image"><see cref="MessageBoxImage"/></param>
        /// <returns></returns>
        public MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image, string btnOkText = "", string btnYesText = "", string btnNoText = "", string filePath = "")
        {
            Message = message;
            HeaderText = headerText;
            _msgBoXButton = button;
            _msgBoXImage = image;
            this.FileAttached = filePath;

            if (btnOkText != string.Empty)
            {
                this.ButtonOK.Content = btnOkText;
            }

            if (btnYesText != string.Empty)
            {
                this.ButtonYes.Content = btnYesText;
            }

            if (btnNoText != string.Empty)
            {
                this.ButtonNo.Content = btnNoText;
            }

            SetMessageBoxStuff();

            ShowDialog();

            return _msgBoXResult;
        }

        /// <summary>
        /// The ButtonOK_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            _msgBoXResult = MessageBoxResult.OK;
            DialogResult = true;
        }

        /// <summary>
        /// The ButtonYes_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            _msgBoXResult = MessageBoxResult.Yes;
            DialogResult = true;
        }

        /// <summary>
        /// The ButtonNo_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            _msgBoXResult = MessageBoxResult.No;
            DialogResult = false;
        }

        /// <summary>
        /// The btnPrintMsg_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void btnPrintMsg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += (d, g) => { g.Graphics.DrawString(this.lblPoruka.Text, new System.Drawing.Font("Arial", 9), System.Drawing.Brushes.Black, new System.Drawing.Point(25, 20)); };
                pd.Print();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// The btnCopyTxt_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void btnCopyTxt_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(this.lblPoruka.Text);
        }

        /// <summary>
        /// The btnOpenFile_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void btnOpenFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(this._fileAttached);
            }
            catch { }
        }
    }
}
