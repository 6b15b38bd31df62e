/*
 * Edits the Robno database connection, the export folder and the PDV form sender and creator
 * names. The constructor fills the fields once from the shared user settings, and nothing here
 * writes them back. WPostavkeKorisnika's accept handler reads these controls and saves them.
 */
using DataEvvarenMain;
using NXControlLibrary;
using System.Windows;
using System.Windows.Controls;

namespace GarveVex.Postavke
{
	/// <summary>
	/// Interaction logic for TUvozIzvozPostavke.xaml
	/// </summary>
	public partial class TUvozIzvozPostavke : UserControl
	{
		private DataEvvarenMain.PostavkeKorisnik _post;
		public TUvozIzvozPostavke()
		{
			this.InitializeComponent();
			// Bindings declared in the XAML resolve against this control itself.
			this.DataContext = this;

			_post = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika;

			txtRobnoServer.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.EvvarenRobnoServer;
			// The stored password string goes straight into the PasswordBox.
			txtRobnoPassword.Password = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.EvvarenRobnoPass;
			txtRobnoNazivBaze.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.EvvarenRobnoDBName;
			txtRobnoKorisnickoIme.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.EvvarenRobnoUserName;

			txtLokacijaIzvozaDokumenata.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.LokacijaIzvoznihDatoteka;
			
			txtPDVAdresant.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
			txtKreatorIme.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVKreatorIme;
			txtKreatorPrezime.Text = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.PDVKreatorPrezime;
		}
		private void btnOdabirLokacijeSpremanja_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();

				// Only an OK result replaces the path; cancelling keeps the current text, and any
				// exception from the dialog is ignored.
				if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					txtLokacijaIzvozaDokumenata.Text = folderDlg.SelectedPath;
				}
			}
			catch
			{ }
		}
	}
}
