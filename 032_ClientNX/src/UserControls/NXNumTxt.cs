using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// WPF brojčani TextBox (blizanac WinForms NumericTextBox): samo znamenke, decimalni znak i minus; prazan tekst je "0"; Enter prelazi na sljedeću kontrolu.
    /// </summary>
    public class NXNumTxt : TextBox
    {
        private const NumberStyles numberStyle = NumberStyles.Number;
        private readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.CurrentInfo;

        static NXNumTxt()
        {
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
                return value <= int.MinValue ? int.MinValue : value >= int.MaxValue ? int.MaxValue : (int)System.Math.Round(value, System.MidpointRounding.AwayFromZero);
            }
            set { Text = value.ToString(numberFormatInfo); }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c.ToString() != numberFormatInfo.NumberDecimalSeparator
                    && c.ToString() != numberFormatInfo.NumberGroupSeparator && c.ToString() != numberFormatInfo.NegativeSign)
                {
                    e.Handled = true;
                    return;
                }
            }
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
                HelpSystem.SendKey(Key.Tab);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
