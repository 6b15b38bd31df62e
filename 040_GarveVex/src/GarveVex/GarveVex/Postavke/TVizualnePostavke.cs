using System.Windows;
using System.Windows.Controls;

namespace GarveVex.Postavke
{
	/// <summary>
	/// Interaction logic for TVizualnePostavke.xaml
	/// </summary>
	public partial class TVizualnePostavke : UserControl
	{
		public TVizualnePostavke()
		{
			this.InitializeComponent();
		}
	}
}
