/*
 * A Windows Forms combo box in which Enter or Escape, pressed while the list is open, only closes
 * the list.
 */
using System.Windows.Forms;

namespace NXControlLibrary
{
    public class NXComboBoxForms : ComboBox
    {
        protected override bool IsInputKey(Keys keyData)
        {
            // The mask keeps the key code and Alt but drops Shift and Control, so Shift+Enter
            // still matches while Alt+Enter does not.
            Keys key = keyData & (Keys.KeyCode | Keys.Alt);

            if (key == Keys.Return || key == Keys.Escape)
            {
                if (DroppedDown)
                {
                    DroppedDown = false;
                    return false;
                }
            }

            return base.IsInputKey(keyData);
        }
    }
}
