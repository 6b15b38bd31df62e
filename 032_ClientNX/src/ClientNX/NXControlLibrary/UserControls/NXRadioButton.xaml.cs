/*
 * A RadioButton on which Space toggles IsChecked, so a checked button can be unchecked and an
 * indeterminate one becomes checked. Return hands Key.Tab to HelpSystem.SendKey. Both keys are
 * marked handled, and base handling is not called for any key.
 */
using NXControlLibrary.HelpMethods;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NXControlLibrary.UserControls
{
    public class NXRadioButton : RadioButton
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (IsChecked.HasValue)
                    IsChecked = !IsChecked.Value;
                else
                    IsChecked = true;
                e.Handled = true;
            }
            if (e.Key == Key.Return)
            {
                HelpSystem.SendKey(Key.Tab);
                e.Handled = true;
            }
        }
        public NXRadioButton()
        {
           
        }
    }
}
