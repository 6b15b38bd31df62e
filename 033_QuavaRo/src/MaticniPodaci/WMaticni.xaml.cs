

/*
 * Copies the fields of one master-data record into the edit panel of a WMaticni control, or
 * empties that panel when no record is given. PopuniPodatkeUTXT uses the shared field _mat to pick
 * the record type. It casts the panel held in obrada and the passed object to the matching pair of
 * types, then writes each property into a text box, date picker, numeric box, check box or combo.
 * In several cases a set _filterRow then overwrites the parent field, a partner or an
 * exchange-list master, after the record's own value is written, so the filter row's value is what
 * remains. With no record, the method calls TextBoxEnabling(false) and then either resets the
 * boxes or refills them from GetSelectedItem().
 */
using System;
using System.ComponentModel;
using System.Windows;

using Evvaren.Views.MaticniPodaci.DataPanels;
using System.Windows.Controls;
using NXControlLibrary.UserControls;
using DataEvvarenMaster;
using DataEvvarenMain;
using QuavaRo.ZalnotecMaticniEnums;
using DataManager;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;
using NXControlLibrary;

namespace Evvaren.Views.MaticniPodaci
{
    #region varijable
    #region Enumeratori

    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {
        #region Combobox populate

        /// <summary>
        /// Fills the edit panel from record b. The caller must have obrada set to the panel type
        /// that matches _mat, and must pass b as the entity type for that case. On a mismatch an
        /// 'as' cast yields null and the next member access throws NullReferenceException out of
        /// the method. leaveCurr is read only when b is null: false resets the panel, and true
        /// refills it from the current selection.
        /// </summary>
        private void PopuniPodatkeUTXT(object b = null, bool leaveCurr = false)
        {
            // A non-null record goes through the switch. A null one goes to the else branch at the
            // end, which is also where the recursive refill lands when nothing is selected.
            if (b != null)
            {
                // _mat is the only selector. An EvvarenMaticni value with no case here matches
                // nothing, and the panel is left as it was.
                switch (_mat)
                {
                    // Each of these three cases writes a single text property from the record.
                    case EvvarenMaticni.Funkcije:
                        (obrada as DPFunkcije).txtNaziv.Text = (b as Funkcija).Naziv;
                        break;
                    case EvvarenMaticni.RadnaMjesta:
                        (obrada as DPRadnoMjesto).txtNaziv.Text = (b as DjelatnikRadnoMjesto).Naziv;
                        break;
                    case EvvarenMaticni.KategorijePoreza:
                        (obrada as DPKategorijePoreza).txtOpis.Text = (b as KategorijaPoreza).Opis;
                        break;

                    case EvvarenMaticni.Banke:
                        // The cast panel is kept in a local, but b is cast again on every line, so
                        // each line needs b to be a Banka.
                        var banke = obrada as DPBanke;
                        banke.txtNaziv.Text = (b as Banka).Naziv;
                        banke.txtOIB.Text = (b as Banka).OIB;
                        banke.txtAdresa.Text = (b as Banka).Adresa;
                        banke.txtSWIFT.Text = (b as Banka).SWIFT;
                        banke.txtVodeciBroj.Text = (b as Banka).VodeciBroj;
                        // Mjesto is dereferenced without a null check, so a Banka reaching this
                        // case needs its Mjesto set; otherwise a NullReferenceException stops the
                        // method here.
                        banke.txtNazivMjesta.Text = (b as Banka).Mjesto.Naziv;
                        break;

                    case EvvarenMaticni.PoreznaMjesta:
                        var poremj = obrada as DPPoreznoMjesto;
                        poremj.txtNaziv.Text = (b as PoreznoMjesto).Naziv;
                        poremj.txtSifra.Text = (b as PoreznoMjesto).Sifra;
                        poremj.txtAdresa.Text = (b as PoreznoMjesto).Adresa;
                        poremj.txtNapomena.Text = (b as PoreznoMjesto).Napomena;
                        // Place and tax office are chosen by id through SelectedValue rather than
                        // by Text. The combo selects the bound item whose SelectedValuePath value
                        // equals the id, and if no bound item matches, nothing is selected.
                        poremj.txtMjesto.SelectedValue = (b as PoreznoMjesto).Mjesto_Id;
                        poremj.txtPoreznaIspostava.SelectedValue = (b as PoreznoMjesto).PoreznaIspostava_Id;

                        break;

                    case EvvarenMaticni.PorezneIspostave:
                        var porispostava = obrada as DPPoreznaIspostava;
                        porispostava.txtNaziv.Text = (b as PoreznaIspostava).Naziv;
                        porispostava.txtNapomena.Text = (b as PoreznaIspostava).Napomena;
                        break;

                    case EvvarenMaticni.PorezneStope:
                        var porezne_stope = obrada as DPPorezneStope;
                        porezne_stope.txtNaziv.Text = (b as PoreznaStopa).Naziv;
                        // Start and end dates go directly into the date pickers' SelectedDate.
                        porezne_stope.txtDatumStart.SelectedDate = (b as PoreznaStopa).DatumStart;
                        porezne_stope.txtDatumKraj.SelectedDate = (b as PoreznaStopa).DatumKraj;
                        porezne_stope.txtIznos.ValueAsDcm = (b as PoreznaStopa).Iznos;
                        // Each nullable VAT position id either selects its combo entry by value
                        // or, when null, clears the combo, so a position from a previously shown
                        // rate does not stay selected.
                        if ((b as PoreznaStopa).PozicijaPDVId_Izlazni != null)
                            porezne_stope.txtPozicijaPDVIzlazni.SelectedValue = (b as PoreznaStopa).PozicijaPDVId_Izlazni.Value;
                        else porezne_stope.txtPozicijaPDVIzlazni.SelectedItem = null;

                        // Same rule for the input position, except that here the clearing goes
                        // through SelectedValue instead of SelectedItem.
                        if ((b as PoreznaStopa).PozicijaPDVId_Ulazni != null)
                            porezne_stope.txtPozicijaPDVUlazni.SelectedValue = (b as PoreznaStopa).PozicijaPDVId_Ulazni.Value;
                        else porezne_stope.txtPozicijaPDVUlazni.SelectedValue = null;
                        break;

                    case EvvarenMaticni.Drzave:
                        var dpdrzave = obrada as DPDrzave;
                        dpdrzave.txtNaziv.Text = (b as Drzava).Naziv;
                        dpdrzave.txtKod.Text = (b as Drzava).Kod;
                        // PozivniBroj is not a string on Drzava and is shown through ToString. EU
                        // and OSTALO go into separate check boxes.
                        dpdrzave.txtPozivniBroj.Text = (b as Drzava).PozivniBroj.ToString();
                        dpdrzave.chkEu.IsChecked = (b as Drzava).EU;
                        dpdrzave.chkOstalo.IsChecked = (b as Drzava).OSTALO;
                        break;

                    case EvvarenMaticni.PoslovniSubjekti:
                        var dpposlovnisubjekti = obrada as DPPoslovniSubjekti;
                        dpposlovnisubjekti.txtNaziv.Text = (b as PoslovniSubjekt).Naziv;
                        dpposlovnisubjekti.txtOIB.Text = (b as PoslovniSubjekt).OIB;
                        dpposlovnisubjekti.txtNKD.Text = (b as PoslovniSubjekt).NKD;
                        dpposlovnisubjekti.txtEmail.Text = (b as PoslovniSubjekt).Email;
                        dpposlovnisubjekti.chkWeb.Text = (b as PoslovniSubjekt).Web;
                        dpposlovnisubjekti.txtTelefon.Text = (b as PoslovniSubjekt).Telefon;
                        dpposlovnisubjekti.txtGSM.Text = (b as PoslovniSubjekt).GSM;
                        dpposlovnisubjekti.txtKontaktOsoba.Text = (b as PoslovniSubjekt).KontaktOsoba;
                        dpposlovnisubjekti.txtDjelatnostOznaka.Text = (b as PoslovniSubjekt).DjelatnostOznaka;
                        dpposlovnisubjekti.txtDjelatnostNaziv.Text = (b as PoslovniSubjekt).DjelatnostNaziv;
                        dpposlovnisubjekti.txtAdresa.Text = (b as PoslovniSubjekt).Adresa;
                        dpposlovnisubjekti.txtFax.Text = (b as PoslovniSubjekt).Fax;
                        dpposlovnisubjekti.txtVrstaRacuna.Text = (b as PoslovniSubjekt).VrstaRacuna;
                        dpposlovnisubjekti.txtFax.Text = (b as PoslovniSubjekt).Fax;

                        // The place is written both as Text and as SelectedItem, and only when the
                        // subject has one. With a null Mjesto the place combo keeps its previous
                        // content.
                        if ((b as PoslovniSubjekt).Mjesto != null)
                        {
                            dpposlovnisubjekti.txtMjesto.Text = (b as PoslovniSubjekt).Mjesto.Naziv;
                            dpposlovnisubjekti.txtMjesto.SelectedItem = (b as PoslovniSubjekt).Mjesto;
                        }

                        break;

                    case EvvarenMaticni.Mjesta:
                        var dpmjesta = obrada as DPMjesta;
                        dpmjesta.txtNaziv.Text = (b as Mjesto).Naziv;
                        dpmjesta.txtOznaka.Text = (b as Mjesto).Oznaka;
                        dpmjesta.txtPozivniBroj.Text = (b as Mjesto).PozivniBroj;
                        dpmjesta.txtZip.Text = (b as Mjesto).ZIP;
                        // Drzava.Naziv is read without a guard, so each Mjesto shown here needs
                        // its Drzava set.
                        dpmjesta.txtDrzava.Text = (b as Mjesto).Drzava.Naziv;
                        dpmjesta.txtSifraMjesta.Text = (b as Mjesto).SifraMjesta;

                        break;

                    case EvvarenMaticni.MjestaTroska:
                        var dpmt = obrada as DPMjestaTroska;
                        dpmt.txtSifra.Text = (b as MjestoTroska).Sifra;
                        dpmt.txtNaziv.Text = (b as MjestoTroska).Naziv;
                        // OrganizacijskaJedinica and Mjesto are both dereferenced without a guard,
                        // so both must be non-null on any cost centre shown here.
                        dpmt.txtOrganizacijskaJedinica.Text = (b as MjestoTroska).OrganizacijskaJedinica.Naziv;
                        dpmt.txtMjesto.Text = (b as MjestoTroska).Mjesto.Naziv;
                        dpmt.txtOsnovno.IsChecked = (b as MjestoTroska).Osnovno;

                        break;

                    case EvvarenMaticni.Partneri:
                        var dppartneri = obrada as DPPartneri;

                        dppartneri.txtSifra.Text = (b as Partner).Sifra;
                        dppartneri.txtNaziv.Text = (b as Partner).Naziv;
                        // Mjesto.Naziv is read without a guard. A partner without a place throws
                        // here before any later field is written.
                        dppartneri.txtNazivMjesta.Text = (b as Partner).Mjesto.Naziv;
                        dppartneri.txtAdresa.Text = (b as Partner).Adresa;
                        dppartneri.txtEmail.Text = (b as Partner).Email;
                        dppartneri.txtFax.Text = (b as Partner).Fax;
                        dppartneri.txtOIB.Text = (b as Partner).OIB;
                        dppartneri.txtTelefon.Text = (b as Partner).Telefon;
                        dppartneri.txtWeb.Text = (b as Partner).Web;
                        dppartneri.txtPorezniBroj.Text = (b as Partner).PorezniBroj;
                        dppartneri.txtPDVBroj.Text = (b as Partner).PDVBroj;
                        // The linked document is fetched by id from the financial data service.
                        // Any exception is caught and dropped, including the one raised when a
                        // null result's Naziv is read. In that case txtKnjigDokument keeps its
                        // prior text and the remaining partner fields are still filled. A null
                        // Dokument_Id clears the selection instead.
                        try
                        {
                            var dok = (b as Partner).Dokument_Id;
                            if (dok != null)
                            {
                                var dokument = DataServiceFinancijsko.DSDokumenti.GetById(dok.Value);
                                dppartneri.txtKnjigDokument.Text = dokument.Naziv;
                            }
                            else dppartneri.txtKnjigDokument.SelectedItem = null;
                        }
                        catch
                        {
                        }

                        dppartneri.chkObrt.IsChecked = (b as Partner).IsObrt;
                        // A null interest rate shows as 0: null gives 0, and 7.5 gives 7.5.
                        // Exceptions while setting the value are caught, so the fields below are
                        // still written.
                        try
                        {
                            dppartneri.txtDogKamata.ValueAsDcm = (b as Partner).KamatnaStopaZaObracun != null ? (b as Partner).KamatnaStopaZaObracun.Value : 0;
                        }
                        catch (Exception ex)
                        {

                        }

                        dppartneri.chkKrajnjaPotrosnja.IsChecked = (b as Partner).KrajnjaPotrosnja;

                        // A null, empty or whitespace-only VrstaRacuna leaves the combo index
                        // untouched. Exactly "1" selects index 1, and any other non-blank text
                        // selects index 2. Trim is used only in the blank test, so " 1" counts as
                        // non-blank but fails the untrimmed comparison and selects 2.
                        if (!string.IsNullOrEmpty((b as Partner).VrstaRacuna?.Trim())) dppartneri.txtVrstaRacuna.SelectedIndex = (b as Partner).VrstaRacuna == "1" ? 1 : 2;
                        dppartneri.chkPoslovniSubjekt.IsChecked = (b as Partner).PoslovniSubjekt;
                        dppartneri.chkAktivan.IsChecked = (b as Partner).Aktivan;
                        // A null customer or supplier payment term shows as 0. For example, null
                        // gives 0 and 30 gives 30.
                        dppartneri.txtRokDospijecaKupac.ValueAsI32 = ((b as Partner).RokDospijecaKupac == null ? 0 : (b as Partner).RokDospijecaKupac.Value);
                        dppartneri.txtRokDospijecaDobavljac.ValueAsI32 = ((b as Partner).RokDospijecaDobavljac == null ? 0 : (b as Partner).RokDospijecaDobavljac.Value);

                        break;

                    case EvvarenMaticni.TecajneListe:
                        var dptecaj3 = obrada as DPTecajnaLista;
                        // The factor and the buying, selling, middle and calculation rates are
                        // decimals written through ValueAsDcm. The list master and the currency
                        // are chosen by id.
                        dptecaj3.txtJedinica.ValueAsDcm = (b as TecajnaLista).Faktor;
                        dptecaj3.txtKupovniTecaj.ValueAsDcm = (b as TecajnaLista).KupovniTecaj;
                        dptecaj3.txtProdajniTecaj.ValueAsDcm = (b as TecajnaLista).ProdajniTecaj;
                        dptecaj3.txtSrednjiTecaj.ValueAsDcm = (b as TecajnaLista).SrednjiTecaj;
                        dptecaj3.txtTecajObracuna.ValueAsDcm = (b as TecajnaLista).IznosObracun;
                        dptecaj3.txtTecLista.SelectedValue = (b as TecajnaLista).TecajnaListaMaster_ID;
                        dptecaj3.txtValuta.SelectedValue = (b as TecajnaLista).Valuta_Id;
                        // This runs after txtTecLista was set from the record, so when a filter
                        // row exists its Id replaces the record's own master id. _filterRow must
                        // then be a TecajnaListaMaster, or the cast yields null and reading Id
                        // throws.
                        if (_filterRow != null) dptecaj3.txtTecLista.SelectedValue = (_filterRow as TecajnaListaMaster).Id;
                        break;

                    case EvvarenMaticni.TecajneListeMaster:
                        var dptecaj4 = obrada as DPTecajnaListaMaster;
                        dptecaj4.txtBrojListe.Text = (b as TecajnaListaMaster).BrojTecajneListe;
                        dptecaj4.txtDatum.SelectedDate = (b as TecajnaListaMaster).Datum;
                        dptecaj4.txtDatumUtvrde.SelectedDate = (b as TecajnaListaMaster).DatumUtvrde;
                        dptecaj4.txtNapomena.Text = (b as TecajnaListaMaster).Napomena;

                        break;

                    case EvvarenMaticni.TecajneListeZagBanke:
                        var dptecaj = obrada as DPTecZagBanke;
                        // The bank is chosen by id, and the three default flags of the bank header
                        // go into three check boxes.
                        dptecaj.txtBanke.SelectedValue = (b as TecajnaListaZaglavljeBanka).Banka_Id;
                        dptecaj.txtKupovni.IsChecked = (b as TecajnaListaZaglavljeBanka).KupovniTecajDefault;
                        dptecaj.txtProdajni.IsChecked = (b as TecajnaListaZaglavljeBanka).ProdajniTecajDefault;
                        dptecaj.txtSrednji.IsChecked = (b as TecajnaListaZaglavljeBanka).SrednjiTecajDefault;
                        break;

                    case EvvarenMaticni.PartnerGrupa_Partneri:
                        var dppartnergrupe_partneri = obrada as DPPartnerGrupe_Partneri;
                        // Partner and PartnerGrupa are both read without a guard, so both must be
                        // set on the record.
                        dppartnergrupe_partneri.txtPartner.Text = (b as PartnerGrupa_Partner).Partner.Naziv;
                        dppartnergrupe_partneri.txtPartnerGrupa.Text = (b as PartnerGrupa_Partner).PartnerGrupa.Naziv;
                        // With a filter row, the partner box is overwritten with the filter
                        // partner's name after the record's partner was written. _filterRow must
                        // be a Partner in this case.
                        if (_filterRow != null) dppartnergrupe_partneri.txtPartner.Text = (_filterRow as Partner).Naziv;
                        break;

                    case EvvarenMaticni.GrupePartnera:
                        var dppartnergrupe = obrada as DPPartnerGrupe;
                        dppartnergrupe.txtNaziv.Text = (b as PartnerGrupa).Naziv;
                        dppartnergrupe.chkAktivan.IsChecked = (b as PartnerGrupa).Aktivan;
                        break;

                    case EvvarenMaticni.PartnerLokacije:
                        var dppartner_lokacija = obrada as DPPartnerLokacije;
                        dppartner_lokacija.txtSifra.Text = (b as PartnerLokacija).Sifra;
                        dppartner_lokacija.txtNaziv.Text = (b as PartnerLokacija).Naziv;
                        dppartner_lokacija.txtAdresa.Text = (b as PartnerLokacija).Adresa;
                        dppartner_lokacija.txtEmail.Text = (b as PartnerLokacija).Email;
                        dppartner_lokacija.txtFax.Text = (b as PartnerLokacija).Fax;
                        dppartner_lokacija.txtGSM.Text = (b as PartnerLokacija).GSM;
                        dppartner_lokacija.txtNapomena.Text = (b as PartnerLokacija).Napomena;
                        dppartner_lokacija.txtTelefon.Text = (b as PartnerLokacija).Telefon;
                        dppartner_lokacija.chkAktivan.IsChecked = (b as PartnerLokacija).Aktivan;
                        dppartner_lokacija.chkOsnovni.IsChecked = (b as PartnerLokacija).Osnovni;
                        // Mjesto and Partner are read without a guard, so a location without
                        // either throws here.
                        dppartner_lokacija.txtMjesto.Text = (b as PartnerLokacija).Mjesto.Naziv;
                        dppartner_lokacija.txtPartner.Text = (b as PartnerLokacija).Partner.Naziv;
                        dppartner_lokacija.chkAktivan.IsChecked = (b as PartnerLokacija).Aktivan;
                        dppartner_lokacija.chkOsnovni.IsChecked = (b as PartnerLokacija).Osnovni;
                        // With a filter row, its partner name replaces the one just taken from the
                        // location's Partner.
                        if (_filterRow != null) dppartner_lokacija.txtPartner.Text = (_filterRow as Partner).Naziv;
                        break;

                    case EvvarenMaticni.PartnerKontakti:
                        var dppartner_kontakti = obrada as DPPartnerKontakti;
                        dppartner_kontakti.txtNaziv.Text = (b as PartnerKontakt).Naziv;
                        dppartner_kontakti.txtEmail.Text = (b as PartnerKontakt).Email;
                        dppartner_kontakti.txtFax.Text = (b as PartnerKontakt).Fax;
                        dppartner_kontakti.txtGSM.Text = (b as PartnerKontakt).GSM;
                        dppartner_kontakti.txtNapomena.Text = (b as PartnerKontakt).Napomena;
                        dppartner_kontakti.txtTelefon.Text = (b as PartnerKontakt).Telefon;
                        dppartner_kontakti.txtAdresa.Text = (b as PartnerKontakt).Adresa;
                        dppartner_kontakti.chkOsnovni.IsChecked = (b as PartnerKontakt).Osnovni;
                        // A null KontaktZaIzvjestaje shows as unchecked: null gives false, and
                        // true gives true.
                        dppartner_kontakti.chKontaktZaIzvjestaje.IsChecked = (b as PartnerKontakt).KontaktZaIzvjestaje != null ? (b as PartnerKontakt).KontaktZaIzvjestaje.Value : false;
                        // Location, function and place are each written as SelectedItem and Text
                        // only when present. A missing one leaves its combo as it was.
                        if ((b as PartnerKontakt).PartnerLokacija != null)
                        {
                            dppartner_kontakti.txtPartnerLokacija.SelectedItem = (b as PartnerKontakt).PartnerLokacija;
                            dppartner_kontakti.txtPartnerLokacija.Text = (b as PartnerKontakt).PartnerLokacija.Naziv;
                        }
                        if ((b as PartnerKontakt).Funkcija != null)
                        {
                            dppartner_kontakti.txtFunkcija.SelectedItem = (b as PartnerKontakt).Funkcija;
                            dppartner_kontakti.txtFunkcija.Text = (b as PartnerKontakt).Funkcija.Naziv;
                        }
                        if ((b as PartnerKontakt).Mjesto != null)
                        {
                            dppartner_kontakti.txtMjesto.SelectedItem = (b as PartnerKontakt).Mjesto;
                            dppartner_kontakti.txtMjesto.Text = (b as PartnerKontakt).Mjesto.Naziv;
                        }
                        // In this case the partner name comes only from the filter row. Without
                        // one, txtPartner is not written at all.
                        if (_filterRow != null) dppartner_kontakti.txtPartner.Text = (_filterRow as Partner).Naziv;
                        break;

                    case EvvarenMaticni.PartnerRacuni:
                        var dcrac = obrada as DPPartnerRacuni;
                        dcrac.txtNaziv.Text = (b as PartnerRacun).Naziv;
                        dcrac.txtOsnovni.IsChecked = (b as PartnerRacun).Osnovni;
                        dcrac.txtAktivan.IsChecked = (b as PartnerRacun).Aktivan;
                        // With a filter row, the partner box gets the filter partner's name.
                        // Otherwise the record's own Partner, if any, is selected in the combo.
                        if (_filterRow != null) dcrac.txtPartner.Text = (_filterRow as Partner).Naziv;
                        else if ((b as PartnerRacun).Partner != null) dcrac.txtPartner.SelectedItem = (b as PartnerRacun).Partner;
                        // The bank is written only when the account has one. Both SelectedItem and
                        // Text are set so the combo shows the bank's name.
                        if ((b as PartnerRacun).Banka != null)
                        {
                            dcrac.txtBanka.SelectedItem = (b as PartnerRacun).Banka;
                            dcrac.txtBanka.Text = (b as PartnerRacun).Banka.Naziv;
                        }
                        dcrac.txtIBAN.Text = (b as PartnerRacun).IBAN;
                        // This runs after the IBAN, so with a filter row the filter partner's name
                        // is the text left in txtPartner.
                        if (_filterRow != null) dcrac.txtPartner.Text = (_filterRow as Partner).Naziv;
                        break;

                    case EvvarenMaticni.PoslovniSubbjektRacuni:
                        var dcposracun = obrada as DPPoslovniSubRacun;
                        dcposracun.txtNaziv.Text = (b as PoslovniSubjektRacun).Naziv;
                        dcposracun.txtOsnovni.IsChecked = (b as PoslovniSubjektRacun).Osnovni;
                        dcposracun.txtAktivan.IsChecked = (b as PoslovniSubjektRacun).Aktivan;
                        // As with partner accounts, the bank is written only when present, and
                        // IBAN is always written.
                        if ((b as PoslovniSubjektRacun).Banka != null)
                        {
                            dcposracun.txtBanka.SelectedItem = (b as PoslovniSubjektRacun).Banka;
                            dcposracun.txtBanka.Text = (b as PoslovniSubjektRacun).Banka.Naziv;
                        }
                        dcposracun.txtIBAN.Text = (b as PoslovniSubjektRacun).IBAN;
                        break;

                    case EvvarenMaticni.OrganizacijskeJedinice:
                        var dporj = obrada as DPOrganizacijskeJedinice;
                        dporj.txtSifra.Text = (b as OrganizacijskaJedinica).Sifra;
                        dporj.txtNaziv.Text = (b as OrganizacijskaJedinica).Naziv;
                        // The place is selected only when the unit has one. Adresa and the Osnovna
                        // flag are written regardless.
                        if ((b as OrganizacijskaJedinica).Mjesto != null)
                        {
                            dporj.txtMjesto.SelectedItem = (b as OrganizacijskaJedinica).Mjesto;
                            dporj.txtMjesto.Text = (b as OrganizacijskaJedinica).Mjesto.Naziv;
                        }
                        dporj.txtAdresa.Text = (b as OrganizacijskaJedinica).Adresa;
                        dporj.txtOsnovno.IsChecked = (b as OrganizacijskaJedinica).Osnovna;

                        break;

                    case EvvarenMaticni.Valute:
                        var dpvalute = obrada as DPValute;
                        dpvalute.txtNaziv.Text = (b as Valuta).Naziv;
                        dpvalute.txtOznaka.Text = (b as Valuta).Oznaka;
                        dpvalute.txtSifraValute.Text = (b as Valuta).ZakonskaSifraValute;
                        // ValutaKnjizenja goes into a check box, and ZakonskaSifraValute is shown
                        // in txtSifraValute.
                        dpvalute.chkValutaKnjizenja.IsChecked = (b as Valuta).ValutaKnjizenja;
                        break;

                    case EvvarenMaticni.ValuteApoeni:
                        var dpvalutaapoeni = obrada as DPValutaApoeni;
                        // The currency is written only when present. Apoen is not a string and is
                        // shown through ToString.
                        if ((b as ValutaApoen).Valuta != null)
                        {
                            dpvalutaapoeni.txtValuta.SelectedItem = (b as ValutaApoen).Valuta;
                            dpvalutaapoeni.txtValuta.Text = (b as ValutaApoen).Valuta.Naziv;
                        }
                        dpvalutaapoeni.txtApoen.Text = (b as ValutaApoen).Apoen.ToString();
                        dpvalutaapoeni.chkAktivan.IsChecked = (b as ValutaApoen).Aktivan;
                        break;

                    case EvvarenMaticni.Djelatnici:
                        var dpdj = obrada as DPDjelatnik;
                        // A null org-unit id leaves this combo's selection unchanged, unlike the
                        // place of residence below, which is cleared with SelectedIndex -1.
                        if ((b as Djelatnik).OrganizacijskaJedinica_Id != null)
                        {
                            dpdj.txtOrganizacijskaJedinica.SelectedValue = (b as Djelatnik).OrganizacijskaJedinica_Id.Value;
                        }
                        // b is already non-null here, so this block always runs. Extra employee
                        // data is looked up by the employee's Id. When no info row exists, IBAN,
                        // title and workplace keep their previous values.
                        if (b != null)
                        {
                            var djelatnikinfo = DataServiceMaticni.DSDjelatnikInfo.GetDjelatnikInfoByDjelatnikId((b as Djelatnik).Id);
                            if (djelatnikinfo != null)
                            {
                                dpdj.txtIban.Text = djelatnikinfo.Iban;
                                dpdj.txtZvanje.Text = djelatnikinfo.Zvanje;
                                dpdj.txtIban.Text = djelatnikinfo.Iban;
                                // A null workplace id clears the workplace combo.
                                if (djelatnikinfo.RadnoMjesto_Id != null)
                                    dpdj.txtRadnoMjesto.SelectedValue = djelatnikinfo.RadnoMjesto_Id.Value;
                                else dpdj.txtRadnoMjesto.SelectedItem = null;
                            }
                        }
                        dpdj.txtIme.Text = (b as Djelatnik).Ime;
                        dpdj.txtPrezime.Text = (b as Djelatnik).Prezime;

                        // Djelatnik.Id is a string. It is the key for the info lookup above and is
                        // also what txtOib displays.
                        dpdj.txtOib.Text = (b as Djelatnik).Id;
                        // A null AktivanDjelatnik counts as active: null gives checked, and false
                        // gives unchecked.
                        dpdj.txtAktivan.IsChecked = (b as Djelatnik).AktivanDjelatnik != null ? (b as Djelatnik).AktivanDjelatnik.Value : true;
                        if ((b as Djelatnik).MjestoTroska_Id != null)
                            dpdj.txtMjestoTroska.SelectedValue = (b as Djelatnik).MjestoTroska_Id.Value;
                        dpdj.txtAdresa.Text = (b as Djelatnik).Adresa;
                        dpdj.txtKucniBroj.Text = (b as Djelatnik).KucniBroj;
                        // A null place of residence sets SelectedIndex to -1, which clears the
                        // combo's selection.
                        if ((b as Djelatnik).Mjesto_Id != null)
                            dpdj.txtMjestoPrebivalista.SelectedValue = (b as Djelatnik).Mjesto_Id.Value;
                        else dpdj.txtMjestoPrebivalista.SelectedIndex = -1;
                        dpdj.txtSifraMjestaRada.Text = (b as Djelatnik).SifraOpcineGradaRadnogMjesta;
                        dpdj.txtSifraPrebivalista.Text = (b as Djelatnik).SifraOpcineGradaPrebivalista;
                        // An exception while setting the collector flag is caught, so the active
                        // flag below is still written.
                        try
                        {
                            dpdj.txtInkasator.IsChecked = (b as Djelatnik).Inkasator;
                        }
                        catch (Exception ec)
                        {
                        }
                        try
                        {
                            dpdj.txtAktivan.IsChecked = (b as Djelatnik).AktivanDjelatnik != null ? (b as Djelatnik).AktivanDjelatnik.Value : true;
                        }
                        catch (Exception ec)
                        {
                        }

                        break;
                }
            }
            else
            {
                // No record was given. TextBoxEnabling(false) is called before either path below.
                TextBoxEnabling(false);
                // leaveCurr false resets the boxes. Otherwise the method calls itself with
                // GetSelectedItem(): a selected record fills the panel through the switch. A null
                // selection re-enters this branch with leaveCurr at its default false, so it
                // resets and stops after one level, calling TextBoxEnabling(false) twice.
                if (!leaveCurr)
                    ResetTextBoxes();
                else
                    PopuniPodatkeUTXT(GetSelectedItem());
            }
        }

        #endregion
    }
    #endregion
    #endregion
}
