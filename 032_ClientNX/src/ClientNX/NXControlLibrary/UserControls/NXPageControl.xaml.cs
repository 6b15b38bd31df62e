/*
 * A UserControl whose ContentCtrl property exposes the mainContentControl element from its XAML;
 * setting the property reassigns only the field, not the element in the visual tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXPageControl.xaml
    /// </summary>
    public partial class NXPageControl : UserControl
    {
        public ContentControl ContentCtrl
        {
            get { return mainContentControl; }
            set { mainContentControl = value; }
        }
        public NXPageControl()
        {
            this.InitializeComponent();
        }


    }
}
