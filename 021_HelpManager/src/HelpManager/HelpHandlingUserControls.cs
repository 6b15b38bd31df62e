using System.Windows.Controls;

namespace HelpManager
{
    public static class HelpHandlingUserControls
    {
        /// <summary>
        /// Focus a TextBox
        /// </summary>
        public static void FocusTextBox(TextBox t, bool selStart = true)
        {
            t.Focusable = true;
            t.Focus();
            if (selStart)
                t.SelectionStart = t.Text.Length;
        }

        /// <summary>
        /// Interpret only valid remove characters from a string
        /// </summary>
        /// <param name="value">String</param>
        /// <returns>Only numbers that are valid</returns>
        public static string OnlyNumbersAllowed(string value)
        {
            string newValue = string.Empty;
            foreach (char r in value)
            {
                if (char.IsNumber(r)) newValue += r.ToString();
            }

            return newValue;
        }
    }
}
