/*
 * A user-settings panel: the constructor takes the shared settings object from a static store and
 * puts one settings sub-panel into each dock area. The accept handler reads values from three of
 * those sub-panels (general, protocol, import/export) back into that object. It then saves the
 * object and shows a short success message, or the exception text if any step throws.
 */
using DataEvvarenMain;
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
using VizitUserData;

namespace GarveVex.Postavke
{
    /// <summary>
    /// Interaction logic for WPostavkeKorisnika.xaml
    /// </summary>
    public partial class WPostavkeKorisnika : UserControl
	{
        /// <summary>
        /// Set in the constructor from the static store; the accept handler writes into this same
        /// instance and passes it to the update call.
        /// </summary>
        public PostavkeKorisnik PostavkeKorisnika { get; set; }

        public WPostavkeKorisnika()
		{
			this.InitializeComponent();

            // This must be assigned before the accept handler runs, because the handler sets its
            // fields without a null check.
            PostavkeKorisnika = VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika;

            TOpcePostavke opcePostavke = new TOpcePostavke();
            // Each dock gets exactly one child here, which is why the accept handler reads index
            // 0.
            dockOpcenito.Children.Add(opcePostavke);

            TProtokolPostavke protPostavke = new TProtokolPostavke();
            dockProtokol.Children.Add(protPostavke);

            TDnevnikPostavke dPostavke = new TDnevnikPostavke();
            dockDnevnik.Children.Add(dPostavke);

            TTemeljnicaPostavke tPostavke = new TTemeljnicaPostavke();
            dockTemeljnica.Children.Add(tPostavke);

            TVizualnePostavke vPostavke = new TVizualnePostavke();
            dockVizualne.Children.Add(vPostavke);

            TIraPostavke iraPostavke = new TIraPostavke();
            dockIRA.Children.Add(iraPostavke);

            TUraPostavke uraPostavke = new TUraPostavke();
            dockURA.Children.Add(uraPostavke);

            TUvozIzvozPostavke uvozIzvozPostavke = new TUvozIzvozPostavke();
            dockUvoz.Children.Add(uvozIzvozPostavke);
        }

        private void btnPrihvati_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // These casts depend on the constructor's order. If a dock held a different type,
                // "as" would give null and the next member access would throw into the catch
                // below.
                TOpcePostavke opcPost = dockOpcenito.Children[0] as TOpcePostavke;
                TProtokolPostavke protoPost = dockProtokol.Children[0] as TProtokolPostavke;
                TUvozIzvozPostavke ieuPost = dockUvoz.Children[0] as TUvozIzvozPostavke;

                PostavkeKorisnika.ZoomLevel = opcPost.txtVrSkaliranja.ValueAsDcm; 

                // A combo with no selection leaves the stored Id unchanged instead of clearing it.
                if (protoPost.txtProtokolMjestoTroska.SelectedItem != null)
                    PostavkeKorisnika.ProtokolMjestoTroska = (protoPost.txtProtokolMjestoTroska.SelectedItem as MjestoTroska).Id;
                if (protoPost.txtProtokolOJ.SelectedItem != null)
                    PostavkeKorisnika.ProtokolOJ = (protoPost.txtProtokolOJ.SelectedItem as OrganizacijskaJedinica).Id;

                // IsChecked is nullable, and .Value throws on null. Any throw leaves the earlier
                // assignments on the in-memory object but skips the update call.
                PostavkeKorisnika.ProtokolPrikaziObraduNaStartu = protoPost.chkProtokolPrikaziObradu.IsChecked.Value;
                PostavkeKorisnika.ProtokolPrikaziPodatkeNaStartu = protoPost.chkProtokolPrikaziPodatke.IsChecked.Value;
                PostavkeKorisnika.ProtokolDatumUnosaMogucnostIzmjene  = protoPost.chkProtokolMogucnostIzmjDatuma.IsChecked.Value;

                PostavkeKorisnika.EvvarenRobnoUserName = ieuPost.txtRobnoKorisnickoIme.Text;
                PostavkeKorisnika.EvvarenRobnoServer = ieuPost.txtRobnoServer.Text;
                PostavkeKorisnika.EvvarenRobnoPass = ieuPost.txtRobnoPassword.Password;
                PostavkeKorisnika.EvvarenRobnoDBName = ieuPost.txtRobnoNazivBaze.Text;
                PostavkeKorisnika.LokacijaIzvoznihDatoteka = ieuPost.txtLokacijaIzvozaDokumenata.Text;
                PostavkeKorisnika.PDVObrazacAdresant = ieuPost.txtPDVAdresant.Text;

                PostavkeKorisnika.PDVKreatorIme = ieuPost.txtKreatorIme.Text;
                PostavkeKorisnika.PDVKreatorPrezime = ieuPost.txtKreatorPrezime.Text;

                // The update call runs only after every field has been copied.
                DataServicePostavke.DSPostavkeKorisnika.UpdatePostavkeKorisnika(PostavkeKorisnika);

                NXMsgBox.ShowAutoHide("Postavke su ažurirane!", "Postavke korisnika", MessageBoxAnimationEnum.FadeIn);
            }
            catch (System.Exception ex)
            {
                NXMsgBox.Show(ex.Message, "Postavke korisnika", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
