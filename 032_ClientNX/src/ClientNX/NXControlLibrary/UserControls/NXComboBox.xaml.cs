/*
 * Extends ComboBox with focus highlighting and Enter-to-Tab navigation. On focus the background
 * switches to the focus brush, and losing focus restores white. When OverridePreviewKeyDown is on,
 * which the constructor sets, pressing Return hands Key.Tab to HelpSystem.SendKey. The first
 * Return after the drop-down closes is the exception: it is absorbed, because OnDropDownClosed
 * raises DropDownJustClosed and OnPreviewKeyDown clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXComboBox.xaml
    /// </summary>
    public partial class NXComboBox : ComboBox
    {
        private Type comboSelectedValutePathType;

        public Type ComboSelectedValutePathType
        {
            get { return comboSelectedValutePathType; }
            set { comboSelectedValutePathType = value; }
        }

        public object ReturnEmptyValue { get; set; }
        public bool DisableEnterKey { get; set; }
        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            IsDropDownOpen = true;
        }
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            IsDropDownOpen = false;
            DropDownJustClosed = true;

        }


        /// <summary>
        /// OnGotFocus paints this brush and OnLostFocus swaps back to focusOutColor. Each instance
        /// creates its own brush.
        /// </summary>
        private Brush focusColor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFBE5BB");
        private Brush focusOutColor = Brushes.White;

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            Background = focusOutColor;

            base.OnLostFocus(e);
        }
        
        public bool OverridePreviewKeyDown { get; set; }

        public string OnlyNumbersAllowed(String value)
        {
            return string.Empty;
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            Background = focusColor;
            focused = true;
            base.OnGotFocus(e);
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
        }


        bool startedTyping;

        bool isFirstLetterUpper;

        /// <summary>
        /// OnDropDownClosed sets this flag and the next Return in OnPreviewKeyDown consumes it.
        /// Example: the list closes, the first Return only resets the flag, and a second Return
        /// sends Tab.
        /// </summary>
        bool DropDownJustClosed;
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Base runs first and the event is never marked handled, so Return keeps routing to
            // the combo box whether or not Tab is sent.
            base.OnPreviewKeyDown(e);
            if (OverridePreviewKeyDown)
            {
                if (e.Key == Key.Return)
                {
                    if (!DropDownJustClosed)
                    {
                        HelpSystem.SendKey(Key.Tab);
                    }
                    else
                    {
                        DropDownJustClosed = false;
                    }
                }
            }
        }
        bool focused = false;
        public NXComboBox()
        {
            this.InitializeComponent();
            OverridePreviewKeyDown = true;
            // Keeps SelectedItem in step with the current item of the bound collection view.
            IsSynchronizedWithCurrentItem = true;
            // Text changes of the editable part bubble up as TextBoxBase.TextChangedEvent, and
            // this subscribes to them on the combo box itself.
            AddHandler(TextBoxBase.TextChangedEvent,
            new TextChangedEventHandler(ComboBox_TextChanged));

        }
        private void ComboBox_TextChanged(object sender, RoutedEventArgs e)
        {
        }
    }
}
