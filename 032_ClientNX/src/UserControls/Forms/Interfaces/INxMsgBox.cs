/*
 * Declares message box overloads shaped like WPF MessageBox.Show, each returning a
 * MessageBoxResult.
 */
using NXControlLibrary.ColorManagment;
using System.Windows;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// No access modifier, so the interface is internal to its assembly.
    /// </summary>
    interface INxMsgBox
    {
        MessageBoxResult Show(string message);
        MessageBoxResult Show(string message, string headerText);
        /// <summary>
        /// This is the only overload that takes an owner Window.
        /// </summary>
        MessageBoxResult Show(Window owner, string message, string headerText);
        MessageBoxResult Show(string message, string headerText, MessageBoxButton button);
        MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image);
        /// <summary>
        /// The trailing string parameters default to empty, so callers can leave any of them out.
        /// </summary>
        MessageBoxResult Show(string message, string headerText, MessageBoxButton button, MessageBoxImage image, string btnOkText = "",
            string btnYesText = "", string btnNoText = "", string filePath = "");
    }
}
