/*
 * Resets the input controls of the data panel shown in the WMaticni control, so that a blank entry
 * can be typed in. ResetTextBoxes uses three fields from elsewhere in the partial class. obrada
 * holds the panel, _mat chooses the panel class it is cast to, and _filterRow decides whether
 * partner fields keep their values. Each case casts obrada with `as` and writes empty text, null
 * selections, check-box states or fixed numeric defaults to that panel's controls. A _mat value
 * with no case returns without changing anything.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Evvaren.Views.MaticniPodaci.DataPanels;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci
{
	public partial class WMaticni : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Does nothing when no panel is loaded. Otherwise obrada must be of the panel class that
		/// matches _mat. The `as` cast yields null for any other type, and the first member access
		/// after it would then throw a NullReferenceException.
		/// </summary>
		private void ResetTextBoxes()
		{
			// A null obrada means no panel is loaded, so there are no controls to clear and the
			// method returns before any cast.
			if (obrada == null)
			{
				return;
			}
			// Only the current _mat value picks the branch. The panel object is never inspected to
			// work out its kind.
			switch (_mat)
			{
			// The default label comes first, but C# still picks it only when no other case
			// matches. Unlisted kinds leave the panel untouched.
			default:
				return;
			case ZalnotecMaticniEnum.EvvarenMaticni.Banke:
			{
				// A bank entry has six plain text fields, and each is set to an empty string.
				DPBanke dPBanke = obrada as DPBanke;
				dPBanke.txtNaziv.Text = string.Empty;
				dPBanke.txtOIB.Text = string.Empty;
				dPBanke.txtAdresa.Text = string.Empty;
				dPBanke.txtSWIFT.Text = string.Empty;
				dPBanke.txtVodeciBroj.Text = string.Empty;
				dPBanke.txtNazivMjesta.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
			{
				DPPoreznoMjesto dPPoreznoMjesto = obrada as DPPoreznoMjesto;
				dPPoreznoMjesto.txtNaziv.Text = string.Empty;
				dPPoreznoMjesto.txtSifra.Text = string.Empty;
				dPPoreznoMjesto.txtAdresa.Text = string.Empty;
				dPPoreznoMjesto.txtNapomena.Text = string.Empty;
				dPPoreznoMjesto.txtPoreznaIspostava.Text = string.Empty;
				// Both the typed text and the selected item of the office and place pickers are
				// cleared, so that no earlier pick survives behind an empty text.
				dPPoreznoMjesto.txtPoreznaIspostava.SelectedItem = null;
				dPPoreznoMjesto.txtMjesto.SelectedItem = null;
				dPPoreznoMjesto.txtMjesto.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
			{
				DPPoreznaIspostava dPPoreznaIspostava = obrada as DPPoreznaIspostava;
				dPPoreznaIspostava.txtNaziv.Text = string.Empty;
				dPPoreznaIspostava.txtNapomena.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
			{
				DPDrzave dPDrzave = obrada as DPDrzave;
				dPDrzave.txtNaziv.Text = string.Empty;
				dPDrzave.txtPozivniBroj.Text = string.Empty;
				dPDrzave.txtKod.Text = string.Empty;
				// Both the EU and the other flag are unchecked, so a new country starts with
				// neither set.
				dPDrzave.chkEu.IsChecked = false;
				dPDrzave.chkOstalo.IsChecked = false;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
			{
				DPPoslovniSubjekti dPPoslovniSubjekti = obrada as DPPoslovniSubjekti;
				dPPoslovniSubjekti.txtNaziv.Text = string.Empty;
				dPPoslovniSubjekti.txtOIB.Text = string.Empty;
				dPPoslovniSubjekti.txtNKD.Text = string.Empty;
				dPPoslovniSubjekti.txtEmail.Text = string.Empty;
				dPPoslovniSubjekti.txtPoreznaOznaka.Text = string.Empty;
				dPPoslovniSubjekti.txtPoreznaUprava.Text = string.Empty;
				dPPoslovniSubjekti.chkWeb.Text = string.Empty;
				dPPoslovniSubjekti.txtTelefon.Text = string.Empty;
				dPPoslovniSubjekti.txtGSM.Text = string.Empty;
				dPPoslovniSubjekti.txtKontaktOsoba.Text = string.Empty;
				dPPoslovniSubjekti.txtDjelatnostOznaka.Text = string.Empty;
				dPPoslovniSubjekti.txtDjelatnostNaziv.Text = string.Empty;
				dPPoslovniSubjekti.txtAdresa.Text = string.Empty;
				dPPoslovniSubjekti.txtFax.Text = string.Empty;
				dPPoslovniSubjekti.txtVrstaRacuna.Text = string.Empty;
				dPPoslovniSubjekti.txtMjesto.Text = string.Empty;
				// The place picker's Text is blanked first and its selection removed next. This
				// leaves no place chosen.
				dPPoslovniSubjekti.txtMjesto.SelectedItem = null;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
			{
				DPPorezneStope dPPorezneStope = obrada as DPPorezneStope;
				dPPorezneStope.txtNaziv.Text = string.Empty;
				// The rate is a numeric control, so it is reset through ValueAsDcm to 0 rather
				// than through empty text.
				dPPorezneStope.txtIznos.ValueAsDcm = 0m;
				// Setting SelectedDate to null leaves the start and end date pickers with no date.
				// Both VAT position pickers below lose their selection too.
				dPPorezneStope.txtDatumStart.SelectedDate = null;
				dPPorezneStope.txtDatumKraj.SelectedDate = null;
				dPPorezneStope.txtPozicijaPDVIzlazni.SelectedItem = null;
				dPPorezneStope.txtPozicijaPDVUlazni.SelectedItem = null;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
			{
				DPDjelatnik dPDjelatnik = obrada as DPDjelatnik;
                    dPDjelatnik.txtIme.Text = string.Empty;
                    dPDjelatnik.txtPrezime.Text = string.Empty;
                    dPDjelatnik.txtOrganizacijskaJedinica.Text = string.Empty;
                    dPDjelatnik.txtOrganizacijskaJedinica.SelectedItem = null;
                    dPDjelatnik.txtMjestoTroska.Text = string.Empty;
                    dPDjelatnik.txtSifraMjestaRada.Text = string.Empty;
                    dPDjelatnik.txtSifraPrebivalista.Text = string.Empty;
                    dPDjelatnik.txtMjestoTroska.SelectedItem = null;
                    dPDjelatnik.txtOib.Text = string.Empty;
                    dPDjelatnik.txtZvanje.Text = string.Empty;
                    // The workplace picker only has its selection cleared, and its Text is not
                    // touched.
                    dPDjelatnik.txtRadnoMjesto.SelectedItem = null;
                    dPDjelatnik.txtIban.Text = string.Empty;
                    dPDjelatnik.txtInkasator.IsChecked = false;
                    // This is the only check box in the method that is reset to checked. A cleared
                    // employee form starts as active, while the other panels' active boxes are
                    // reset to unchecked.
                    dPDjelatnik.txtAktivan.IsChecked = true;
                    dPDjelatnik.txtMjestoPrebivalista.SelectedItem = null;
                    dPDjelatnik.txtAdresa.Text = string.Empty;
                    dPDjelatnik.txtKucniBroj.Text = string.Empty;
                    break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
			{
				DPMjesta dPMjesta = obrada as DPMjesta;
                dPMjesta.txtNaziv.Text = string.Empty;
                dPMjesta.txtPozivniBroj.Text = string.Empty;
                dPMjesta.txtDrzava.Text = string.Empty;
                dPMjesta.txtOznaka.Text = string.Empty;
                dPMjesta.txtZip.Text = string.Empty;
                break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
			{
				DPMjestaTroska dPMjestaTroska = obrada as DPMjestaTroska;
                dPMjestaTroska.txtNaziv.Text = string.Empty;
                dPMjestaTroska.txtSifra.Text = string.Empty;
                dPMjestaTroska.txtMjesto.Text = string.Empty;
                dPMjestaTroska.txtOrganizacijskaJedinica.Text = string.Empty;
                dPMjestaTroska.txtOsnovno.IsChecked = false;
                break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
			{
				DPOrganizacijskeJedinice dPOrganizacijskeJedinice = obrada as DPOrganizacijskeJedinice;
                dPOrganizacijskeJedinice.txtSifra.Text = string.Empty;
                dPOrganizacijskeJedinice.txtNaziv.Text = string.Empty;
                dPOrganizacijskeJedinice.txtAdresa.Text = string.Empty;
                dPOrganizacijskeJedinice.txtMjesto.Text = string.Empty;
                dPOrganizacijskeJedinice.txtMjesto.SelectedItem = null;
                break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
			{
				DPTecajnaLista dPTecajnaLista = obrada as DPTecajnaLista;
					// Exchange list defaults are 1 rather than zero. With unit 1 and every rate
					// 1m, a fresh row converts one to one until real rates are entered.
					dPTecajnaLista.txtJedinica.ValueAsI32 = 1;
					dPTecajnaLista.txtKupovniTecaj.ValueAsDcm = 1m;
					dPTecajnaLista.txtProdajniTecaj.ValueAsDcm = 1m;
					dPTecajnaLista.txtSrednjiTecaj.ValueAsDcm = 1m;
					dPTecajnaLista.txtTecajObracuna.ValueAsDcm = 1m;
					dPTecajnaLista.txtTecLista.SelectedItem = null;
					dPTecajnaLista.txtTecLista.Text = string.Empty;
					dPTecajnaLista.txtValuta.SelectedItem = null;
				// After the numbers are reset, the list and currency pickers lose both their
				// selection and their text.
				dPTecajnaLista.txtValuta.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
			{
				DPTecZagBanke dPTecZagBanke = obrada as DPTecZagBanke;
					// SelectedIndex -1 and SelectedItem null both leave the bank picker with no
					// bank chosen. The three rate-type boxes after it are all unchecked.
					dPTecZagBanke.txtBanke.SelectedIndex = -1;
					dPTecZagBanke.txtBanke.SelectedItem = null;
					dPTecZagBanke.txtKupovni.IsChecked = false;
					dPTecZagBanke.txtProdajni.IsChecked = false;
					dPTecZagBanke.txtSrednji.IsChecked = false;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
			{
				DPTecajnaListaMaster dPTecajnaListaMaster = obrada as DPTecajnaListaMaster;
				// The list number, both dates and the note are cleared. No numeric default is set
				// for the list header.
				dPTecajnaListaMaster.txtBrojListe.Text = string.Empty;
				dPTecajnaListaMaster.txtDatum.SelectedDate = null;
				dPTecajnaListaMaster.txtDatumUtvrde.SelectedDate = null;
				dPTecajnaListaMaster.txtNapomena.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
			{
				DPPartneri dPPartneri = obrada as DPPartneri;
				dPPartneri.txtSifra.Text = string.Empty;
				dPPartneri.txtNaziv.Text = string.Empty;
				dPPartneri.txtEmail.Text = string.Empty;
				dPPartneri.txtFax.Text = string.Empty;
				dPPartneri.txtOIB.Text = string.Empty;
				dPPartneri.txtTelefon.Text = string.Empty;
				dPPartneri.txtWeb.Text = string.Empty;
				dPPartneri.txtPorezniBroj.Text = string.Empty;
				dPPartneri.txtPDVBroj.Text = string.Empty;
				dPPartneri.txtVrstaRacuna.Text = string.Empty;
				dPPartneri.txtAdresa.Text = string.Empty;
				dPPartneri.txtNazivMjesta.Text = string.Empty;
					// The supplier and customer payment terms are integer controls, and both are
					// reset to 0 days.
					dPPartneri.txtRokDospijecaDobavljac.ValueAsI32 = 0;
					dPPartneri.txtRokDospijecaKupac.ValueAsI32 = 0;
				dPPartneri.txtNazivMjesta.SelectedItem = null;
				dPPartneri.chkKrajnjaPotrosnja.IsChecked = false;
				// The account-type picker had its text cleared above. Setting SelectedIndex 0
				// afterwards leaves its first entry selected, so the final state is that entry and
				// not an empty picker.
				dPPartneri.txtVrstaRacuna.SelectedIndex = 0;
				dPPartneri.chkAktivan.IsChecked = false;
				dPPartneri.chkPoslovniSubjekt.IsChecked = false;
				// The booking document picker loses its selection. The remaining partner flags,
				// including active, are unchecked.
				dPPartneri.txtKnjigDokument.SelectedItem = null;
				dPPartneri.chkObrt.IsChecked = false;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
			{
				DPPartnerLokacije dPPartnerLokacije = obrada as DPPartnerLokacije;
				dPPartnerLokacije.txtSifra.Text = string.Empty;
                dPPartnerLokacije.txtNaziv.Text = string.Empty;
				dPPartnerLokacije.txtAdresa.Text = string.Empty;
                dPPartnerLokacije.txtEmail.Text = string.Empty;
                dPPartnerLokacije.txtFax.Text = string.Empty;
                dPPartnerLokacije.txtGSM.Text = string.Empty;
				dPPartnerLokacije.txtNapomena.Text = string.Empty;
                dPPartnerLokacije.txtTelefon.Text = string.Empty;
                dPPartnerLokacije.chkAktivan.IsChecked = false;
				dPPartnerLokacije.chkOsnovni.IsChecked = false;
				// The owning partner and the place are cleared as both text and selection, like
				// the other pickers in this method.
				dPPartnerLokacije.txtPartner.Text = string.Empty;
				dPPartnerLokacije.txtPartner.SelectedItem = null;
				dPPartnerLokacije.txtMjesto.SelectedItem = null;
                dPPartnerLokacije.txtMjesto.Text = string.Empty;
                break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
			{
				DPPartnerGrupe_Partneri dPPartnerGrupe_Partneri = obrada as DPPartnerGrupe_Partneri;
				// The partner text is cleared only when _filterRow is null. When _filterRow is
				// set, the partner stays in place and only the group picker below is reset.
				if (_filterRow == null)
				{
						dPPartnerGrupe_Partneri.txtPartner.Text = string.Empty;
				}
				dPPartnerGrupe_Partneri.txtPartnerGrupa.SelectedItem = null;
						dPPartnerGrupe_Partneri.txtPartnerGrupa.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
			{
				DPPartnerKontakti dPPartnerKontakti = obrada as DPPartnerKontakti;
				dPPartnerKontakti.txtNaziv.Text = string.Empty;
				dPPartnerKontakti.txtAdresa.Text = string.Empty;
				dPPartnerKontakti.txtEmail.Text = string.Empty;
				dPPartnerKontakti.txtGSM.Text = string.Empty;
				dPPartnerKontakti.txtNapomena.Text = string.Empty;
				dPPartnerKontakti.txtTelefon.Text = string.Empty;
				dPPartnerKontakti.txtPartnerLokacija.Text = string.Empty;
				dPPartnerKontakti.txtFax.Text = string.Empty;
				// The same _filterRow rule as for group membership applies here. A set _filterRow
				// keeps the partner text, and every other contact field is still cleared.
				if (_filterRow == null)
				{
					dPPartnerKontakti.txtPartner.Text = string.Empty;
				}
				dPPartnerKontakti.txtFunkcija.Text = string.Empty;
				dPPartnerKontakti.txtMjesto.SelectedItem = null;
				dPPartnerKontakti.txtMjesto.Text = string.Empty;
				dPPartnerKontakti.txtAdresa.Text = string.Empty;
				dPPartnerKontakti.chkOsnovni.IsChecked = false;
				// All three contact flags are reset to unchecked, including the reporting-contact
				// box.
				dPPartnerKontakti.chKontaktZaIzvjestaje.IsChecked = false;
				dPPartnerKontakti.chkAktivan.IsChecked = false;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
			{
				DPPartnerRacuni dPPartnerRacuni = obrada as DPPartnerRacuni;
				dPPartnerRacuni.txtNaziv.Text = string.Empty;
				dPPartnerRacuni.txtIBAN.Text = string.Empty;
				dPPartnerRacuni.txtOsnovni.IsChecked = false;
				dPPartnerRacuni.txtAktivan.IsChecked = false;
				// Partner and bank are pickers here, so each loses its selection and its text.
				// IBAN and name are plain text.
				dPPartnerRacuni.txtPartner.SelectedItem = null;
				dPPartnerRacuni.txtPartner.Text = string.Empty;
				dPPartnerRacuni.txtBanka.SelectedItem = null;
				dPPartnerRacuni.txtBanka.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
			{
				DPPoslovniSubRacun dPPoslovniSubRacun = obrada as DPPoslovniSubRacun;
				dPPoslovniSubRacun.txtNaziv.Text = string.Empty;
				dPPoslovniSubRacun.txtIBAN.Text = string.Empty;
				dPPoslovniSubRacun.txtOsnovni.IsChecked = false;
				dPPoslovniSubRacun.txtAktivan.IsChecked = false;
				// For a business-entity account the bank is cleared through Text only, and no
				// selection is reset.
				dPPoslovniSubRacun.txtBanka.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
			{
				DPPartnerGrupe dPPartnerGrupe = obrada as DPPartnerGrupe;
				dPPartnerGrupe.txtNaziv.Text = string.Empty;
				dPPartnerGrupe.chkAktivan.IsChecked = false;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.Valute:
			{
				DPValute dPValute = obrada as DPValute;
				dPValute.txtNaziv.Text = string.Empty;
				// The booking-currency flag is unchecked along with the text fields for name,
				// label and code.
				dPValute.chkValutaKnjizenja.IsChecked = false;
				dPValute.txtOznaka.Text = string.Empty;
				dPValute.txtSifraValute.Text = string.Empty;
				break;
			}
			case ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
			{
				DPValutaApoeni dPValutaApoeni = obrada as DPValutaApoeni;
				// The denomination and the currency text are emptied, and the active box is
				// unchecked.
				dPValutaApoeni.txtApoen.Text = string.Empty;
				dPValutaApoeni.txtValuta.Text = string.Empty;
				dPValutaApoeni.chkAktivan.IsChecked = false;
				break;
			}
			// Single-field panels are cast inline without a local variable, because only one
			// control is reset.
			case ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
				(obrada as DPFunkcije).txtNaziv.Text = string.Empty;
				break;
			case ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
				(obrada as DPRadnoMjesto).txtNaziv.Text = string.Empty;
				break;
			// Tax categories reset the description field txtOpis rather than a name field.
			case ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
				(obrada as DPKategorijePoreza).txtOpis.Text = string.Empty;
				break;
			}
		}
	}
}
