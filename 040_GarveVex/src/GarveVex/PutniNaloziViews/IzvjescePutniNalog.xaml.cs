/*
 * A dialog for editing report text, filled with the string it is given. Picking an entry in the
 * template combo appends that entry's TextBlock text to the box. Callers read the edited result
 * through Izvjesce.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;
using NXControlLibrary;
using DataEvvarenMain;
using System.Threading;
using DataManager;

namespace GarveVex.PutniNaloziViews
{
    /// <summary>
    /// Interaction logic for IzvjescePutniNalog.xaml
    /// </summary>
    public partial class IzvjescePutniNalog
    {
        public string Izvjesce
        {
            get { return txtIzvjesce.Text; }
        }
        public IzvjescePutniNalog(string izvjesce)
        {
            InitializeComponent();
            txtIzvjesce.Text = izvjesce;
            // Posting the focus call at Input priority delays it until the window has loaded and
            // laid out, so the text box can actually take focus.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(() => txtIzvjesce.Focus()));
        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Resetting SelectedIndex lets the same template be picked again. The reset raises
                // SelectionChanged a second time with a null item, and the NullReferenceException
                // from the cast is caught.
                txtIzvjesce.Text += (cboPredlosci.SelectedItem as TextBlock).Text;
                cboPredlosci.SelectedIndex = -1;
            }
            catch
            {
            }
        }
    }
}
