/*
 * DatePicker where Return sends a simulated Tab to move on, except while the calendar drop-down is
 * open, when Return is left to the calendar.
 */
using System.Windows.Controls;
using System.Windows.Input;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// DatePicker na kojem Enter prelazi na sljedeću kontrolu.
    /// </summary>
    public class NXDatePicker : DatePicker
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Return && !IsDropDownOpen)
            {
                HelpSystem.SendKey(Key.Tab);
                e.Handled = true;
            }
        }
    }
}
