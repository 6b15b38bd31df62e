/*
 * Switches the entity-specific edit panel of a master-data view between read-only and editable,
 * adds extra buttons for some entity kinds, shows or hides the side edit panel, and handles grid
 * filter changes and the extra buttons. The field _mat chooses the entity kind and drives every
 * switch here, while obrada holds the matching data panel, which each case casts to its own panel
 * type. When _filterRow is set, child panels lock the parent field and prefill it from that row.
 * The exchange-rate buttons update the rate list through NXDeviznoClass.AzurirajTecajnuListuZaDan
 * and then call LoadData so the grid shows the new rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using NXDeviznoPoslovanje;
using HelpManager;
using DataEvvarenMain;
using QuavaRo;
using QuavaRo.ZalnotecMaticniEnums;
using Evvaren.Views.MaticniPodaci.DataPanels;
using NXControlLibrary.UserControls;

// Referenca na HelpManager.HelpEnums.DatabaseActions

namespace Evvaren.Views.MaticniPodaci
{
    public partial class WMaticni : UserControl
    {
        #region Metode
            /// <summary>
            /// Sets the edit panel's background and enables or disables the panel's input controls.
            /// A value of true means entry or edit state and false means view state.
            /// SetResourceReference binds the background to the named resource instead of copying
            /// the brush, so a change of theme also recolours the panel. Enum values with no case
            /// below only get the background change and leave their controls as they are.
            /// </summary>
            private void TextBoxEnabling(Boolean value)
            {
                //BOJA PANELA ZA UNOS PO TEMI: PREGLED / UNOS I IZMJENA
                obradaPod.SetResourceReference(Border.BackgroundProperty, value ? "ColEditPanelEditState" : "ColEditPanel");
                // Each case casts obrada with "as" to the panel type for that entity kind, so
                // obrada must hold the panel created for the current _mat before this runs.
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                        {
                            DPBanke dp = obrada as DPBanke;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtOIB.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtSWIFT.IsEnabled = value;
                            dp.txtNazivMjesta.IsEnabled = value;
                            dp.txtVodeciBroj.IsEnabled = value;
                            // The lookup "add" buttons follow the same state as the text boxes, so
                            // a related record can only be added from the panel while it is in
                            // edit state.
                            dp.btnAddDrzava.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                        {
                            DPPoreznoMjesto dp = obrada as DPPoreznoMjesto;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtSifra.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtNapomena.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;
                            dp.txtPoreznaIspostava.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                        {
                            DPPoreznaIspostava dp = obrada as DPPoreznaIspostava;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtNapomena.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                        {
                            DPDjelatnik dp = obrada as DPDjelatnik;

                            dp.txtIme.IsEnabled = value;
                            dp.txtPrezime.IsEnabled = value;
                            dp.txtOrganizacijskaJedinica.IsEnabled = value;
                            dp.txtAktivan.IsEnabled = value;
                            dp.txtOib.IsEnabled = value;
                            dp.txtMjestoTroska.IsEnabled = value;
                            dp.btnAddMjestoTroska.IsEnabled = value;
                            dp.btnAddOrganizacijskaJedinica.IsEnabled = value;
                            dp.txtSifraMjestaRada.IsEnabled = value;
                            dp.txtSifraPrebivalista.IsEnabled = value;
                            dp.txtIban.IsEnabled = value;
                            dp.txtRadnoMjesto.IsEnabled = value;
                            dp.txtZvanje.IsEnabled = value;
                            dp.txtInkasator.IsEnabled = value;
                            dp.txtAktivan.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtKucniBroj.IsEnabled = value;
                            dp.txtMjestoPrebivalista.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                        {
                            DPPoslovniSubjekti dp = obrada as DPPoslovniSubjekti;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtOIB.IsEnabled = value;
                            dp.txtNKD.IsEnabled = value;
                            dp.txtEmail.IsEnabled = value;
                            dp.txtPoreznaOznaka.IsEnabled = value;
                            dp.txtPoreznaUprava.IsEnabled = value;
                            dp.chkWeb.IsEnabled = value;
                            dp.txtTelefon.IsEnabled = value;
                            dp.txtGSM.IsEnabled = value;
                            dp.txtKontaktOsoba.IsEnabled = value;
                            dp.txtDjelatnostOznaka.IsEnabled = value;
                            dp.txtDjelatnostNaziv.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtFax.IsEnabled = value;
                            dp.txtVrstaRacuna.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            dp.chkWeb.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
                        {
                            DPPorezneStope dp = obrada as DPPorezneStope;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtIznos.IsEnabled = value;
                            dp.txtDatumStart.IsEnabled = value;
                            dp.txtDatumKraj.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            dp.txtPozicijaPDVIzlazni.IsEnabled = value;
                            dp.txtPozicijaPDVUlazni.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                        {
                            DPDrzave dp = obrada as DPDrzave;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtKod.IsEnabled = value;
                            dp.txtPozivniBroj.IsEnabled = value;
                            dp.chkEu.IsEnabled = value;
                            dp.chkOstalo.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                        {
                            DPMjesta dp = obrada as DPMjesta;

                            dp.txtNaziv.IsEnabled = value;
                            dp.txtPozivniBroj.IsEnabled = value;
                            dp.txtOznaka.IsEnabled = value;
                            dp.txtZip.IsEnabled = value;
                            dp.txtDrzava.IsEnabled = value;
                            dp.txtSifraMjesta.IsEnabled = value;
                            dp.btnAddDrzava.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                        {
                            // Cost-centre panel: name, code, organisational unit and place fields,
                            // their lookup add buttons, and the basic-flag control all follow the
                            // edit state.
                            DPMjestaTroska dp = obrada as DPMjestaTroska;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtSifra.IsEnabled = value;
                            dp.txtOrganizacijskaJedinica.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            dp.btnAddOrganizacijskaJedinica.IsEnabled = value;
                            dp.txtOsnovno.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                        {
                            DPTecajnaLista dp = obrada as DPTecajnaLista;
                            // The exchange-rate row panel enables the currency, unit and the
                            // buying, selling, middle and calculation rate fields, plus the parent
                            // list selector and its add button.
                            dp.txtValuta.IsEnabled = value;
                            dp.btnAddValuta.IsEnabled = value;
                            dp.txtJedinica.IsEnabled = value;
                            dp.txtKupovniTecaj.IsEnabled = value;
                            dp.txtProdajniTecaj.IsEnabled = value;
                            dp.txtSrednjiTecaj.IsEnabled = value;
                            dp.txtTecajObracuna.IsEnabled = value;
                            dp.txtTecLista.IsEnabled = value;
                            dp.btnAddTecLista.IsEnabled = value;

                            // When the view is opened for one exchange-rate list, the list
                            // selector and its add button stay disabled even in edit state, and
                            // the selector is preset to that list's Id. For example, with value
                            // true the rate fields become editable while txtTecLista stays locked
                            // to the parent list.
                            if (_filterRow != null)
                            {
                                // Any exception in this block is swallowed. If it is thrown at the
                                // SelectedValue assignment, the two controls above are already
                                // disabled, and only the preset value is missing.
                                try
                                {
                                    dp.txtTecLista.IsEnabled = false;
                                    dp.btnAddTecLista.IsEnabled = false;
                                    // The selector is set through SelectedValue, so the preset
                                    // uses the master row's Id and not its display text.
                                    dp.txtTecLista.SelectedValue = (_filterRow as TecajnaListaMaster).Id;
                                }
                                catch { }
                            }

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                        {
                            DPTecajnaListaMaster dp = obrada as DPTecajnaListaMaster;
                            dp.txtBrojListe.IsEnabled = value;
                            dp.txtDatum.IsEnabled = value;
                            dp.txtDatumUtvrde.IsEnabled = value;
                            dp.txtNapomena.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                        {
                            DPTecZagBanke dp = obrada as DPTecZagBanke;
                            dp.txtSrednji.IsEnabled = value;
                            dp.txtBanke.IsEnabled = value;
                            dp.txtKupovni.IsEnabled = value;
                            dp.txtProdajni.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                        {
                            DPPartneri dp = obrada as DPPartneri;
                            dp.txtSifra.IsEnabled = value;
                            
                            // The code-suggestion button is kept disabled in View mode whatever
                            // value is. For example, with _dbActions equal to View and value true,
                            // every other partner field is enabled but btnPredloziSifru stays off.
                            // In any other action it follows value.
                            if(_dbActions == HelpEnums.DatabaseActions.View)
                            {
                                dp.btnPredloziSifru.IsEnabled = false;
                            }
                            else
                            {
                                dp.btnPredloziSifru.IsEnabled = value;
                            }
                            
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtEmail.IsEnabled = value;
                            dp.txtFax.IsEnabled = value;
                            dp.txtOIB.IsEnabled = value;
                            dp.txtTelefon.IsEnabled = value;
                            dp.txtWeb.IsEnabled = value;
                            dp.txtVrstaRacuna.IsEnabled = value;
                            dp.txtNazivMjesta.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            dp.chkPoslovniSubjekt.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            dp.chkKrajnjaPotrosnja.IsEnabled = value;
                            dp.txtRokDospijecaDobavljac.IsEnabled = value;
                            dp.txtRokDospijecaKupac.IsEnabled = value;
                            dp.txtPDVBroj.IsEnabled = value;
                            dp.txtPorezniBroj.IsEnabled = value;
                            dp.txtDogKamata.IsEnabled = value;
                            dp.txtKnjigDokument.IsEnabled = value;
                            // The button next to the booking document follows the edit state
                            // together with the document field.
                            dp.btnPonistiKnjigDok.IsEnabled = value;
                            dp.chkObrt.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
                        {
                            (obrada as DPFunkcije).txtNaziv.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
                        {
                            (obrada as DPRadnoMjesto).txtNaziv.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                        {
                            // Partner groups: only the name and the active flag are editable.
                            DPPartnerGrupe dp = obrada as DPPartnerGrupe;
                            dp.txtNaziv.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Valute:
                        {
                            // Currency panel: name, label, currency code and the booking-currency
                            // flag all follow the edit state.
                            DPValute dp = obrada as DPValute;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtOznaka.IsEnabled = value;
                            dp.txtSifraValute.IsEnabled = value;
                            dp.chkValutaKnjizenja.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
                        {
                            DPValutaApoeni dp = obrada as DPValutaApoeni;
                            dp.txtApoen.IsEnabled = value;
                            dp.txtValuta.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            dp.btnAddValuta.IsEnabled = value;

                            // Denominations opened for one currency get the currency field and its
                            // add button locked, and the field is filled with that currency's
                            // Naziv. Unlike the exchange-rate case, the parent is shown as text
                            // and not chosen by Id.
                            if (_filterRow != null)
                            {
                                dp.txtValuta.IsEnabled = false;
                                dp.btnAddValuta.IsEnabled = false;
                                dp.txtValuta.Text = (_filterRow as DataEvvarenMain.Valuta).Naziv;
                            }

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                        {
                            DPOrganizacijskeJedinice dp = obrada as DPOrganizacijskeJedinice;
                            // Organisational unit panel: code, name, place, address and the place
                            // lookup button follow the edit state.
                            dp.txtSifra.IsEnabled = value;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
                        {
                            DPPartnerLokacije dp = obrada as DPPartnerLokacije;

                            dp.txtSifra.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtEmail.IsEnabled = value;
                            dp.txtFax.IsEnabled = value;
                            dp.txtGSM.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;
                            dp.txtNapomena.IsEnabled = value;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtPartner.IsEnabled = value;
                            dp.txtTelefon.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            dp.chkOsnovni.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            dp.btnAddPartner.IsEnabled = value;

                            // Locations opened for one partner lock the partner field and its add
                            // button and write the partner's Naziv into the field. This overrides
                            // the enabled state set just above.
                            if (_filterRow != null)
                            {
                                dp.txtPartner.IsEnabled = false;
                                dp.btnAddPartner.IsEnabled = false;
                                dp.txtPartner.Text = (_filterRow as DataEvvarenMain.Partner).Naziv;
                            }


                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                        {
                            DPPartnerGrupe_Partneri dp = obrada as DPPartnerGrupe_Partneri;
                            dp.txtPartner.IsEnabled = value;
                            dp.txtPartnerGrupa.IsEnabled = value;
                            dp.btnAddPartner.IsEnabled = value;
                            dp.btnAddPartnerGrupa.IsEnabled = value;

                            // Same parent-partner lock as for locations. The group field and its
                            // add button stay under value, so the user can still pick the group.
                            if (_filterRow != null)
                            {
                                dp.txtPartner.IsEnabled = false;
                                dp.btnAddPartner.IsEnabled = false;
                                dp.txtPartner.Text = (_filterRow as DataEvvarenMain.Partner).Naziv;
                            }

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
                        {
                            DPPartnerRacuni dp = obrada as DPPartnerRacuni;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtOsnovni.IsEnabled = value;
                            dp.txtIBAN.IsEnabled = value;
                            dp.txtAktivan.IsEnabled = value;
                            dp.txtPartner.IsEnabled = value;
                            dp.txtBanka.IsEnabled = value;
                            dp.btnAddBanka.IsEnabled = value;
                            dp.btnAddPartner.IsEnabled = value;

                            // Partner accounts opened from a partner keep the partner fixed. Bank
                            // and account fields remain editable per value.
                            if (_filterRow != null)
                            {
                                dp.txtPartner.IsEnabled = false;
                                dp.btnAddPartner.IsEnabled = false;
                                dp.txtPartner.Text = (_filterRow as DataEvvarenMain.Partner).Naziv;
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                        {
                            DPPoslovniSubRacun dp = obrada as DPPoslovniSubRacun;

                            // Business-entity accounts have no parent lock here. Every listed
                            // field follows value directly.
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtOsnovni.IsEnabled = value;
                            dp.txtIBAN.IsEnabled = value;
                            dp.txtAktivan.IsEnabled = value;
                            dp.txtBanka.IsEnabled = value;
                            dp.btnAddBanka.IsEnabled = value;

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
                        {
                            DPPartnerKontakti dp = obrada as DPPartnerKontakti;
                            dp.txtNaziv.IsEnabled = value;
                            dp.txtAdresa.IsEnabled = value;
                            dp.txtEmail.IsEnabled = value;
                            dp.txtFax.IsEnabled = value;
                            dp.txtFunkcija.IsEnabled = value;
                            dp.txtGSM.IsEnabled = value;
                            dp.txtMjesto.IsEnabled = value;
                            dp.txtNapomena.IsEnabled = value;
                            dp.txtPartner.IsEnabled = value;
                            dp.txtPartnerLokacija.IsEnabled = value;
                            dp.txtTelefon.IsEnabled = value;
                            dp.chkAktivan.IsEnabled = value;
                            dp.chkOsnovni.IsEnabled = value;
                            dp.chKontaktZaIzvjestaje.IsEnabled = value;
                            dp.btnAddFunkcija.IsEnabled = value;
                            dp.btnAddLokacija.IsEnabled = value;
                            dp.btnAddMjesto.IsEnabled = value;
                            dp.btnAddPartneri.IsEnabled = value;

                            // Contacts opened for one partner lock the partner field. In this
                            // panel the matching add button is named btnAddPartneri, so that is
                            // the one disabled.
                            if (_filterRow != null)
                            {
                                dp.txtPartner.IsEnabled = false;
                                dp.btnAddPartneri.IsEnabled = false;
                                dp.txtPartner.Text = (_filterRow as DataEvvarenMain.Partner).Naziv;
                            }

                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                        {
                            DPKategorijePoreza dp = obrada as DPKategorijePoreza;
                            // Tax categories expose only the description for editing.
                            dp.txtOpis.IsEnabled = value;
                            break;
                        }

                }
            }

            /// <summary>
            /// Reveals and labels the generic extra buttons for the entity kinds that have extra
            /// actions. Other kinds leave btnButton1 and btnButton2 untouched here. The captions
            /// set here must match the actions that btnButton1_Click and btnButton2_Click run for
            /// the same _mat. The fixed widths of 140 and 170 give the longer captions room.
            /// </summary>
            private void SpecialControls()
            {
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                        {
                            // For partner groups only the first button is used. Its click opens
                            // the group-partner wizard for the selected group.
                            btnButton1.Visibility = Visibility.Visible;
                            btnButton1.Content = "Grupiranje partnera (F8)";
                            btnButton1.Width = 140;
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                        {
                            // Exchange-rate list masters get two buttons: the first refreshes
                            // today's list and the second fetches the list for a date the user
                            // picks.
                            btnButton1.Visibility = Visibility.Visible;
                            btnButton1.Content = "Osvježi tečajnu listu";
                            btnButton1.Width = 140;

                            btnButton2.Visibility = Visibility.Visible;
                            btnButton2.Content = "Dohvati tečajnu listu na dan";
                            btnButton2.Width = 170;

                            

                            break;
                        }
                }
            }

            /// <summary>
            /// Toggles the side edit panel. _obradaManjeVise is true while the panel is open.
            /// Passing setValue true clears the flag first, so the call always ends with the panel
            /// open. For example, with the panel open, ObradaHandle() collapses it, while
            /// ObradaHandle(true) goes to the else branch and keeps it open with the flag set to
            /// true.
            /// </summary>
            private void ObradaHandle(bool setValue = false)
            {
                
                if (setValue)
                {
                    _obradaManjeVise = false;
                }

                if (_obradaManjeVise)
                {
                    // A column span of 2 lets the grid, the record counters and the filter area
                    // stretch over the column the panel used.
                    Grid.SetColumnSpan(mainDataGridControl, 2);
                    Grid.SetColumnSpan(txtBlockBrZapisa, 2);
                    Grid.SetColumnSpan(txtBlockUkupnoZapisa, 2);
                    Grid.SetColumnSpan(gridFilters, 2);

                    // The flag is updated together with the visibility, so the next call toggles
                    // the panel back.
                    obradaPod.Visibility = Visibility.Collapsed;
                    _obradaManjeVise = false;
                    
                    // Set focus na DataGrid kada se obrada zatvori
                    mainDataGridControl.CustDataGrid.Focus();
                }
                else
                {
                    // A span of 1 gives the second column back to the edit panel before it is made
                    // visible.
                    Grid.SetColumnSpan(mainDataGridControl, 1);
                    Grid.SetColumnSpan(txtBlockBrZapisa, 1);
                    Grid.SetColumnSpan(txtBlockUkupnoZapisa, 1);
                    Grid.SetColumnSpan(gridFilters, 1);

                    obradaPod.Visibility = Visibility.Visible;
                    _obradaManjeVise = true;
                }

                
            }
        #endregion

        #region Eventi

            /// <summary>
            /// When the grid filter changes, the grid is rebound to the view cv and RefreshStuff
            /// runs. Any exception from either step is swallowed, so a failing refresh does not
            /// propagate out of the filter control's event.
            /// </summary>
            private void MainDataGridControl__FilterChanged(object sender, EventArgs e)
            {
                try
                {
                    mainDataGridControl.CustDataGrid.ItemsSource = cv;

                    RefreshStuff();
                }
                catch { }
            }

            /// <summary>
            /// Runs the first extra button's action for the current entity kind. Kinds with no case
            /// do nothing.
            /// </summary>
            private void btnButton1_Click(object sender, RoutedEventArgs e)
            {
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                        {
                            // The wizard opens only when the selected item is a PartnerGrupa. With
                            // no selection or another type, the "as" cast gives null and nothing
                            // happens. ShowDialog blocks until the wizard closes.
                            PartnerGrupa pg = GetSelectedItem() as PartnerGrupa;
                            if (pg != null)
                            {
                                Wizards.WizGrupePartneri win = new Wizards.WizGrupePartneri(pg);
                                win.ShowDialog();
                            }
                            break;
                        }

                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                        {
                            // The loading indicator is shown before the update and hidden on every
                            // path. On a false result it is hidden before the warning so it does
                            // not cover the message, and Hide runs again after the try block.
                            NXLoad.Show("Osvježavam tečajnu listu...", false);
                            try
                            {
                                // The update is for DateTime.Today. A false return means the list
                                // was not updated, and only a warning is shown.
                                if (!NXDeviznoClass.AzurirajTecajnuListuZaDan(DateTime.Today))
                                {
                                    NXLoad.Hide();
                                    NXMsgBox.Show("Tečajna lista nije uspješno ažurirana!", "Tečajna lista!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                            catch (Exception ex)
                            {
                                NXLoad.Hide();
                                MessageBox.Show("Greška:" + ex.Message);
                                // On an exception, break leaves the switch before LoadData, so the
                                // grid keeps the rows it had.
                                break;
                            }
                            NXLoad.Hide();
                            // Reloads the grid after a successful or unsuccessful update, so the
                            // view shows whatever list the update left in storage.
                            LoadData();

                            break;
                        }

                }
            }

            /// <summary>
            /// Runs the second extra button's action. Only exchange-rate list masters have one:
            /// update the list for a date the user picks. The whole switch is inside a try, so any
            /// exception hides the loader and is reported.
            /// </summary>
            private void btnButton2_Click(object sender, RoutedEventArgs e)
            {
                try
                {
                    switch (_mat)
                    {
                        case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                            {
                                // The loader is shown before the date dialog opens and stays up
                                // while the user chooses the date.
                                NXLoad.Show("Osvježavam tečajnu listu...", false);

                                OdabirDanaTecajneListe window = new OdabirDanaTecajneListe();
                                // ShowDialog returns bool?, and "== true" treats both false and
                                // null as cancel. The HasValue check also skips the update when
                                // the dialog is confirmed without a date.
                                if (window.ShowDialog() == true && window.OdabraniDatum.HasValue)
                                {
                                    // The picked date is passed as a plain DateTime through
                                    // .Value, which is safe after the HasValue check above.
                                    if (!NXDeviznoClass.AzurirajTecajnuListuZaDan(window.OdabraniDatum.Value))
                                    {
                                        NXLoad.Hide();
                                        NXMsgBox.Show("Tečajna lista nije uspješno ažurirana!", "Tečajna lista!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    }
                                }
                                // Runs after a cancel, a success or a false result alike, so the
                                // grid is reloaded even when nothing was updated.
                                NXLoad.Hide();
                                LoadData();
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    NXLoad.Hide();
                    // The error is written to the console and also shown to the user, and no
                    // reload happens on this path.
                    Console.WriteLine("Greška:" + ex.Message);
                    MessageBox.Show("Greška:" + ex.Message);
                }
            }


        #endregion


    }
}
