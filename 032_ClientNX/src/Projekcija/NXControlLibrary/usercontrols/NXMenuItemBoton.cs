using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// UserControl implementation class for a menu item button with text and image.
    /// </summary>
    public partial class NXMenuItemBtn : System.Windows.Controls.UserControl
    {
        #region Public Dependency Properties

        /// <summary>
        /// Id property for the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(NXMenuItemBtn), new UIPropertyMetadata(""));

        /// <summary>
        /// Id property for the Image dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(NXMenuItemBtn), new UIPropertyMetadata(null));

        #endregion

        #region Construction

        public event RoutedEventHandler Click;

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public NXMenuItemBtn()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// String property for the Text of the control.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Image source property for the Image of the control.
        /// </summary>
        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        #endregion

        #region Event Handlers

        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (this.Click != null)
                this.Click(sender, e);
        }

        #endregion

    }
}
