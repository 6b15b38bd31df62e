using System.Windows;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Defines the <see cref="NXMsgBox" />
    /// </summary>
    public static class NXMsgBox
    {
        /// <summary>
        /// Defines the msg
        /// </summary>
        private static NXMessageBox msg;

        private static string attachedPath = string.Empty;

        /// <summary>
        /// Initializes static members of the <see cref="NXMsgBox"/> class.
        /// </summary>
        static NXMsgBox()
        {
            msg = new NXMessageBox();
        }

        /// <summary>
        /// The CreateInternMsgBox
        /// </summary>
        private static void CreateInternMsgBox()
        {
            msg = new NXMessageBox();
            msg.FileAttached = attachedPath;
            attachedPath = string.Empty;
        }

        /// <summary>
        /// Sets the attached file path.
        /// </summary>
        /// <param name="path">The file path.</param>
        public static void SetAttachedPath(string path)
        {
            attachedPath = path;
        }

        /// <summary> 
        /// The Show 
        /// </summary> 
        /// <param name="message">The <see cref="string"/></param> 
        /// <returns>The <see cref="MessageBoxResult"/></returns> 
        public static MessageBoxResult Show(string message)
        {
            CreateInternMsgBox();
            return msg.Show(message);
        }

        /// <summary>
        /// The Show
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult Show(string message, string headerText)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText);
        }

        /// <summary>
        /// Shows the message for the given seconds (1 by default) and auto hides it.
        /// </summary>
        /// <param name="message">The message text.</param>
        public static MessageBoxResult ShowAutoHide(string message, string headerText = "Uspjeh.", int seconds = 1)
        {
            CreateInternMsgBox();
            return msg.ShowAutoHide(message, headerText, seconds);
        }

        /// <summary>
        /// Shows the message for one second with the given animation and auto hides it.
        /// </summary>
        public static MessageBoxResult ShowAutoHide(string message, string headerText, MessageBoxAnimationEnum animation)
        {
            CreateInternMsgBox();
            if (animation == MessageBoxAnimationEnum.FadeIn)
            {
                msg.BeginAnimation(UIElement.OpacityProperty, new System.Windows.Media.Animation.DoubleAnimation(0, 1, new Duration(System.TimeSpan.FromMilliseconds(300))));
            }
            return msg.ShowAutoHide(message, headerText, 1);
        }

        /// <summary>
        /// The Show
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult Show(string message, string headerText, MessageBoxButton button)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button);
        }

        /// <summary>
        /// The Show
        /// </summary>
        /// <param name="owner">The <see cref="Window"/></param>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult Show(Window owner, string message, string headerText)
        {
            CreateInternMsgBox();
            return msg.Show(owner, message, headerText);
        }

        /// <summary>
        /// The Show
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image);
        }

        /// <summary>
        /// The ShowError
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult ShowError(string message, string headerText = "Greška!", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Hand)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image);
        }

        /// <summary>
        /// The ShowOK
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult ShowOK(string message, string headerText = "Info", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Asterisk)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image);
        }

        /// <summary>
        /// The ShowQuestion
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult ShowQuestion(string message, string headerText = "?", MessageBoxButton button = MessageBoxButton.YesNo, MessageBoxImage image = MessageBoxImage.Question)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image);
        }

        /// <summary>
        /// The ShowWarning
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult ShowWarning(string message, string headerText = "Upozorenje!", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Exclamation)
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image);
        }

        /// <summary>
        /// The Show
        /// </summary>
        /// <param name="message">The <see cref="string"/></param>
        /// <param name="headerText">The <see cref="string"/></param>
        /// <param name="button">The <see cref="MessageBoxButton"/></param>
        /// <param name="image">The <see cref="MessageBoxImage"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public static MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image, string btnOkText = "", string btnYesText = "", string btnNoText = "", string filePath = "")
        {
            CreateInternMsgBox();
            return msg.Show(message, headerText, button, image, btnOkText, btnYesText, btnNoText, filePath == string.Empty ? msg.FileAttached : filePath);
        }
    }
}
