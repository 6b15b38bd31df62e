/*
 * A WPF TextBox that tints its background while focused, turns Return into a Tab key press, and
 * filters text on every change according to TypeOfTextBox. OIB keeps only digits, up to 11
 * characters. IBAN requires an "HR" prefix followed by digits, up to 21 characters. OnlyNumbers
 * keeps only digits, and Normal is left alone. Each filter writes Text back and moves the caret to
 * the end, which re-enters OnTextChanged until the text stops changing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXTextBox.xaml
    /// </summary>
    public partial class NXTextBox : TextBox
    {

        public bool OverrideKeyPreviewDown { get; set; }

        bool focusChangeColor = true;
        /// <summary>
        /// The brush is parsed from the ARGB hex string once for each instance.
        /// </summary>
        Brush focusColor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFBE5BB");
        Brush focusOutColor = Brushes.White;

        public enum TxtType
        {
            Normal,
            OnlyNumbers,
            OIB,
            IBAN
        }
        private TxtType _typeTxt;
        private bool _valueNeeded;

        [Category("NXCLibrary.Wpf")]
        [Description("Enumeracija tipova text boxa koje ova kontrola dozvoljava")]
        [DefaultValue(TxtType.Normal)]
        public TxtType TypeOfTextBox
        {
            get { return _typeTxt; }
            set { _typeTxt = value; }
        }

        public bool ValueNeeded
        {
            get { return _valueNeeded; }
            set { _valueNeeded = value; }
        }

        public bool FocusChangeColor
        {
            get { return focusChangeColor; }
            set { focusChangeColor = value; }
        }


        /// <summary>
        /// Background changes only while FocusChangeColor is true, so turning it off while focused
        /// leaves the focus tint in place.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            if (focusChangeColor)
            {
                Background = focusColor;
            }

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (focusChangeColor)
            {
                Background = focusOutColor;
            }


            base.OnLostFocus(e);
        }

        /// <summary>
        /// The method builds a new string from the characters that char.IsNumber accepts, which
        /// includes other Unicode numeric characters beyond 0-9. For example, "12a3" becomes "123".
        /// A null value throws when the loop runs.
        /// </summary>
        public string OnlyNumbersAllowed(String value)
        {
            string rez = string.Empty;
            foreach (char c in value)
            {
                if (char.IsNumber(c))
                    rez += c;
            }
            return rez;
        }

        public NXTextBox()
        {
            InitializeComponent();


            // Return-to-Tab substitution is on by default.
            OverrideKeyPreviewDown = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (OverrideKeyPreviewDown)
            {
                if (e.Key == Key.Return)
                {
                    HelpSystem.SendKey(Key.Tab);
                    // Marking the preview event handled keeps the Return from reaching KeyDown
                    // handlers, so only the sent Tab takes effect.
                    e.Handled = true;
                }
            }
          
            base.OnPreviewKeyDown(e);
        }
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // The base call runs first, so other TextChanged listeners see the unfiltered text
            // before it is rewritten.
            base.OnTextChanged(e);
            if (_typeTxt == TxtType.OIB)
            {
                // MaxLength is only set once the first text change arrives, so input before that
                // point is not length-limited.
                MaxLength = 11;
                Text = OnlyNumbersAllowed(Text);
                SelectionStart = Text.Length;
            }
            else if (_typeTxt == TxtType.IBAN)
            {
                MaxLength = 21;
                // The first character must be H, in either case. For example, "h" becomes "H" and
                // "x" is cleared.
                if (Text.Length == 1)
                {

                    if (Text.ToUpper() != "H")
                    {
                        Text = "";
                        // The assignment already re-entered this method for the empty text, so
                        // nothing is left to do.
                        return;
                    }
                    else
                    {
                        Text = "H";
                        SelectionStart = Text.Length;
                    }
                }
                if (Text.Length == 2)
                {

                    // For example, "hr" becomes "HR", while "HX" falls back to "H".
                    if (Text.ToUpper() != "HR")
                    {
                        Text = "H";
                        SelectionStart = Text.Length;
                        return;
                    }
                    else
                    {
                        Text = "HR";
                        SelectionStart = Text.Length;
                    }
                }
                // After the prefix, letters are stripped, so "HR12ab34" becomes "HR1234". Longer
                // text that does not start with "HR" passes through unchanged.
                if (Text.StartsWith("HR"))
                {
                    string texts = Text;
                    string textForNumbersOnly = Text.Substring(2, Text.Length - 2);
                    string concatenatedText = "";
                    concatenatedText = texts.Substring(0, 2) + OnlyNumbersAllowed(textForNumbersOnly);
                    Text = concatenatedText;
                    SelectionStart = Text.Length;
                }
            }
            else if (_typeTxt == TxtType.OnlyNumbers)
            {
                Text = OnlyNumbersAllowed(Text);
                //ukoliko se uradi paste slova se preskoce i ostane samo Selection start na tom kraju oznacenih brojeva
                SelectionStart = Text.Length;
            }

        }
    }
}
