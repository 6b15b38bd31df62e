using System.Windows.Input;

namespace HelpManager
{
    public static class HelpSystemMethods
    {
        /// <summary>
        /// Šalje pritisak tipke aktivnom prozoru (npr. Tab za prijelaz na sljedeće polje)
        /// </summary>
        public static void SendKey(Key key)
        {
            if (Keyboard.PrimaryDevice != null)
            {
                if (Keyboard.PrimaryDevice.ActiveSource != null)
                {
                    var e = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, key) { RoutedEvent = Keyboard.KeyDownEvent };
                    InputManager.Current.ProcessInput(e);
                }
            }
        }
    }
}
