using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// TextBox za upis tekstualnog filtera iznad stupca NXCustomDataGrida (Enter, strelice i Escape obrađuje grid).
    /// </summary>
    public class NXFilterTextBox : TextBox
    {
    }
}
