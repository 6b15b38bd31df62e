/*
 * CheckBox that turns Return into a simulated Tab so focus moves on; the key is marked handled
 * after the base class has seen it.
 */
using System.Windows.Controls;
using System.Windows.Input;
using NXControlLibrary.HelpMethods;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// CheckBox na kojem Enter prelazi na sljedeću kontrolu.
    /// </summary>
    public class NXCheckBox : CheckBox
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Return)
            {
                HelpSystem.SendKey(Key.Tab);
                e.Handled = true;
            }
        }
    }
}
