/*
 * Text is the only stored state: the ValueAs properties parse it with NumberStyles.Number in the
 * current culture on each read and write it back formatted on each set, while the input overrides
 * filter keystrokes and, with TextBoxChangingHandle set, roll back edits that do not parse to the
 * last text that did.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// WPF brojčani TextBox (blizanac WinForms NumericTextBox): samo znamenke, decimalni znak i minus; prazan tekst je "0"; Enter prelazi na sljedeću kontrolu (ako to već nije učinio handler pozivatelja).
    /// </summary>
    public class NXNumTxt : TextBox
    {
        private const NumberStyles numberStyle = NumberStyles.Number;
        private readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.CurrentInfo;

        static NXNumTxt()
        {
            // Coercion runs on every set, so assigning an empty or null Text reads back as "0";
            // "0" is also the default.
            TextProperty.OverrideMetadata(typeof(NXNumTxt), new FrameworkPropertyMetadata("0", null, (d, v) => string.IsNullOrEmpty(v as string) ? "0" : v));
        }

        public NXNumTxt()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            MaxLength = 18;
        }

        public bool TextBoxChangingHandle { get; set; }

        public decimal ValueAsDcm
        {
            // Text that does not parse reads as 0, so a half-typed "-" also gives 0.
            get { return decimal.TryParse(Text, numberStyle, numberFormatInfo, out decimal value) ? value : 0; }
            set { Text = value.ToString(numberFormatInfo); }
        }

        public double ValueAsDbl
        {
            get { return double.TryParse(Text, numberStyle, numberFormatInfo, out double value) ? value : 0.0; }
            set { Text = value.ToString(numberFormatInfo); }
        }

        public int ValueAsI32
        {
            get
            {
                decimal value = ValueAsDcm;
                // Clamped before converting, then rounded half away from zero: 2.5 gives 3, -2.5
                // gives -3, 3000000000 gives int.MaxValue.
                return value <= int.MinValue ? int.MinValue : value >= int.MaxValue ? int.MaxValue : (int)System.Math.Round(value, System.MidpointRounding.AwayFromZero);
            }
            set { Text = value.ToString(numberFormatInfo); }
        }

        public short ValueAsI16
        {
            get
            {
                int value = ValueAsI32;
                // The int result is clamped again: 40000 gives 32767.
                return value <= short.MinValue ? short.MinValue : value >= short.MaxValue ? short.MaxValue : (short)value;
            }
            set { Text = value.ToString(numberFormatInfo); }
        }

        private string zadnjiIspravanText = "0";

        /// <summary>
        /// Kad je TextBoxChangingHandle postavljen, kontrola sama obrađuje promjenu teksta: tekst koji nije broj (npr. zalijepljen) vraća se na zadnji ispravan.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // A lone minus sign or decimal separator passes as a step toward a number; other text
            // that fails to parse is replaced by the last accepted text, with the caret at the
            // end.
            if (TextBoxChangingHandle && Text != "" && Text != numberFormatInfo.NegativeSign && Text != numberFormatInfo.NumberDecimalSeparator && !decimal.TryParse(Text, numberStyle, numberFormatInfo, out _))
            {
                Text = zadnjiIspravanText;
                CaretIndex = Text.Length;
                return;
            }
            // Every change that gets here is remembered, including all changes made while
            // TextBoxChangingHandle is off.
            zadnjiIspravanText = Text;
            base.OnTextChanged(e);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (e.Text == numberFormatInfo.NumberGroupSeparator)
            {
                //KAO NumericTextBox: GRUPNI SEPARATOR POSTAJE DECIMALNI
                e.Handled = true;
                // Example: where the group separator is '.' and the decimal separator ',', typing
                // '.' inserts ','.
                SelectedText = numberFormatInfo.NumberDecimalSeparator;
                CaretIndex = SelectionStart + SelectionLength;
                return;
            }
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c.ToString() != numberFormatInfo.NumberDecimalSeparator
                    && c.ToString() != numberFormatInfo.NegativeSign)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Selecting the lone "0" makes the first typed character replace it, so typing 5 gives
            // "5", not "05".
            if (Text == "0")
            {
                SelectAll();
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                //ENTER OSTAJE NEOBRAĐEN DA GA DOBIJU I HANDLERI POZIVATELJA; PRELAZAK DALJE SAMO AKO NITKO NIJE POMAKNUO FOKUS
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    if (IsKeyboardFocusWithin)
                    {
                        HelpSystem.SendKey(Key.Tab);
                    }
                }));
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
