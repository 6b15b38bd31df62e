/*
 * Simulates a key press by building a KeyDown event for the primary keyboard and routing it
 * through the WPF input manager to the focused element.
 */
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace NXControlLibrary.HelpMethods
{
    public static class HelpSystem
    {
        public static void SendKey(Key key)
        {
            if (Keyboard.PrimaryDevice != null)
            {
                if (Keyboard.PrimaryDevice.ActiveSource != null)
                {
                    // The event carries timestamp 0, and only KeyDown is raised; no KeyUp follows.
                    var e = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, key) { RoutedEvent = Keyboard.KeyDownEvent };
                    InputManager.Current.ProcessInput(e);
                }
            }
        }
    }
}
