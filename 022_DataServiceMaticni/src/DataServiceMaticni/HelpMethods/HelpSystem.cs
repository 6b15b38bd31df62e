/*
 * UI helpers: a synthetic key press pushed through the WPF input pipeline, and enabling or
 * disabling a host-assigned main window.
 */
using System.Windows.Input;
using System.Windows;

namespace DataServiceMaticni.HelpMethods
{
	public static class HelpSystem
	{
		/// <summary>
		/// While null, MainWindowOn and MainWindowOff do nothing.
		/// </summary>
		public static Window MainWindow;
		
		public static void SendKey( Key key )
		{
			if(Keyboard.PrimaryDevice != null && Keyboard.PrimaryDevice.ActiveSource != null)
			{
				// Without an active input source no event is sent.
				var e = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, key)
				{
					RoutedEvent = Keyboard.KeyDownEvent
				};
				InputManager.Current.ProcessInput(e);
			}
		}

		public static void MainWindowOn()
		{
			if (MainWindow != null)
				MainWindow.IsEnabled = true;
		}
		public static void MainWindowOff()
		{
			if (MainWindow != null)
				MainWindow.IsEnabled = false;
		}
	}
}
