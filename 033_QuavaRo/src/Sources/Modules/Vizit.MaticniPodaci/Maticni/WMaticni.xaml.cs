/*
 * Saves the record open in a master-data screen in two phases that share state through fields.
 * First, btnSpremi_Click uses _mat to pick the record kind, casts the panel in obrada to that
 * kind's panel type, validates it, and builds a new entity in _selected. Second, a data context
 * either adds that entity (Add) or copies its fields onto the stored row matching the grid
 * selection (Edit). It then clears the Osnovno/Osnovni flag on other rows with direct SQL, saves,
 * writes a log line and runs follow-up work per kind. Any validation failure returns early and
 * leaves _dbActions unchanged, so the user can correct the input and save again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using HelpManager;
using DataPartneriMain = DataEvvarenMain;
using DataServiceMaticniPodaci = DataServiceMaticni.DSPartner;
using static HelpManager.HelpEnums;
using static HelpManager.HelpLogData;

using Evvaren.Validations;
using Evvaren.Views.MaticniPodaci.DataPanels;

using NXControlLibrary.UserControls;

using DataEvvarenMain;
using DataServiceMaticni;

using QuavaRo.VizitMaticniEnums;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;
using static QuavaRo.EventLogCalls;

using VizitUserData;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl
    {
        /// <summary>
        /// Click handler for the save button. Shared fields carry state through it: _mat selects
        /// the record kind, _dbActions tells Add from Edit, obrada is the data panel being edited,
        /// and _selected and _newOrUpdatedRow hold the built entity and the row whose Id later
        /// steps need. _filterRow or FilterRow gives the parent record when the screen is opened
        /// under a parent. On success the method reloads the grid, sets _dbActions back to None,
        /// disables the text boxes and reselects and refocuses; on failure it shows a message and
        /// leaves the form as it was.
        /// </summary>
        private void btnSpremi_Click(object sender, RoutedEventArgs e)
        {
            // None means the form is not in Add or Edit mode, so there is nothing to save. This
            // return comes before the try block, so the finally block that refocuses the main data
            // text box does not run on this path.
            if (_dbActions == DatabaseActions.None)
            {
                return;
            }

            _ = mainDataGridControl.CustDataGrid.SelectedIndex;

            // Everything below is inside one try. An exception anywhere becomes a message box
            // through the outer catch; examples are a failed unboxing of a combo value, a null
            // panel cast or a failing SaveChanges. The finally block refocuses the main data text
            // box on every path that got this far, including the early returns from validation and
            // from the Edit lookups.
            try
            {
                #region Validacije
                // First phase: each case casts obrada to the panel type for the kind in _mat,
                // validates, and builds a new entity from the panel controls into _selected. The
                // new object is built even in Edit mode, where it only carries values; the second
                // phase copies them onto the row loaded from the database. Each case ends by
                // pointing _newOrUpdatedRow at the new object. In Edit mode the second phase
                // replaces that with the grid item, whose Id the SQL steps read.
                switch (_mat)
                {
                    // Banks: validation gets the text of every field plus the place combo itself,
                    // so it can look at the selection as well as the typed text.
                    case EvvarenMaticni.Banke:
                        {
                            // obrada must hold the panel type that matches _mat. With 'as', a
                            // mismatched panel gives null, and the first member access throws a
                            // NullReferenceException, which the outer catch reports.
                            DPBanke dpBanke = obrada as DPBanke;

                            // A false result returns without changing _dbActions. The panel stays
                            // in Add or Edit mode with the user's input in place, so the user can
                            // correct it and press save again.
                            if (!MaticniPodaciValidation.BankeAddValidation(dpBanke.txtNaziv.Text, dpBanke.txtOIB.Text, dpBanke.txtNazivMjesta.Text, dpBanke.txtVodeciBroj.Text, dpBanke.txtAdresa.Text, dpBanke.txtSWIFT.Text, dpBanke.txtNazivMjesta, false))
                            {
                                return;
                            }

                            _selected = new Banka();

                            (_selected as Banka).Naziv = dpBanke.txtNaziv.Text;
                            (_selected as Banka).OIB = dpBanke.txtOIB.Text;
                            (_selected as Banka).VodeciBroj = dpBanke.txtVodeciBroj.Text;
                            (_selected as Banka).SWIFT = dpBanke.txtSWIFT.Text;

                            // Mjesto_Id is set only when the place combo's selected item really is
                            // a Mjesto. Typed text that matches no item leaves Mjesto_Id unset on
                            // the new object, and in Edit mode that unset value is what gets
                            // copied to the stored row.
                            if (dpBanke.txtNazivMjesta.SelectedItem is Mjesto)
                            {
                                (_selected as Banka).Mjesto_Id = (dpBanke.txtNazivMjesta.SelectedItem as Mjesto).Id;
                            }

                            (_selected as Banka).Adresa = dpBanke.txtAdresa.Text;
                            (_selected as Banka).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Tax places: the office and place are chosen in combos whose SelectedValue
                    // holds the id directly, not an entity object.
                    case EvvarenMaticni.PoreznaMjesta:
                        {
                            DPPoreznoMjesto dpPoreznoMjesto = obrada as DPPoreznoMjesto;
                            // These two nullable ids exist only for the validator. They stay null
                            // when a combo has no selection, so the validator can tell a missing
                            // choice from a chosen one. Example: no office picked gives
                            // poreznaIspostavaId = null, while a picked office with value 4 gives
                            // 4.
                            int? poreznaIspostavaId = null;

                            if (dpPoreznoMjesto.txtPoreznaIspostava.SelectedItem != null)
                            {
                                // (int) here is an unboxing cast, so SelectedValue must be a boxed
                                // int exactly. A boxed short or long throws InvalidCastException,
                                // which the outer catch reports. The (short) cast on the place
                                // combo below has the same rule with short.
                                poreznaIspostavaId = (int)dpPoreznoMjesto.txtPoreznaIspostava.SelectedValue;
                            }

                            short? mjestoId = null;

                            if (dpPoreznoMjesto.txtMjesto.SelectedItem != null)
                            {
                                mjestoId = (short)dpPoreznoMjesto.txtMjesto.SelectedValue;
                            }

                            if (!MaticniPodaciValidation.PoreznaMjestaAddValidation(dpPoreznoMjesto.txtNaziv.Text, poreznaIspostavaId, dpPoreznoMjesto.txtSifra.Text, mjestoId))
                            {
                                return;
                            }

                            // The office and place ids are written into the new object from the
                            // same combos the validator looked at. Napomena and Adresa are copied
                            // as typed, with no validation step.
                            _selected = new PoreznoMjesto();
                            (_selected as PoreznoMjesto).Naziv = dpPoreznoMjesto.txtNaziv.Text;
                            (_selected as PoreznoMjesto).Sifra = dpPoreznoMjesto.txtSifra.Text;
                            (_selected as PoreznoMjesto).Napomena = dpPoreznoMjesto.txtNapomena.Text;
                            (_selected as PoreznoMjesto).Adresa = dpPoreznoMjesto.txtAdresa.Text;
                            (_selected as PoreznoMjesto).PoreznaIspostava_Id = (int)dpPoreznoMjesto.txtPoreznaIspostava.SelectedValue;
                            (_selected as PoreznoMjesto).Mjesto_Id = (short?)(short)dpPoreznoMjesto.txtMjesto.SelectedValue;
                            (_selected as PoreznoMjesto).Aktivan = true;

                            if (dpPoreznoMjesto.txtPoreznaIspostava.SelectedItem != null)
                            {
                                (_selected as PoreznoMjesto).PoreznaIspostava_Id = (int)dpPoreznoMjesto.txtPoreznaIspostava.SelectedValue;
                            }

                            if (dpPoreznoMjesto.txtMjesto.SelectedItem != null)
                            {
                                (_selected as PoreznoMjesto).Mjesto_Id = (short?)(short)dpPoreznoMjesto.txtMjesto.SelectedValue;
                            }

                            // The object now holds both foreign keys. The Edit copy step writes
                            // both Mjesto_Id and PoreznaIspostava_Id back to the stored row.
                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Tax offices: only the name goes through validation. The note is copied as
                    // typed.
                    case EvvarenMaticni.PorezneIspostave:
                        {
                            DPPoreznaIspostava dpPoreznoIspostava = obrada as DPPoreznaIspostava;

                            if (!MaticniPodaciValidation.PorezneIspostaveAddValidation(dpPoreznoIspostava.txtNaziv.Text))
                            {
                                return;
                            }

                            _selected = new PoreznaIspostava();
                            (_selected as PoreznaIspostava).Naziv = dpPoreznoIspostava.txtNaziv.Text;
                            (_selected as PoreznaIspostava).Napomena = dpPoreznoIspostava.txtNapomena.Text;
                            (_selected as PoreznaIspostava).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Tax rates: the rate belongs to the tax category the screen is filtered by,
                    // so this case reads FilterRow as well as the panel.
                    case EvvarenMaticni.PorezneStope:
                        {
                            DPPorezneStope dpPorezneStope = obrada as DPPorezneStope;

                            // The validator gets the name and both dates as nullable values. The
                            // start date is then read with .Value, which throws
                            // InvalidOperationException if no date is picked, and the validator
                            // sees that date before this read. The end date stays optional.
                            if (!MaticniPodaciValidation.PoreznaStopaAddValidation(dpPorezneStope.txtNaziv.Text, dpPorezneStope.txtDatumStart.SelectedDate, dpPorezneStope.txtDatumKraj.SelectedDate))
                            {
                                return;
                            }

                            // KategorijaPorezaId comes from FilterRow, not from the panel.
                            // FilterRow must therefore hold a KategorijaPoreza; otherwise the 'as'
                            // gives null, .Id throws, and the outer catch reports it. The Edit
                            // copy step does not copy this id, so an edited rate stays under its
                            // category.
                            _selected = new PoreznaStopa();
                            (_selected as PoreznaStopa).Naziv = dpPorezneStope.txtNaziv.Text;
                            (_selected as PoreznaStopa).KategorijaPorezaId = (FilterRow as KategorijaPoreza).Id;
                            (_selected as PoreznaStopa).Iznos = dpPorezneStope.txtIznos.ValueAsDcm;
                            (_selected as PoreznaStopa).DatumStart = dpPorezneStope.txtDatumStart.SelectedDate.Value;

                            // An empty end-date picker leaves DatumKraj untouched on the new
                            // object. A picked date is copied over with .Value.
                            if (dpPorezneStope.txtDatumKraj.SelectedDate.HasValue)
                            {
                                (_selected as PoreznaStopa).DatumKraj = dpPorezneStope.txtDatumKraj.SelectedDate.Value;
                            }

                            (_selected as PoreznaStopa).Aktivan = true;

                            // Unlike the place links elsewhere, both VAT position ids are set
                            // explicitly to null when nothing is selected. The Edit copy step
                            // writes both back, so clearing a combo removes the stored link rather
                            // than keeping the old one. (int) unboxing requires a boxed int
                            // SelectedValue.
                            if (dpPorezneStope.txtPozicijaPDVUlazni.SelectedItem != null)
                            {
                                (_selected as PoreznaStopa).PozicijaPDVId_Ulazni = (int)dpPorezneStope.txtPozicijaPDVUlazni.SelectedValue;
                            }
                            else
                            {
                                (_selected as PoreznaStopa).PozicijaPDVId_Ulazni = null;
                            }

                            if (dpPorezneStope.txtPozicijaPDVIzlazni.SelectedItem != null)
                            {
                                (_selected as PoreznaStopa).PozicijaPDVId_Izlazni = (int)dpPorezneStope.txtPozicijaPDVIzlazni.SelectedValue;
                            }
                            else
                            {
                                (_selected as PoreznaStopa).PozicijaPDVId_Izlazni = null;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Business subjects: validation checks the name, the OIB, and the place and
                    // account-type combos by their displayed text.
                    case EvvarenMaticni.PoslovniSubjekti:
                        {
                            DPPoslovniSubjekti dpPoslovniSubjekti = obrada as DPPoslovniSubjekti;

                            if (!MaticniPodaciValidation.PoslSubjektAddValidation(dpPoslovniSubjekti.txtNaziv.Text, dpPoslovniSubjekti.txtOIB.Text, dpPoslovniSubjekti.txtMjesto.Text, dpPoslovniSubjekti.txtVrstaRacuna.Text))
                            {
                                return;
                            }

                            // Every text field is copied as typed into a new PoslovniSubjekt. Web
                            // is taken from chkWeb.Text. Aktivan is set true, but the Edit copy
                            // step does not copy Aktivan, so an edit leaves the stored flag
                            // unchanged.
                            _selected = new DataEvvarenMain.PoslovniSubjekt();
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Naziv = dpPoslovniSubjekti.txtNaziv.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).OIB = dpPoslovniSubjekti.txtOIB.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).NKD = dpPoslovniSubjekti.txtNKD.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Telefon = dpPoslovniSubjekti.txtTelefon.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).VrstaRacuna = dpPoslovniSubjekti.txtVrstaRacuna.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).KontaktOsoba = dpPoslovniSubjekti.txtKontaktOsoba.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).DjelatnostOznaka = dpPoslovniSubjekti.txtDjelatnostOznaka.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).DjelatnostNaziv = dpPoslovniSubjekti.txtDjelatnostNaziv.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Adresa = dpPoslovniSubjekti.txtAdresa.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Web = dpPoslovniSubjekti.chkWeb.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).GSM = dpPoslovniSubjekti.txtGSM.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Email = dpPoslovniSubjekti.txtEmail.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Fax = dpPoslovniSubjekti.txtFax.Text;
                            (_selected as DataEvvarenMain.PoslovniSubjekt).Aktivan = true;

                            // The place link comes from the selected item, not from the text the
                            // validator checked. With no selected Mjesto, Mjesto_Id stays unset.
                            if (dpPoslovniSubjekti.txtMjesto.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.PoslovniSubjekt).Mjesto_Id = (dpPoslovniSubjekti.txtMjesto.SelectedItem as Mjesto).Id;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Countries: validation checks the name, the code and the dialling-code text
                    // before anything is converted.
                    case EvvarenMaticni.Drzave:
                        {
                            DPDrzave dpDrzave = obrada as DPDrzave;

                            if (!MaticniPodaciValidation.DrzaveAddValidation(dpDrzave.txtNaziv.Text, dpDrzave.txtKod.Text, dpDrzave.txtPozivniBroj.Text))
                            {
                                return;
                            }

                            _selected = new DataEvvarenMain.Drzava();
                            (_selected as DataEvvarenMain.Drzava).Naziv = dpDrzave.txtNaziv.Text;
                            (_selected as DataEvvarenMain.Drzava).Kod = dpDrzave.txtKod.Text;

                            // PozivniBroj is converted only when the box has text; an empty box
                            // leaves it unset. Convert.ToInt16 turns "385" into 385. Letters throw
                            // FormatException, and values above 32767 throw OverflowException.
                            // Either exception goes to the outer catch's message box, and nothing
                            // is saved.
                            if (dpDrzave.txtPozivniBroj.Text.Length > 0)
                            {
                                (_selected as DataEvvarenMain.Drzava).PozivniBroj = Convert.ToInt16(dpDrzave.txtPozivniBroj.Text);
                            }

                            (_selected as DataEvvarenMain.Drzava).EU = dpDrzave.chkEu.IsChecked.Value;
                            (_selected as DataEvvarenMain.Drzava).OSTALO = dpDrzave.chkOstalo.IsChecked.Value;
                            (_selected as DataEvvarenMain.Drzava).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Employees: validation gets the OIB, the first and last name, the
                    // organisational-unit combo itself and the IBAN text.
                    case EvvarenMaticni.Djelatnici:
                        {
                            DPDjelatnik dpDjelatnik = obrada as DPDjelatnik;

                            if (!MaticniPodaciValidation.DjelatnikAddValidation(dpDjelatnik.txtOib.Text, dpDjelatnik.txtIme.Text, dpDjelatnik.txtPrezime.Text, dpDjelatnik.txtOrganizacijskaJedinica, dpDjelatnik.txtIban.Text))
                            {
                                return;
                            }

                            // Id is filled from the OIB box, so an employee's key is the typed OIB
                            // string, not a generated number. DjelatnikInfo rows link to the
                            // employee through DjelatnikId, which holds that same string. The log
                            // line later appends this Id without ToString.
                            _selected = new DataEvvarenMain.Djelatnik();
                            (_selected as DataEvvarenMain.Djelatnik).Ime = dpDjelatnik.txtIme.Text;
                            (_selected as DataEvvarenMain.Djelatnik).Prezime = dpDjelatnik.txtPrezime.Text;
                            (_selected as DataEvvarenMain.Djelatnik).Id = dpDjelatnik.txtOib.Text;
                            (_selected as DataEvvarenMain.Djelatnik).AktivanDjelatnik = (dpDjelatnik.txtAktivan.IsChecked.HasValue) ? dpDjelatnik.txtAktivan.IsChecked.Value : true;

                            // (short) is an unboxing cast, so the organisational-unit combo's
                            // SelectedValue must be a boxed short. The cost-centre combo below
                            // uses the same cast and then widens the result to short?.
                            if (dpDjelatnik.txtOrganizacijskaJedinica.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.Djelatnik).OrganizacijskaJedinica_Id = (short)dpDjelatnik.txtOrganizacijskaJedinica.SelectedValue;
                            }

                            if (dpDjelatnik.txtMjestoTroska.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.Djelatnik).MjestoTroska_Id = (short?)(short)dpDjelatnik.txtMjestoTroska.SelectedValue;
                            }

                            (_selected as DataEvvarenMain.Djelatnik).SifraOpcineGradaPrebivalista = dpDjelatnik.txtSifraPrebivalista.Text;
                            (_selected as DataEvvarenMain.Djelatnik).SifraOpcineGradaRadnogMjesta = dpDjelatnik.txtSifraMjestaRada.Text;
                            (_selected as DataEvvarenMain.Djelatnik).Adresa = dpDjelatnik.txtAdresa.Text;
                            (_selected as DataEvvarenMain.Djelatnik).KucniBroj = dpDjelatnik.txtKucniBroj.Text;

                            // Convert.ToInt32 accepts any boxed numeric type, so this combo's
                            // SelectedValue may be a short, an int or another number. The unboxing
                            // casts above would throw on any type but their own.
                            if (dpDjelatnik.txtMjestoPrebivalista.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.Djelatnik).Mjesto_Id = (Convert.ToInt32(dpDjelatnik.txtMjestoPrebivalista.SelectedValue));
                            }

                            // In Edit mode the extra employee details (title, workplace, IBAN) are
                            // written right away through DSDjelatnikInfo, before the main row is
                            // saved. An existing DjelatnikInfo for this Id is updated; if none
                            // exists, a new active one is added. _selected was assigned just
                            // above, so only the action check decides. The post-save Djelatnici
                            // step writes the same three values again through the context.
                            if (_selected != null && _dbActions == HelpEnums.DatabaseActions.Edit)
                            {
                                // The lookup uses the Id just taken from the OIB box. If the OIB
                                // was changed during this edit, the details are searched under the
                                // new value, and a new details row is added if none exists under
                                // it.
                                DjelatnikInfo djelInfo = DSDjelatnikInfo.GetDjelatnikInfoByDjelatnikId((_selected as DataEvvarenMain.Djelatnik).Id);

                                if (djelInfo != null)
                                {
                                    djelInfo.Zvanje = dpDjelatnik.txtZvanje.Text;

                                    // No selected workplace writes null, so clearing the workplace
                                    // combo removes the stored link. (int) unboxing requires the
                                    // combo's SelectedValue to be a boxed int.
                                    if (dpDjelatnik.txtRadnoMjesto.SelectedItem != null)
                                    {
                                        djelInfo.RadnoMjesto_Id = (int)dpDjelatnik.txtRadnoMjesto.SelectedValue;
                                    }
                                    else
                                    {
                                        djelInfo.RadnoMjesto_Id = null;
                                    }

                                    // The IBAN is copied as typed. The validator already received
                                    // this text.
                                    djelInfo.Iban = dpDjelatnik.txtIban.Text;

                                    DSDjelatnikInfo.UpdateDjelatnikInfo(djelInfo);
                                }
                                else
                                {
                                    // No details row exists for this employee yet. A new active
                                    // one is created, linked by DjelatnikId to the OIB-based Id
                                    // and filled from the same panel fields.
                                    DataEvvarenMain.DjelatnikInfo newdjelInfo = new DataEvvarenMain.DjelatnikInfo();
                                    newdjelInfo.Aktivan = true;
                                    newdjelInfo.DjelatnikId = (_selected as DataEvvarenMain.Djelatnik).Id;
                                    newdjelInfo.Zvanje = dpDjelatnik.txtZvanje.Text;

                                    // The same rule as the update branch applies: the workplace id
                                    // comes from a boxed int SelectedValue, or is null when
                                    // nothing is selected.
                                    if (dpDjelatnik.txtRadnoMjesto.SelectedItem != null)
                                    {
                                        newdjelInfo.RadnoMjesto_Id = (int)dpDjelatnik.txtRadnoMjesto.SelectedValue;
                                    }
                                    else
                                    {
                                        newdjelInfo.RadnoMjesto_Id = null;
                                    }

                                    newdjelInfo.Iban = dpDjelatnik.txtIban.Text;

                                    DSDjelatnikInfo.AddDjelatnikInfo(newdjelInfo);
                                }
                            }

                            (_selected as DataEvvarenMain.Djelatnik).Aktivan = true;
                            (_selected as DataEvvarenMain.Djelatnik).Inkasator = (dpDjelatnik.txtInkasator.IsChecked.HasValue) ? dpDjelatnik.txtInkasator.IsChecked.Value : false;
                            (_selected as DataEvvarenMain.Djelatnik).AktivanDjelatnik = (dpDjelatnik.txtAktivan.IsChecked.HasValue) ? dpDjelatnik.txtAktivan.IsChecked.Value : true;

                            // The object now holds the employee fields the Edit copy step reads,
                            // including Inkasator and AktivanDjelatnik after their null fallbacks.
                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Organisational units: validation gets the code, the name and the place combo
                    // itself.
                    case EvvarenMaticni.OrganizacijskeJedinice:
                        {
                            DPOrganizacijskeJedinice dpOrganizacijskaJed = obrada as DPOrganizacijskeJedinice;

                            if (!MaticniPodaciValidation.OrganizacijskeJediniceAddValidation(dpOrganizacijskaJed.txtSifra.Text, dpOrganizacijskaJed.txtNaziv.Text, dpOrganizacijskaJed.txtMjesto))
                            {
                                return;
                            }

                            // Osnovna falls back to false when the check box is indeterminate. The
                            // Edit copy step writes Osnovna, Aktivan and the other listed fields
                            // onto the stored row.
                            _selected = new OrganizacijskaJedinica();
                            (_selected as OrganizacijskaJedinica).Sifra = dpOrganizacijskaJed.txtSifra.Text;
                            (_selected as OrganizacijskaJedinica).Naziv = dpOrganizacijskaJed.txtNaziv.Text;
                            (_selected as OrganizacijskaJedinica).Adresa = dpOrganizacijskaJed.txtAdresa.Text;
                            (_selected as OrganizacijskaJedinica).Osnovna = (dpOrganizacijskaJed.txtOsnovno.IsChecked.HasValue) ? dpOrganizacijskaJed.txtOsnovno.IsChecked.Value : false;

                            // The place link is set only from a selected Mjesto. Otherwise it
                            // stays unset on the new object.
                            if (dpOrganizacijskaJed.txtMjesto.SelectedItem != null)
                            {
                                (_selected as OrganizacijskaJedinica).Mjesto_Id = (dpOrganizacijskaJed.txtMjesto.SelectedItem as Mjesto).Id;
                            }

                            (_selected as OrganizacijskaJedinica).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Cost centres: the validator checks the name, the code, and the place and
                    // unit combos by their text.
                    case EvvarenMaticni.MjestaTroska:
                        {
                            DPMjestaTroska dpMjestaTroska = obrada as DPMjestaTroska;

                            if (!MaticniPodaciValidation.MjestaTroskaAddValidation(dpMjestaTroska.txtNaziv.Text, dpMjestaTroska.txtSifra.Text, dpMjestaTroska.txtMjesto.Text, dpMjestaTroska.txtOrganizacijskaJedinica.Text))
                            {
                                return;
                            }

                            // Osnovno falls back to false for an indeterminate box. When it is
                            // true, the second phase clears Osnovno on every other active cost
                            // centre with a direct UPDATE, so at most one active cost centre is
                            // left marked.
                            _selected = new MjestoTroska();
                            (_selected as MjestoTroska).Sifra = dpMjestaTroska.txtSifra.Text;
                            (_selected as MjestoTroska).Naziv = dpMjestaTroska.txtNaziv.Text;
                            (_selected as MjestoTroska).Osnovno = (dpMjestaTroska.txtOsnovno.IsChecked.HasValue) ? dpMjestaTroska.txtOsnovno.IsChecked.Value : false;

                            if (dpMjestaTroska.txtMjesto.SelectedItem != null)
                            {
                                (_selected as MjestoTroska).Mjesto_Id = (dpMjestaTroska.txtMjesto.SelectedItem as Mjesto).Id;
                            }

                            // The unit link comes from the selected OrganizacijskaJedinica. With
                            // nothing selected, OrganizacijskaJedinica_Id stays unset.
                            if (dpMjestaTroska.txtOrganizacijskaJedinica.SelectedItem != null)
                            {
                                (_selected as MjestoTroska).OrganizacijskaJedinica_Id = (dpMjestaTroska.txtOrganizacijskaJedinica.SelectedItem as OrganizacijskaJedinica).Id;
                            }

                            (_selected as MjestoTroska).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Places: validation gets the name, the postcode, the dialling code and the
                    // Oznaka text. SifraMjesta and the country are not passed to it.
                    case EvvarenMaticni.Mjesta:
                        {
                            DPMjesta dpMjesra = obrada as DPMjesta;

                            if (!MaticniPodaciValidation.MjestaAddValidation(dpMjesra.txtNaziv.Text, dpMjesra.txtZip.Text, dpMjesra.txtPozivniBroj.Text, dpMjesra.txtOznaka.Text))
                            {
                                return;
                            }

                            // PozivniBroj is kept as text here. Countries, by contrast, convert it
                            // to Int16.
                            _selected = new Mjesto();
                            (_selected as Mjesto).Naziv = dpMjesra.txtNaziv.Text;
                            (_selected as Mjesto).Oznaka = dpMjesra.txtOznaka.Text;
                            (_selected as Mjesto).PozivniBroj = dpMjesra.txtPozivniBroj.Text;
                            (_selected as Mjesto).ZIP = dpMjesra.txtZip.Text;
                            (_selected as Mjesto).SifraMjesta = dpMjesra.txtSifraMjesta.Text;

                            // The country link comes from the selected item, cast to Drzava. With
                            // nothing selected, Drzava_Id stays unset.
                            if (dpMjesra.txtDrzava.SelectedItem != null)
                            {
                                (_selected as Mjesto).Drzava_Id = (dpMjesra.txtDrzava.SelectedItem as Drzava).Id;
                            }

                            (_selected as Mjesto).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Exchange-rate rows: the validator receives the selected list header and
                    // currency already cast to their types. Each is null when nothing is selected
                    // or the item is of another type.
                    case EvvarenMaticni.TecajneListe:
                        {
                            DPTecajnaLista tecLista = obrada as DPTecajnaLista;

                            if (!MaticniPodaciValidation.TecajneListeAddValidation(tecLista.txtTecLista.SelectedItem as TecajnaListaMaster, tecLista.txtValuta.SelectedItem as Valuta))
                            {
                                return;
                            }

                            _selected = new TecajnaLista();

                            // A rate row belongs to a list header. When the screen is filtered by
                            // a header (_filterRow), that header is used; otherwise the header
                            // chosen in the panel is used. The same filter-first rule appears for
                            // the partner links further down.
                            if (_filterRow != null)
                            {
                                (_selected as TecajnaLista).TecajnaListaMaster_ID = (_filterRow as TecajnaListaMaster).Id;
                            }
                            else
                            {
                                (_selected as TecajnaLista).TecajnaListaMaster_ID = (tecLista.txtTecLista.SelectedItem as TecajnaListaMaster).Id;
                            }

                            (_selected as TecajnaLista).Valuta_Id = (tecLista.txtValuta.SelectedItem as Valuta).Id;
                            (_selected as TecajnaLista).Faktor = tecLista.txtJedinica.ValueAsDcm;
                            (_selected as TecajnaLista).IznosObracun = tecLista.txtTecajObracuna.ValueAsDcm;
                            (_selected as TecajnaLista).ProdajniTecaj = tecLista.txtProdajniTecaj.ValueAsDcm;
                            (_selected as TecajnaLista).SrednjiTecaj = tecLista.txtSrednjiTecaj.ValueAsDcm;
                            (_selected as TecajnaLista).KupovniTecaj = tecLista.txtKupovniTecaj.ValueAsDcm;
                            (_selected as TecajnaLista).KupovniTecaj = tecLista.txtKupovniTecaj.ValueAsDcm;
                            (_selected as TecajnaLista).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Exchange-rate list headers: the validator receives the nullable date, and
                    // Datum is then read with .Value. DatumUtvrde stays nullable, and
                    // BrojTecajneListe is copied as text.
                    case EvvarenMaticni.TecajneListeMaster:
                        {
                            DPTecajnaListaMaster tecLista = obrada as DPTecajnaListaMaster;

                            if (!MaticniPodaciValidation.TecajneListeMasterAddValidation(tecLista.txtDatum.SelectedDate))
                            {
                                return;
                            }

                            _selected = new TecajnaListaMaster();
                            (_selected as TecajnaListaMaster).Datum = tecLista.txtDatum.SelectedDate.Value;
                            (_selected as TecajnaListaMaster).DatumUtvrde = tecLista.txtDatumUtvrde.SelectedDate;
                            (_selected as TecajnaListaMaster).Napomena = tecLista.txtNapomena.Text;
                            (_selected as TecajnaListaMaster).BrojTecajneListe = tecLista.txtBrojListe.Text;
                            (_selected as TecajnaListaMaster).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Bank rate-list headers: the validator receives the bank combo and the three
                    // check boxes themselves, not their values.
                    case EvvarenMaticni.TecajneListeZagBanke:
                        {
                            DPTecZagBanke tecZaglavljeBanka = obrada as DPTecZagBanke;

                            // These controls go to the validator itself, so the rules about which
                            // default rate may be ticked live there, not in this handler.
                            if (!MaticniPodaciValidation.TecListeZagBankeValidation(tecZaglavljeBanka.txtBanke, tecZaglavljeBanka.txtKupovni, tecZaglavljeBanka.txtSrednji, tecZaglavljeBanka.txtProdajni))
                            {
                                return;
                            }

                            // The bank id is unboxed as short and then widened to short?. The
                            // three default flags use IsChecked.Value and throw on an
                            // indeterminate box. Naziv stores the bank combo's displayed text, a
                            // copy of the name taken at save time.
                            _selected = new TecajnaListaZaglavljeBanka();
                            (_selected as TecajnaListaZaglavljeBanka).Banka_Id = (short?)(short)tecZaglavljeBanka.txtBanke.SelectedValue;
                            (_selected as TecajnaListaZaglavljeBanka).ProdajniTecajDefault = tecZaglavljeBanka.txtProdajni.IsChecked.Value;
                            (_selected as TecajnaListaZaglavljeBanka).SrednjiTecajDefault = tecZaglavljeBanka.txtSrednji.IsChecked.Value;
                            (_selected as TecajnaListaZaglavljeBanka).KupovniTecajDefault = tecZaglavljeBanka.txtKupovni.IsChecked.Value;
                            (_selected as TecajnaListaZaglavljeBanka).Aktivan = true;
                            (_selected as TecajnaListaZaglavljeBanka).Naziv = tecZaglavljeBanka.txtBanke.Text.ToString();

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partners run extra checks in a fixed order. A place must be selected; the
                    // OIB must not duplicate another active partner unless the settings allow it;
                    // on Add the code (Sifra) must be unused; only then does the general validator
                    // run. Each failure shows a message and returns with the form still editable.
                    case EvvarenMaticni.Partneri:
                        {
                            DPPartneri dpPartneri = obrada as DPPartneri;

                            // The place check reads SelectedItem. Typed text with no picked place
                            // is rejected here, before any database access.
                            if (dpPartneri.txtNazivMjesta.SelectedItem == null)
                            {
                                NXMsgBox.ShowError("Potrebno je odabrati mjesto!", "Mjesto.", MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            // A short-lived context is opened only for the duplicate-OIB query. It
                            // is disposed before the partner entity is built and before the second
                            // phase opens its own context.
                            using (EvvarenDataContext context = new EvvarenDataContext(true))
                            {
                                if (_dbActions == HelpEnums.DatabaseActions.Add)
                                {
                                    // On Add, any active partner whose trimmed OIB equals the
                                    // trimmed input counts as a duplicate. Example: a stored "
                                    // 123" and a typed "123 " match after trimming. Count() > 0
                                    // means at least one such partner exists.
                                    if (context.Partner.Where(x => x.Aktivan && x.OIB.Trim() == dpPartneri.txtOIB.Text.Trim()).Count() > 0)
                                    {
                                        // What happens on a duplicate depends on the running
                                        // application. In VizitRobnoPoslovanje the app-wide
                                        // UnosDuplogOiba flag decides: true asks the user and
                                        // continues only on Yes, while false or null shows an
                                        // error and stops the save.
                                        if (ZalnotecApp == VizitApplications.VizitRobnoPoslovanje)
                                        {
                                            if(EvvarenStatic.evvarenPostavke.PostavkeAplikacije.UnosDuplogOiba != null)
                                            {
                                                if(EvvarenStatic.evvarenPostavke.PostavkeAplikacije.UnosDuplogOiba == true)
                                                {
                                                    if (NXMsgBox.Show("Upisani OIB već postoji u sustavu!\nŽelite li ipak spremiti partnera sa upisanim OIB-om?", "Upozorenje", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                return;
                                            }
                                        }
                                        else if (ZalnotecApp == VizitApplications.VizitFinancijsko)
                                        {
                                            // In VizitFinancijsko the flag comes from the first
                                            // PostavkeFinancijsko row, read through its own
                                            // short-lived context. A missing row, a null flag or
                                            // false all stop the save with an error. Only true
                                            // offers the Yes/No choice.
                                            PostavkeFinancijsko postavkeFin = null;

                                            using (EvvarenDataContext db = new EvvarenDataContext(true))
                                            {
                                                postavkeFin = db.PostavkeFinancijsko.FirstOrDefault();
                                            }

                                            if (postavkeFin != null)
                                            {
                                                if (postavkeFin.UnosDuplogOiba != null)
                                                {
                                                    if (postavkeFin.UnosDuplogOiba == true)
                                                    {
                                                        if (NXMsgBox.Show("Upisani OIB već postoji u sustavu!\nŽelite li ipak spremiti partnera sa upisanim OIB-om?", "Upozorenje", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                                                        {
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Every application other than the two above treats a
                                            // duplicate OIB as an error, with no way to override
                                            // it.
                                            NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                            return;
                                        }
                                    }
                                }
                                else if (_dbActions == HelpEnums.DatabaseActions.Edit)
                                {
                                    // Edit reads the Id from _selected before the new Partner is
                                    // created further down, so it is whatever partner _selected
                                    // held before this click. That Id is left out of the search,
                                    // so a partner never conflicts with itself. _selected must be
                                    // a Partner here; otherwise .Id throws into the outer catch.
                                    int id = (_selected as DataEvvarenMain.Partner).Id;

                                    // Edit ignores partners whose stored OIB is blank after
                                    // trimming. It compares the stored OIB untrimmed against the
                                    // trimmed input. A match follows the same per-application
                                    // rules as Add: a prompt when the setting allows it, an error
                                    // otherwise.
                                    if (context.Partner.Where(x => x.Aktivan && x.OIB.Trim() != "" && x.OIB == dpPartneri.txtOIB.Text.Trim() && x.Id != id).Count() > 0)
                                    {
                                        if (ZalnotecApp == VizitApplications.VizitRobnoPoslovanje)
                                        {
                                            if (EvvarenStatic.evvarenPostavke.PostavkeAplikacije.UnosDuplogOiba != null)
                                            {
                                                if (EvvarenStatic.evvarenPostavke.PostavkeAplikacije.UnosDuplogOiba == true)
                                                {
                                                    if (NXMsgBox.Show("Upisani OIB već postoji u sustavu!\nŽelite li ipak spremiti partnera sa upisanim OIB-om?", "Upozorenje", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                return;
                                            }
                                        }
                                        else if (ZalnotecApp == VizitApplications.VizitFinancijsko)
                                        {
                                            PostavkeFinancijsko postavkeFin = null;

                                            using (EvvarenDataContext db = new EvvarenDataContext(true))
                                            {
                                                postavkeFin = db.PostavkeFinancijsko.FirstOrDefault();
                                            }

                                            if (postavkeFin != null)
                                            {
                                                if(postavkeFin.UnosDuplogOiba != null)
                                                {
                                                    if(postavkeFin.UnosDuplogOiba == true)
                                                    {
                                                        if (NXMsgBox.Show("Upisani OIB već postoji u sustavu!\nŽelite li ipak spremiti partnera sa upisanim OIB-om?", "Upozorenje", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                                                        {
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            NXMsgBox.ShowError("Upisani OIB već postoji u sustavu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                            return;
                                        }
                                    }
                                }
                            }

                            // The code check runs only on Add, so an edited partner can keep its
                            // current Sifra. The Edit copy step writes Sifra with no uniqueness
                            // check.
                            if (_dbActions == HelpEnums.DatabaseActions.Add)
                            {
                                if (DSPartneri.CheckIfSifraExists(dpPartneri.txtSifra.Text))
                                {
                                    NXMsgBox.Show("Upisana šifra partnera već postoji, molimo novu šifru!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
                                    // Focus moves to the code box so the user can type a different
                                    // code straight away. The method then returns without saving.
                                    dpPartneri.txtSifra.Focus();
                                    return;
                                }
                            }

                            // Empty strings fill the validator parameters that are not used for
                            // partners. The place combo is passed as a control along with its
                            // text.
                            if (!MaticniPodaciValidation.PartneriAddValidation(dpPartneri.txtNaziv.Text, dpPartneri.txtSifra.Text, dpPartneri.txtNazivMjesta.Text, "", dpPartneri.txtOIB.Text, "", "", "", "", dpPartneri.txtNazivMjesta, false))
                            {
                                return;
                            }

                            // From here the partner is rebuilt from the panel. In Edit mode only
                            // the fields listed in the Edit copy step reach the stored row;
                            // anything else set here is dropped.
                            _selected = new DataEvvarenMain.Partner();
                            (_selected as DataEvvarenMain.Partner).Sifra = dpPartneri.txtSifra.Text;
                            (_selected as DataEvvarenMain.Partner).Naziv = dpPartneri.txtNaziv.Text;
                            (_selected as DataEvvarenMain.Partner).Adresa = dpPartneri.txtAdresa.Text;
                            (_selected as DataEvvarenMain.Partner).OIB = dpPartneri.txtOIB.Text;
                            (_selected as DataEvvarenMain.Partner).Telefon = dpPartneri.txtTelefon.Text;
                            (_selected as DataEvvarenMain.Partner).Fax = dpPartneri.txtFax.Text;
                            (_selected as DataEvvarenMain.Partner).Email = dpPartneri.txtEmail.Text;
                            (_selected as DataEvvarenMain.Partner).Web = dpPartneri.txtWeb.Text;
                            (_selected as DataEvvarenMain.Partner).PDVBroj = dpPartneri.txtPDVBroj.Text;
                            (_selected as DataEvvarenMain.Partner).KamatnaStopaZaObracun = dpPartneri.txtDogKamata.ValueAsDcm;
                            (_selected as DataEvvarenMain.Partner).RokDospijecaKupac = dpPartneri.txtRokDospijecaKupac.ValueAsI16;
                            (_selected as DataEvvarenMain.Partner).RokDospijecaDobavljac = dpPartneri.txtRokDospijecaDobavljac.ValueAsI16;
                            (_selected as DataEvvarenMain.Partner).KrajnjaPotrosnja = dpPartneri.chkKrajnjaPotrosnja.IsChecked.Value;
                            (_selected as DataEvvarenMain.Partner).PorezniBroj = dpPartneri.txtPorezniBroj.Text;
                            (_selected as DataEvvarenMain.Partner).VrstaRacuna = (dpPartneri.txtVrstaRacuna.SelectedItem as HelpManager.HelpBussinessClasses.BVrstaRacuna).Vrijednost.ToString();
                            (_selected as DataEvvarenMain.Partner).PoslovniSubjekt = dpPartneri.chkPoslovniSubjekt.IsChecked.Value;

                            if (dpPartneri.txtNazivMjesta.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.Partner).Mjesto_Id = (dpPartneri.txtNazivMjesta.SelectedItem as Mjesto).Id;
                            }

                            // Dokument_Id is set only when a Dokument is picked in
                            // txtKnjigDokument. Otherwise the new object keeps its unset value,
                            // and Edit copies that value to the stored row.
                            if (dpPartneri.txtKnjigDokument.SelectedItem != null)
                            {
                                (_selected as Partner).Dokument_Id = (dpPartneri.txtKnjigDokument.SelectedItem as Dokument).Id;
                            }

                            // IsChecked.Value throws InvalidOperationException when the check box
                            // is indeterminate. The empty catch keeps obrtBool at false in that
                            // case, so IsObrt is always a definite true or false.
                            bool obrtBool = false;

                            try
                            {
                                obrtBool = dpPartneri.chkObrt.IsChecked.Value;
                            }
                            catch
                            {
                            }

                            (_selected as Partner).IsObrt = obrtBool;

                            (_selected as DataEvvarenMain.Partner).Aktivan = true;
                            (_selected as DataEvvarenMain.Partner).ZadnjeAzuriranje = DateTime.Now;

                            // ZadnjeAzuriranje is set to local time on the new object. The Edit
                            // copy step stamps DateTime.Now again on the stored row rather than
                            // copying this value.
                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partner-group memberships link one partner to one group. The validator
                    // receives both combos themselves.
                    case EvvarenMaticni.PartnerGrupa_Partneri:
                        {
                            DPPartnerGrupe_Partneri dpPartnerGrupaPartneri = obrada as DPPartnerGrupe_Partneri;

                            if (!MaticniPodaciValidation.PartnerGrupe_PartnerAddValidation(dpPartnerGrupaPartneri.txtPartner, dpPartnerGrupaPartneri.txtPartnerGrupa))
                            {
                                return;
                            }

                            _selected = new PartnerGrupa_Partner();

                            // The partner comes from _filterRow when the screen is opened under a
                            // partner, otherwise from the panel's partner combo. The group always
                            // comes from the panel.
                            if (_filterRow != null)
                            {
                                (_selected as PartnerGrupa_Partner).Partner_Id = (_filterRow as DataEvvarenMain.Partner).Id;
                            }
                            else
                            {
                                (_selected as PartnerGrupa_Partner).Partner_Id = (dpPartnerGrupaPartneri.txtPartner.SelectedItem as DataEvvarenMain.Partner).Id;
                            }

                            (_selected as PartnerGrupa_Partner).GrupaPartnera_Id = (dpPartnerGrupaPartneri.txtPartnerGrupa.SelectedItem as PartnerGrupa).Id;
                            (_selected as PartnerGrupa_Partner).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partner groups: only the name is validated and stored, and the row is
                    // created active.
                    case EvvarenMaticni.GrupePartnera:
                        {
                            DPPartnerGrupe dpGrupePartnera = obrada as DPPartnerGrupe;

                            if (!MaticniPodaciValidation.GrupePartneraAddValidation(dpGrupePartnera.txtNaziv.Text))
                            {
                                return;
                            }

                            _selected = new PartnerGrupa();
                            (_selected as PartnerGrupa).Naziv = dpGrupePartnera.txtNaziv.Text;
                            (_selected as PartnerGrupa).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Currencies: this case makes no validation call, so the values go straight
                    // into the new Valuta. ValutaKnjizenja uses IsChecked.Value and throws if the
                    // box is indeterminate.
                    case EvvarenMaticni.Valute:
                        {
                            DPValute valuta = obrada as DPValute;

                            _selected = new Valuta();
                            (_selected as Valuta).Naziv = valuta.txtNaziv.Text;
                            (_selected as Valuta).Oznaka = valuta.txtOznaka.Text;
                            (_selected as Valuta).ZakonskaSifraValute = valuta.txtSifraValute.Text;
                            (_selected as Valuta).ValutaKnjizenja = valuta.chkValutaKnjizenja.IsChecked.Value;
                            (_selected as Valuta).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Currency denominations: the currency is read from the selected item with no
                    // guard, so an empty selection makes .Id throw into the outer catch. Apoen is
                    // read as Int16 through ValueAsI16.
                    case EvvarenMaticni.ValuteApoeni:
                        {
                            DPValutaApoeni valutaApoen = obrada as DPValutaApoeni;

                            _selected = new ValutaApoen();
                            (_selected as ValutaApoen).Valuta_Id = (valutaApoen.txtValuta.SelectedItem as Valuta).Id;
                            (_selected as ValutaApoen).Apoen = valutaApoen.txtApoen.ValueAsI16;
                            (_selected as ValutaApoen).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partner locations: the validator receives the name, the address, the partner
                    // box's text and the place combo itself. The empty strings fill parameters
                    // that are not used here.
                    case EvvarenMaticni.PartnerLokacije:
                        {
                            DPPartnerLokacije dpPartnerLokacije = obrada as DPPartnerLokacije;

                            if (!MaticniPodaciValidation.PartnerLokacijeAddValidation(dpPartnerLokacije.txtNaziv.Text, dpPartnerLokacije.txtAdresa.Text, dpPartnerLokacije.txtPartner.Text, "", "", "", "", "", dpPartnerLokacije.txtMjesto))
                            {
                                return;
                            }

                            // Mjesto_Id is read from the selected Mjesto with no null guard. It
                            // depends on the validator, which received the same combo, having
                            // rejected an empty place.
                            _selected = new PartnerLokacija();
                            (_selected as PartnerLokacija).Sifra = dpPartnerLokacije.txtSifra.Text;
                            (_selected as PartnerLokacija).Naziv = dpPartnerLokacije.txtNaziv.Text;
                            (_selected as PartnerLokacija).Adresa = dpPartnerLokacije.txtAdresa.Text;
                            (_selected as PartnerLokacija).Email = dpPartnerLokacije.txtEmail.Text;
                            (_selected as PartnerLokacija).Fax = dpPartnerLokacije.txtFax.Text;
                            (_selected as PartnerLokacija).GSM = dpPartnerLokacije.txtGSM.Text;
                            (_selected as PartnerLokacija).Napomena = dpPartnerLokacije.txtNapomena.Text;
                            (_selected as PartnerLokacija).Telefon = dpPartnerLokacije.txtTelefon.Text;
                            (_selected as PartnerLokacija).Osnovni = dpPartnerLokacije.chkOsnovni.IsChecked.Value;
                            (_selected as PartnerLokacija).Mjesto_Id = (dpPartnerLokacije.txtMjesto.SelectedItem as Mjesto).Id;
                            (_selected as PartnerLokacija).Aktivan = true;

                            // The partner comes from the filter row when the screen is opened
                            // under a partner, otherwise from the partner combo.
                            if (_filterRow != null)
                            {
                                (_selected as PartnerLokacija).Partner_Id = (_filterRow as DataEvvarenMain.Partner).Id;
                            }
                            else
                            {
                                (_selected as PartnerLokacija).Partner_Id = (dpPartnerLokacije.txtPartner.SelectedItem as DataEvvarenMain.Partner).Id;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partner contacts: the validator receives text values plus the place combo.
                    // The separate try blocks below then tolerate missing selections one field at
                    // a time.
                    case EvvarenMaticni.PartnerKontakti:
                        {
                            DPPartnerKontakti dpPartnerKontakti = obrada as DPPartnerKontakti;

                            if (!MaticniPodaciValidation.PartnerKontaktiAddValidation(dpPartnerKontakti.txtNaziv.Text, dpPartnerKontakti.txtAdresa.Text, "", "", "", "", "", dpPartnerKontakti.txtPartner.Text, "", dpPartnerKontakti.txtFunkcija.Text, dpPartnerKontakti.txtMjesto.Text, dpPartnerKontakti.txtMjesto))
                            {
                                return;
                            }

                            _selected = new DataEvvarenMain.PartnerKontakt();
                            (_selected as DataEvvarenMain.PartnerKontakt).Naziv = dpPartnerKontakti.txtNaziv.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).Adresa = dpPartnerKontakti.txtAdresa.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).Fax = dpPartnerKontakti.txtFax.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).Email = dpPartnerKontakti.txtEmail.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).GSM = dpPartnerKontakti.txtGSM.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).Napomena = dpPartnerKontakti.txtNapomena.Text;
                            (_selected as DataEvvarenMain.PartnerKontakt).Aktivan = true;

                            // Each optional link sits in its own try with an empty catch. With
                            // nothing selected, the 'as' gives null, .Id throws
                            // NullReferenceException, and that field stays unset while the rest of
                            // the contact is still saved. Separate blocks keep one missing choice
                            // from skipping the fields after it.
                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).Funkcija_Id = (dpPartnerKontakti.txtFunkcija.SelectedItem as Funkcija).Id;
                            }
                            catch
                            {
                            }

                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).PartnerLokacija_Id = (dpPartnerKontakti.txtPartnerLokacija.SelectedItem as PartnerLokacija).Id;
                            }
                            catch
                            {
                            }

                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).Mjesto_Id = (dpPartnerKontakti.txtMjesto.SelectedItem as Mjesto).Id;
                            }
                            catch
                            {
                            }

                            // The partner comes from _filterRow when set, otherwise from the
                            // partner combo. If neither yields a partner, the exception is
                            // swallowed and Partner_Id stays unset.
                            try
                            {
                                if (_filterRow != null)
                                {
                                    (_selected as PartnerKontakt).Partner_Id = (_filterRow as DataEvvarenMain.Partner).Id;
                                }
                                else
                                {
                                    (_selected as DataEvvarenMain.PartnerKontakt).Partner_Id = (dpPartnerKontakti.txtPartner.SelectedItem as DataEvvarenMain.Partner).Id;
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).Telefon = dpPartnerKontakti.txtTelefon.Text;
                            }
                            catch
                            {
                            }

                            // An indeterminate Osnovni box makes .Value throw, and the catch
                            // stores false. The next block treats KontaktZaIzvjestaje the same
                            // way.
                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).Osnovni = dpPartnerKontakti.chkOsnovni.IsChecked.Value;
                            }
                            catch
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).Osnovni = false;
                            }

                            try
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).KontaktZaIzvjestaje = dpPartnerKontakti.chKontaktZaIzvjestaje.IsChecked.Value;
                            }
                            catch
                            {
                                (_selected as DataEvvarenMain.PartnerKontakt).KontaktZaIzvjestaje = false;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Partner accounts: the validator checks the partner and bank as text. The ids
                    // below come from the combos' selected items.
                    case EvvarenMaticni.PartnerRacuni:
                        {
                            DPPartnerRacuni dpPartnerRacuni = obrada as DPPartnerRacuni;

                            if (!MaticniPodaciValidation.PartnerRacuniAddValidation(dpPartnerRacuni.txtNaziv.Text, dpPartnerRacuni.txtIBAN.Text, dpPartnerRacuni.txtPartner.Text, dpPartnerRacuni.txtBanka.Text))
                            {
                                return;
                            }

                            _selected = new PartnerRacun();
                            (_selected as PartnerRacun).Naziv = dpPartnerRacuni.txtNaziv.Text;
                            (_selected as PartnerRacun).IBAN = dpPartnerRacuni.txtIBAN.Text;
                            (_selected as PartnerRacun).Osnovni = dpPartnerRacuni.txtOsnovni.IsChecked.Value;
                            (_selected as DataEvvarenMain.PartnerRacun).Aktivan = true;

                            // With no filter row and no selected partner, Partner_Id stays unset
                            // on the new account. The later UPDATE for the Osnovni flag then runs
                            // with that value.
                            if (_filterRow != null)
                            {
                                (_selected as DataEvvarenMain.PartnerRacun).Partner_Id = (_filterRow as DataEvvarenMain.Partner).Id;
                            }
                            else
                            {
                                if (dpPartnerRacuni.txtPartner.SelectedItem != null)
                                {
                                    (_selected as DataEvvarenMain.PartnerRacun).Partner_Id = (dpPartnerRacuni.txtPartner.SelectedItem as DataEvvarenMain.Partner).Id;
                                }
                            }

                            // The bank id is cast to short? for partner accounts. Business-subject
                            // accounts below assign it without a cast.
                            if (dpPartnerRacuni.txtBanka.SelectedItem != null)
                            {
                                (_selected as DataEvvarenMain.PartnerRacun).Banka_Id = (short?)(dpPartnerRacuni.txtBanka.SelectedItem as DataEvvarenMain.Banka).Id;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Business-subject accounts: only the name and IBAN are validated. The bank
                    // link is optional and set only from a selected Banka.
                    case EvvarenMaticni.PoslovniSubbjektRacuni:
                        {
                            DPPoslovniSubRacun dpPoslovniSubRacun = obrada as DPPoslovniSubRacun;

                            if (!MaticniPodaciValidation.PoslSubRacunAddValidation(dpPoslovniSubRacun.txtNaziv.Text, dpPoslovniSubRacun.txtIBAN.Text))
                            {
                                return;
                            }

                            _selected = new PoslovniSubjektRacun();
                            (_selected as PoslovniSubjektRacun).Naziv = dpPoslovniSubRacun.txtNaziv.Text;
                            (_selected as PoslovniSubjektRacun).IBAN = dpPoslovniSubRacun.txtIBAN.Text;
                            (_selected as PoslovniSubjektRacun).Osnovni = dpPoslovniSubRacun.txtOsnovni.IsChecked.Value;
                            (_selected as PoslovniSubjektRacun).Aktivan = true;

                            if (dpPoslovniSubRacun.txtBanka.SelectedItem != null)
                            {
                                (_selected as PoslovniSubjektRacun).Banka_Id = (dpPoslovniSubRacun.txtBanka.SelectedItem as DataEvvarenMain.Banka).Id;
                            }

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Functions: this inline check replaces a validator call. Only the exact empty
                    // string is rejected, so a name made of spaces passes.
                    case EvvarenMaticni.Funkcije:
                        {
                            DPFunkcije dpFunkcije = obrada as DPFunkcije;

                            if (dpFunkcije.txtNaziv.Text == string.Empty)
                            {
                                NXMsgBox.Show("Potrebno je upisati naziv funkcije!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            _selected = new Funkcija();
                            (_selected as Funkcija).Naziv = dpFunkcije.txtNaziv.Text;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Workplaces: the same empty-name rule applies, and the row is created active.
                    case EvvarenMaticni.RadnaMjesta:
                        {
                            DPRadnoMjesto dpRadnaMjesta = obrada as DPRadnoMjesto;

                            if (dpRadnaMjesta.txtNaziv.Text == string.Empty)
                            {
                                NXMsgBox.Show("Potrebno je upisati naziv radnog mjesta!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            _selected = new DjelatnikRadnoMjesto();
                            (_selected as DjelatnikRadnoMjesto).Naziv = dpRadnaMjesta.txtNaziv.Text;
                            (_selected as DjelatnikRadnoMjesto).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                    // Tax categories: Opis must not be the empty string. It is the only field
                    // stored besides Aktivan.
                    case EvvarenMaticni.KategorijePoreza:
                        {
                            DPKategorijePoreza dpKategorijePoreza = obrada as DPKategorijePoreza;

                            if (dpKategorijePoreza.txtOpis.Text == string.Empty)
                            {
                                NXMsgBox.Show("Potrebno je upisati opis kategorije!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            _selected = new KategorijaPoreza();
                            (_selected as KategorijaPoreza).Opis = dpKategorijePoreza.txtOpis.Text;
                            (_selected as KategorijaPoreza).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        break;
                }
                #endregion
                // Second phase: a fresh context does the write. save becomes true for both Add and
                // Edit and gates the SQL updates, SaveChanges, logging, follow-up work and reload.
                // If an Edit case returns early, the context is disposed with nothing saved, and
                // _dbActions stays as it was.
                using (EvvarenDataContext context = new EvvarenDataContext(true))
                {
                    bool save = false;

                    switch (_dbActions)
                    {
                        case HelpEnums.DatabaseActions.Add:
                            // Add: the new entity is registered with its set in this context and
                            // written by the SaveChanges call further down. When oc is not null,
                            // the same object is passed to oc.Add as well. The default case adds
                            // nothing but still sets save.
                            switch (_mat)
                            {
                                case EvvarenMaticni.Banke:
                                    context.Banka.Add(_selected as Banka);
                                    oc?.Add((_selected as Banka));
                                    break;
                                case EvvarenMaticni.PoreznaMjesta:
                                    context.PoreznoMjesto.Add(_selected as PoreznoMjesto);
                                    oc?.Add((_selected as PoreznoMjesto));
                                    break;
                                case EvvarenMaticni.PorezneIspostave:
                                    context.PoreznaIspostava.Add(_selected as PoreznaIspostava);
                                    oc?.Add((_selected as PoreznaIspostava));
                                    break;
                                case EvvarenMaticni.Drzave:
                                    context.Drzava.Add(_selected as DataEvvarenMain.Drzava);
                                    oc?.Add((_selected as DataEvvarenMain.Drzava));
                                    break;
                                case EvvarenMaticni.PorezneStope:
                                    context.PoreznaStopa.Add(_selected as PoreznaStopa);
                                    oc?.Add((_selected as PoreznaStopa));
                                    break;
                                case EvvarenMaticni.OrganizacijskeJedinice:
                                    context.OrganizacijskaJedinica.Add(_selected as OrganizacijskaJedinica);
                                    oc?.Add((_selected as OrganizacijskaJedinica));
                                    break;
                                case EvvarenMaticni.Mjesta:
                                    context.Mjesto.Add(_selected as Mjesto);
                                    oc?.Add((_selected as Mjesto));
                                    break;
                                case EvvarenMaticni.TecajneListe:
                                    context.TecajnaLista.Add(_selected as TecajnaLista);
                                    oc?.Add((_selected as TecajnaLista));
                                    break;
                                case EvvarenMaticni.TecajneListeMaster:
                                    context.TecajnaListaMaster.Add(_selected as TecajnaListaMaster);
                                    oc?.Add((_selected as TecajnaListaMaster));
                                    break;
                                case EvvarenMaticni.TecajneListeZagBanke:
                                    context.TecajnaListaZaglavljeBanka.Add(_selected as TecajnaListaZaglavljeBanka);
                                    oc?.Add((_selected as TecajnaListaZaglavljeBanka));
                                    break;
                                case EvvarenMaticni.Partneri:
                                    context.Partner.Add(_selected as DataEvvarenMain.Partner);
                                    oc?.Add((_selected as DataEvvarenMain.Partner));
                                    break;
                                case EvvarenMaticni.PartnerGrupa_Partneri:
                                    context.PartnerGrupa_Partner.Add(_selected as PartnerGrupa_Partner);
                                    oc?.Add((_selected as PartnerGrupa_Partner));
                                    break;
                                case EvvarenMaticni.GrupePartnera:
                                    context.PartnerGrupa.Add(_selected as PartnerGrupa);
                                    oc?.Add((_selected as PartnerGrupa));
                                    break;
                                case EvvarenMaticni.PartnerLokacije:
                                    context.PartnerLokacija.Add(_selected as PartnerLokacija);
                                    oc?.Add((_selected as PartnerLokacija));
                                    break;
                                case EvvarenMaticni.PartnerKontakti:
                                    context.PartnerKontakt.Add(_selected as DataEvvarenMain.PartnerKontakt);
                                    oc?.Add((_selected as DataEvvarenMain.PartnerKontakt));
                                    break;
                                case EvvarenMaticni.PartnerRacuni:
                                    context.PartnerRacun.Add(_selected as PartnerRacun);
                                    oc?.Add((_selected as PartnerRacun));
                                    break;
                                case EvvarenMaticni.Valute:
                                    context.Valuta.Add(_selected as Valuta);
                                    oc?.Add((_selected as Valuta));
                                    break;
                                case EvvarenMaticni.ValuteApoeni:
                                    context.ValutaApoen.Add(_selected as ValutaApoen);
                                    oc?.Add((_selected as ValutaApoen));
                                    break;
                                case EvvarenMaticni.Funkcije:
                                    context.Funkcija.Add(_selected as Funkcija);
                                    oc?.Add((_selected as Funkcija));
                                    break;
                                case EvvarenMaticni.RadnaMjesta:
                                    context.DjelatnikRadnoMjesto.Add(_selected as DjelatnikRadnoMjesto);
                                    oc?.Add((_selected as DjelatnikRadnoMjesto));
                                    break;
                                case EvvarenMaticni.PoslovniSubjekti:
                                    context.PoslovniSubjekt.Add(_selected as DataEvvarenMain.PoslovniSubjekt);
                                    oc?.Add((_selected as DataEvvarenMain.PoslovniSubjekt));
                                    break;
                                case EvvarenMaticni.PoslovniSubbjektRacuni:
                                    context.PoslovniSubjektRacun.Add(_selected as PoslovniSubjektRacun);
                                    oc?.Add((_selected as PoslovniSubjektRacun));
                                    break;
                                case EvvarenMaticni.MjestaTroska:
                                    context.MjestoTroska.Add(_selected as MjestoTroska);
                                    oc?.Add((_selected as MjestoTroska));
                                    break;
                                case EvvarenMaticni.Djelatnici:
                                    context.Djelatnik.Add(_selected as DataEvvarenMain.Djelatnik);
                                    oc?.Add((_selected as DataEvvarenMain.Djelatnik));
                                    break;
                                case EvvarenMaticni.KategorijePoreza:
                                    context.KategorijaPoreza.Add(_selected as DataEvvarenMain.KategorijaPoreza);
                                    oc?.Add((_selected as DataEvvarenMain.KategorijaPoreza));
                                    break;
                                default:
                                    break;
                            }

                            // save is set after the inner switch, so every Add path reaches the
                            // SQL updates and SaveChanges, including one whose kind matched no
                            // case.
                            save = true;
                            break;
                        // Edit: each case fetches the grid's selected item with GetSelectedItem,
                        // and it must match the kind's type, or the method returns without saving.
                        // That row is loaded from this context by Id, and only the listed fields
                        // are copied from _selected onto it. SaveChanges then writes those fields,
                        // and the other columns keep their stored values.
                        case HelpEnums.DatabaseActions.Edit:
                            {
                                try
                                {
                                    switch (_mat)
                                    {
                                        case EvvarenMaticni.Banke:
                                            Banka banka = GetSelectedItem() as Banka;
                                            // This return happens inside the using and the try.
                                            // The context is disposed, the finally still
                                            // refocuses, and _dbActions stays Edit.
                                            if (banka == null) return;

                                            // The grid item is used only for its Id. The row
                                            // actually changed is the one this context loads.
                                            DataEvvarenMain.Banka banke = context.Banka.SingleOrDefault(ba => ba.Id == banka.Id);
                                            banke.Naziv = (_selected as Banka).Naziv;
                                            banke.OIB = (_selected as Banka).OIB;
                                            banke.SWIFT = (_selected as Banka).SWIFT;
                                            banke.VodeciBroj = (_selected as Banka).VodeciBroj;
                                            banke.Mjesto_Id = (_selected as Banka).Mjesto_Id;
                                            banke.Adresa = (_selected as Banka).Adresa;
                                            // _newOrUpdatedRow now points at the grid item, not at
                                            // the loaded row or the panel-built object. The SQL
                                            // steps read Id from it in Edit mode.
                                            _newOrUpdatedRow = banka;
                                            break;
                                        case EvvarenMaticni.PoreznaMjesta:
                                            PoreznoMjesto poreznoMjesto = GetSelectedItem() as PoreznoMjesto;
                                            if (poreznoMjesto == null) return;

                                            // The Mjesto and office ids copied here are the ones
                                            // the first phase took from the combos.
                                            DataEvvarenMain.PoreznoMjesto pm = context.PoreznoMjesto.SingleOrDefault(ba => ba.Id == poreznoMjesto.Id);
                                            pm.Naziv = (_selected as PoreznoMjesto).Naziv;
                                            pm.Adresa = (_selected as PoreznoMjesto).Adresa;
                                            pm.Napomena = (_selected as PoreznoMjesto).Napomena;
                                            pm.Sifra = (_selected as PoreznoMjesto).Sifra;
                                            pm.Mjesto_Id = (_selected as PoreznoMjesto).Mjesto_Id;
                                            pm.PoreznaIspostava_Id = (_selected as PoreznoMjesto).PoreznaIspostava_Id;
                                            _newOrUpdatedRow = poreznoMjesto;
                                            break;
                                        case EvvarenMaticni.PorezneIspostave:
                                            PoreznaIspostava poreznaIspostava = GetSelectedItem() as PoreznaIspostava;
                                            if (poreznaIspostava == null) return;

                                            DataEvvarenMain.PoreznaIspostava pis = context.PoreznaIspostava.SingleOrDefault(ba => ba.Id == poreznaIspostava.Id);
                                            pis.Naziv = (_selected as PoreznaIspostava).Naziv;
                                            pis.Napomena = (_selected as PoreznaIspostava).Napomena;
                                            _newOrUpdatedRow = poreznaIspostava;
                                            break;
                                        case EvvarenMaticni.Drzave:
                                            DataEvvarenMain.Drzava drzava = GetSelectedItem() as DataEvvarenMain.Drzava;
                                            if (drzava == null) return;

                                            DataEvvarenMain.Drzava drz = context.Drzava.SingleOrDefault(x => x.Id == drzava.Id);
                                            drz.Naziv = (_selected as DataEvvarenMain.Drzava).Naziv;
                                            drz.Kod = (_selected as DataEvvarenMain.Drzava).Kod;
                                            drz.PozivniBroj = (_selected as DataEvvarenMain.Drzava).PozivniBroj;
                                            drz.EU = (_selected as DataEvvarenMain.Drzava).EU;
                                            drz.OSTALO = (_selected as DataEvvarenMain.Drzava).OSTALO;
                                            _newOrUpdatedRow = drzava;
                                            break;
                                        case EvvarenMaticni.PorezneStope:
                                            PoreznaStopa poreznaStopa = GetSelectedItem() as PoreznaStopa;
                                            if (poreznaStopa == null) return;

                                            // Both VAT position ids are copied even when null, so
                                            // clearing a combo clears the stored link.
                                            // KategorijaPorezaId is not copied, so a rate keeps
                                            // its category.
                                            DataEvvarenMain.PoreznaStopa ps = context.PoreznaStopa.SingleOrDefault(ba => ba.Id == poreznaStopa.Id);
                                            ps.Naziv = (_selected as PoreznaStopa).Naziv;
                                            ps.Iznos = (_selected as PoreznaStopa).Iznos;
                                            ps.DatumStart = (_selected as PoreznaStopa).DatumStart;
                                            ps.DatumKraj = (_selected as PoreznaStopa).DatumKraj;
                                            ps.PozicijaPDVId_Ulazni = (_selected as PoreznaStopa).PozicijaPDVId_Ulazni;
                                            ps.PozicijaPDVId_Izlazni = (_selected as PoreznaStopa).PozicijaPDVId_Izlazni;
                                            _newOrUpdatedRow = poreznaStopa;
                                            break;
                                        case EvvarenMaticni.Mjesta:
                                            Mjesto mjesto = GetSelectedItem() as Mjesto;
                                            if (mjesto == null) return;

                                            DataEvvarenMain.Mjesto mj = context.Mjesto.SingleOrDefault(dr => dr.Id == mjesto.Id);
                                            mj.Naziv = (_selected as Mjesto).Naziv;
                                            mj.Oznaka = (_selected as Mjesto).Oznaka;
                                            mj.PozivniBroj = (_selected as Mjesto).PozivniBroj;
                                            mj.ZIP = (_selected as Mjesto).ZIP;
                                            mj.SifraMjesta = (_selected as Mjesto).SifraMjesta;
                                            mj.Drzava_Id = (_selected as Mjesto).Drzava_Id;
                                            _newOrUpdatedRow = mjesto;
                                            break;
                                        case EvvarenMaticni.TecajneListe:
                                            TecajnaLista tecajnaLista = GetSelectedItem() as TecajnaLista;
                                            if (tecajnaLista == null) return;

                                            // The list header and currency can both be changed on
                                            // edit, along with the four rates and Faktor.
                                            DataEvvarenMain.TecajnaLista tl = context.TecajnaLista.SingleOrDefault(dr => dr.Id == tecajnaLista.Id);
                                            tl.TecajnaListaMaster_ID = (_selected as TecajnaLista).TecajnaListaMaster_ID;
                                            tl.Napomena = (_selected as TecajnaLista).Napomena;
                                            tl.Faktor = (_selected as TecajnaLista).Faktor;
                                            tl.IznosObracun = (_selected as TecajnaLista).IznosObracun;
                                            tl.KupovniTecaj = (_selected as TecajnaLista).KupovniTecaj;
                                            tl.ProdajniTecaj = (_selected as TecajnaLista).ProdajniTecaj;
                                            tl.SrednjiTecaj = (_selected as TecajnaLista).SrednjiTecaj;
                                            tl.ProdajniTecaj = (_selected as TecajnaLista).ProdajniTecaj;
                                            tl.Valuta_Id = (_selected as TecajnaLista).Valuta_Id;
                                            tl.Aktivan = (_selected as TecajnaLista).Aktivan;
                                            _newOrUpdatedRow = tecajnaLista;
                                            break;
                                        case EvvarenMaticni.TecajneListeMaster:
                                            TecajnaListaMaster tecajnaListaMaster = GetSelectedItem() as TecajnaListaMaster;
                                            if (tecajnaListaMaster == null) return;

                                            // Datum, the list number, DatumUtvrde and Aktivan are
                                            // copied from the panel-built header.
                                            DataEvvarenMain.TecajnaListaMaster tlm = context.TecajnaListaMaster.SingleOrDefault(dr => dr.Id == tecajnaListaMaster.Id);
                                            tlm.Napomena = (_selected as TecajnaListaMaster).Napomena;
                                            tlm.Datum = (_selected as TecajnaListaMaster).Datum;
                                            tlm.BrojTecajneListe = (_selected as TecajnaListaMaster).BrojTecajneListe;
                                            tlm.DatumUtvrde = (_selected as TecajnaListaMaster).DatumUtvrde;
                                            tlm.Aktivan = (_selected as TecajnaListaMaster).Aktivan;
                                            _newOrUpdatedRow = tecajnaListaMaster;
                                            break;
                                        case EvvarenMaticni.TecajneListeZagBanke:
                                            TecajnaListaZaglavljeBanka tecajnaListaZagBanke = GetSelectedItem() as TecajnaListaZaglavljeBanka;
                                            if (tecajnaListaZagBanke == null) return;

                                            // The bank id and its displayed name are copied
                                            // together, so Naziv follows the newly chosen bank.
                                            DataEvvarenMain.TecajnaListaZaglavljeBanka tlzb = context.TecajnaListaZaglavljeBanka.SingleOrDefault(dr => dr.Id == tecajnaListaZagBanke.Id);
                                            tlzb.Banka_Id = (_selected as TecajnaListaZaglavljeBanka).Banka_Id;
                                            tlzb.KupovniTecajDefault = (_selected as TecajnaListaZaglavljeBanka).KupovniTecajDefault;
                                            tlzb.SrednjiTecajDefault = (_selected as TecajnaListaZaglavljeBanka).SrednjiTecajDefault;
                                            tlzb.ProdajniTecajDefault = (_selected as TecajnaListaZaglavljeBanka).ProdajniTecajDefault;
                                            tlzb.Naziv = (_selected as TecajnaListaZaglavljeBanka).Naziv;
                                            _newOrUpdatedRow = tecajnaListaZagBanke;
                                            break;
                                        case EvvarenMaticni.OrganizacijskeJedinice:
                                            OrganizacijskaJedinica organizacijskaJedinica = GetSelectedItem() as OrganizacijskaJedinica;
                                            if (organizacijskaJedinica == null) return;

                                            DataEvvarenMain.OrganizacijskaJedinica oj = context.OrganizacijskaJedinica.SingleOrDefault(dr => dr.Id == organizacijskaJedinica.Id);
                                            oj.Sifra = (_selected as OrganizacijskaJedinica).Sifra;
                                            oj.Naziv = (_selected as OrganizacijskaJedinica).Naziv;
                                            oj.Mjesto_Id = (_selected as OrganizacijskaJedinica).Mjesto_Id;
                                            oj.Aktivan = (_selected as OrganizacijskaJedinica).Aktivan;
                                            oj.Adresa = (_selected as OrganizacijskaJedinica).Adresa;
                                            oj.Osnovna = (_selected as OrganizacijskaJedinica).Osnovna;
                                            _newOrUpdatedRow = organizacijskaJedinica;
                                            break;
                                        case EvvarenMaticni.Partneri:
                                            DataEvvarenMain.Partner partner = GetSelectedItem() as DataEvvarenMain.Partner;
                                            if (partner == null) return;

                                            // Sifra is copied without the uniqueness check that
                                            // Add performs. ZadnjeAzuriranje is re-stamped with
                                            // the time of this save rather than copied.
                                            DataEvvarenMain.Partner par = context.Partner.SingleOrDefault(dr => dr.Id == partner.Id);
                                            par.Sifra = (_selected as DataEvvarenMain.Partner).Sifra;
                                            par.Naziv = (_selected as DataEvvarenMain.Partner).Naziv;
                                            par.OIB = (_selected as DataEvvarenMain.Partner).OIB;
                                            par.Adresa = (_selected as DataEvvarenMain.Partner).Adresa;
                                            par.Telefon = (_selected as DataEvvarenMain.Partner).Telefon;
                                            par.Fax = (_selected as DataEvvarenMain.Partner).Fax;
                                            par.Email = (_selected as DataEvvarenMain.Partner).Email;
                                            par.Web = (_selected as DataEvvarenMain.Partner).Web;
                                            par.PorezniBroj = (_selected as DataEvvarenMain.Partner).PorezniBroj;
                                            par.PDVBroj = (_selected as DataEvvarenMain.Partner).PDVBroj;
                                            par.VrstaRacuna = (_selected as Partner).VrstaRacuna;
                                            par.PoslovniSubjekt = (_selected as DataEvvarenMain.Partner).PoslovniSubjekt;
                                            par.Mjesto_Id = (_selected as DataEvvarenMain.Partner).Mjesto_Id;
                                            par.Aktivan = (_selected as DataEvvarenMain.Partner).Aktivan;
                                            par.KrajnjaPotrosnja = (_selected as DataEvvarenMain.Partner).KrajnjaPotrosnja;
                                            par.RokDospijecaKupac = (_selected as DataEvvarenMain.Partner).RokDospijecaKupac;
                                            par.RokDospijecaDobavljac = (_selected as DataEvvarenMain.Partner).RokDospijecaDobavljac;
                                            par.ZadnjeAzuriranje = DateTime.Now;
                                            par.KamatnaStopaZaObracun = (_selected as DataEvvarenMain.Partner).KamatnaStopaZaObracun;
                                            par.Dokument_Id = (_selected as Partner).Dokument_Id;
                                            par.IsObrt = (_selected as Partner).IsObrt;

                                            _newOrUpdatedRow = partner;
                                            break;
                                        case EvvarenMaticni.PartnerGrupa_Partneri:
                                            PartnerGrupa_Partner pGrupaPartner = GetSelectedItem() as PartnerGrupa_Partner;
                                            if (pGrupaPartner == null) return;

                                            // Both ends of the membership can be changed, so an
                                            // edit can move a partner to another group.
                                            PartnerGrupa_Partner pGrpPart = context.PartnerGrupa_Partner.SingleOrDefault(dr => dr.Id == pGrupaPartner.Id);
                                            pGrpPart.Partner_Id = (_selected as PartnerGrupa_Partner).Partner_Id;
                                            pGrpPart.GrupaPartnera_Id = (_selected as PartnerGrupa_Partner).GrupaPartnera_Id;
                                            _newOrUpdatedRow = pGrupaPartner;
                                            break;
                                        case EvvarenMaticni.GrupePartnera:
                                            PartnerGrupa partnerGrupa = GetSelectedItem() as PartnerGrupa;
                                            if (partnerGrupa == null) return;

                                            PartnerGrupa prtGrupa = context.PartnerGrupa.SingleOrDefault(dr => dr.Id == partnerGrupa.Id);
                                            prtGrupa.Naziv = (_selected as PartnerGrupa).Naziv;
                                            _newOrUpdatedRow = partnerGrupa;
                                            break;
                                        case EvvarenMaticni.PartnerLokacije:
                                            PartnerLokacija partnerLokacija = GetSelectedItem() as PartnerLokacija;
                                            if (partnerLokacija == null) return;

                                            // Partner_Id and Mjesto_Id are copied along with the
                                            // text fields, so an edit can move a location to
                                            // another partner.
                                            PartnerLokacija pl = context.PartnerLokacija.SingleOrDefault(dr => dr.Id == partnerLokacija.Id);
                                            pl.Sifra = (_selected as PartnerLokacija).Sifra;
                                            pl.Naziv = (_selected as PartnerLokacija).Naziv;
                                            pl.Adresa = (_selected as PartnerLokacija).Adresa;
                                            pl.Fax = (_selected as PartnerLokacija).Fax;
                                            pl.GSM = (_selected as PartnerLokacija).GSM;
                                            pl.Napomena = (_selected as PartnerLokacija).Napomena;
                                            pl.Email = (_selected as PartnerLokacija).Email;
                                            pl.Osnovni = (_selected as PartnerLokacija).Osnovni;
                                            pl.Aktivan = (_selected as PartnerLokacija).Aktivan;
                                            pl.Partner_Id = (_selected as PartnerLokacija).Partner_Id;
                                            pl.Mjesto_Id = (_selected as PartnerLokacija).Mjesto_Id;
                                            _newOrUpdatedRow = partnerLokacija;
                                            break;
                                        case EvvarenMaticni.PartnerKontakti:
                                            DataEvvarenMain.PartnerKontakt partnerKontakt = GetSelectedItem() as DataEvvarenMain.PartnerKontakt;
                                            if (partnerKontakt == null) return;

                                            // Single rather than SingleOrDefault: a missing row
                                            // throws InvalidOperationException, which the catch
                                            // below shows as a message. The remaining Edit cases
                                            // use Single as well.
                                            DataEvvarenMain.PartnerKontakt pk = context.PartnerKontakt.Single(dr => dr.Id == partnerKontakt.Id);
                                            pk.Naziv = (_selected as DataEvvarenMain.PartnerKontakt).Naziv;
                                            pk.Adresa = (_selected as DataEvvarenMain.PartnerKontakt).Adresa;
                                            pk.Email = (_selected as DataEvvarenMain.PartnerKontakt).Email;
                                            pk.Fax = (_selected as DataEvvarenMain.PartnerKontakt).Fax;
                                            pk.GSM = (_selected as DataEvvarenMain.PartnerKontakt).GSM;
                                            pk.Napomena = (_selected as DataEvvarenMain.PartnerKontakt).Napomena;
                                            pk.Osnovni = (_selected as DataEvvarenMain.PartnerKontakt).Osnovni;
                                            pk.Funkcija_Id = (_selected as DataEvvarenMain.PartnerKontakt).Funkcija_Id;
                                            pk.Mjesto_Id = (_selected as DataEvvarenMain.PartnerKontakt).Mjesto_Id;
                                            pk.PartnerLokacija_Id = (_selected as DataEvvarenMain.PartnerKontakt).PartnerLokacija_Id;
                                            pk.Partner_Id = (_selected as DataEvvarenMain.PartnerKontakt).Partner_Id;
                                            _newOrUpdatedRow = partnerKontakt;
                                            break;
                                        case EvvarenMaticni.PartnerRacuni:
                                            PartnerRacun partnerRacun = GetSelectedItem() as PartnerRacun;
                                            if (partnerRacun == null) return;

                                            // The account's partner and bank can both change.
                                            // Osnovni is copied here and also drives the UPDATE
                                            // further down.
                                            PartnerRacun pr = context.PartnerRacun.Single(dr => dr.Id == partnerRacun.Id);
                                            pr.Naziv = (_selected as PartnerRacun).Naziv;
                                            pr.Partner_Id = (_selected as PartnerRacun).Partner_Id;
                                            pr.Banka_Id = (_selected as PartnerRacun).Banka_Id;
                                            pr.IBAN = (_selected as PartnerRacun).IBAN;
                                            pr.Osnovni = (_selected as PartnerRacun).Osnovni;
                                            pr.Aktivan = (_selected as PartnerRacun).Aktivan;
                                            _newOrUpdatedRow = partnerRacun;
                                            break;
                                        case EvvarenMaticni.PoslovniSubbjektRacuni:
                                            PoslovniSubjektRacun poslovniSubjektRacun = GetSelectedItem() as PoslovniSubjektRacun;
                                            if (poslovniSubjektRacun == null) return;

                                            PoslovniSubjektRacun psr = context.PoslovniSubjektRacun.Single(dr => dr.Id == poslovniSubjektRacun.Id);
                                            psr.Naziv = (_selected as PoslovniSubjektRacun).Naziv;
                                            psr.Banka_Id = (_selected as PoslovniSubjektRacun).Banka_Id;
                                            psr.IBAN = (_selected as PoslovniSubjektRacun).IBAN;
                                            psr.Osnovni = (_selected as PoslovniSubjektRacun).Osnovni;
                                            psr.Aktivan = (_selected as PoslovniSubjektRacun).Aktivan;
                                            _newOrUpdatedRow = poslovniSubjektRacun;
                                            break;
                                        case EvvarenMaticni.Valute:
                                            Valuta valuta = GetSelectedItem() as Valuta;
                                            if (valuta == null) return;

                                            // Valuta edits copy Aktivan from the panel-built
                                            // object, which the first phase always sets to true.
                                            DataEvvarenMain.Valuta val = context.Valuta.Single(dr => dr.Id == valuta.Id);
                                            val.Naziv = (_selected as Valuta).Naziv;
                                            val.Oznaka = (_selected as Valuta).Oznaka;
                                            val.ValutaKnjizenja = (_selected as Valuta).ValutaKnjizenja;
                                            val.ZakonskaSifraValute = (_selected as Valuta).ZakonskaSifraValute;
                                            val.Aktivan = (_selected as Valuta).Aktivan;
                                            _newOrUpdatedRow = valuta;
                                            break;
                                        case EvvarenMaticni.ValuteApoeni:
                                            ValutaApoen valutaApoen = GetSelectedItem() as ValutaApoen;
                                            if (valutaApoen == null) return;

                                            ValutaApoen va = context.ValutaApoen.Single(dr => dr.Id == valutaApoen.Id);
                                            va.Valuta_Id = (_selected as ValutaApoen).Valuta_Id;
                                            va.Apoen = (_selected as ValutaApoen).Apoen;
                                            _newOrUpdatedRow = valutaApoen;
                                            break;
                                        case EvvarenMaticni.Funkcije:
                                            Funkcija funkcija = GetSelectedItem() as Funkcija;
                                            if (funkcija == null) return;

                                            Funkcija fuk = context.Funkcija.Single(dr => dr.Id == funkcija.Id);
                                            fuk.Naziv = (_selected as Funkcija).Naziv;
                                            _newOrUpdatedRow = funkcija;
                                            break;
                                        case EvvarenMaticni.RadnaMjesta:
                                            DjelatnikRadnoMjesto djelatnikRadnoMjesto = GetSelectedItem() as DjelatnikRadnoMjesto;
                                            if (djelatnikRadnoMjesto == null) return;

                                            DjelatnikRadnoMjesto drm = context.DjelatnikRadnoMjesto.Single(dr => dr.Id == djelatnikRadnoMjesto.Id);
                                            drm.Naziv = (_selected as DjelatnikRadnoMjesto).Naziv;
                                            _newOrUpdatedRow = djelatnikRadnoMjesto;
                                            break;
                                        case EvvarenMaticni.KategorijePoreza:
                                            KategorijaPoreza kategorijaPoreza = GetSelectedItem() as KategorijaPoreza;
                                            if (kategorijaPoreza == null) return;

                                            KategorijaPoreza kp = context.KategorijaPoreza.Single(dr => dr.Id == kategorijaPoreza.Id);
                                            kp.Opis = (_selected as KategorijaPoreza).Opis;
                                            _newOrUpdatedRow = kategorijaPoreza;
                                            break;
                                        case EvvarenMaticni.MjestaTroska:
                                            MjestoTroska mjestoTroska = GetSelectedItem() as MjestoTroska;
                                            if (mjestoTroska == null) return;

                                            // Aktivan is forced to true here rather than copied.
                                            MjestoTroska mt = context.MjestoTroska.Single(dr => dr.Id == mjestoTroska.Id);
                                            mt.Naziv = (_selected as MjestoTroska).Naziv;
                                            mt.Sifra = (_selected as MjestoTroska).Sifra;
                                            mt.OrganizacijskaJedinica_Id = (_selected as MjestoTroska).OrganizacijskaJedinica_Id;
                                            mt.Mjesto_Id = (_selected as MjestoTroska).Mjesto_Id;
                                            mt.Osnovno = (_selected as MjestoTroska).Osnovno;
                                            mt.Aktivan = true;
                                            _newOrUpdatedRow = mjestoTroska;
                                            break;
                                        case EvvarenMaticni.Djelatnici:
                                            DataEvvarenMain.Djelatnik djelatnik = GetSelectedItem() as DataEvvarenMain.Djelatnik;
                                            if (djelatnik == null) return;

                                            // The employee is looked up by the Id it is stored
                                            // under, taken from the grid item. The details row is
                                            // handled separately: before this phase through
                                            // DSDjelatnikInfo, and after SaveChanges through the
                                            // context.
                                            DataEvvarenMain.Djelatnik d = context.Djelatnik.Single(dr => dr.Id == djelatnik.Id);
                                            d.Id = (_selected as DataEvvarenMain.Djelatnik).Id;
                                            d.Ime = (_selected as DataEvvarenMain.Djelatnik).Ime;
                                            d.Prezime = (_selected as DataEvvarenMain.Djelatnik).Prezime;
                                            d.OrganizacijskaJedinica_Id = (_selected as DataEvvarenMain.Djelatnik).OrganizacijskaJedinica_Id;
                                            d.MjestoTroska_Id = (_selected as DataEvvarenMain.Djelatnik).MjestoTroska_Id;
                                            d.SifraOpcineGradaPrebivalista = (_selected as DataEvvarenMain.Djelatnik).SifraOpcineGradaPrebivalista;
                                            d.SifraOpcineGradaRadnogMjesta = (_selected as DataEvvarenMain.Djelatnik).SifraOpcineGradaRadnogMjesta;
                                            d.MjestoTroska_Id = (_selected as DataEvvarenMain.Djelatnik).MjestoTroska_Id;
                                            d.Inkasator = (_selected as DataEvvarenMain.Djelatnik).Inkasator;
                                            d.AktivanDjelatnik = (_selected as DataEvvarenMain.Djelatnik).AktivanDjelatnik;
                                            d.Aktivan = true;
                                            d.Adresa = (_selected as DataEvvarenMain.Djelatnik).Adresa;
                                            d.KucniBroj = (_selected as DataEvvarenMain.Djelatnik).KucniBroj;
                                            d.Mjesto_Id = (_selected as DataEvvarenMain.Djelatnik).Mjesto_Id;
                                            _newOrUpdatedRow = djelatnik;
                                            break;
                                        case EvvarenMaticni.PoslovniSubjekti:
                                            DataEvvarenMain.PoslovniSubjekt poslovniSubjekt = GetSelectedItem() as DataEvvarenMain.PoslovniSubjekt;
                                            if (poslovniSubjekt == null) return;

                                            // Aktivan is not among the copied fields, so editing a
                                            // business subject keeps its stored active flag.
                                            DataEvvarenMain.PoslovniSubjekt psub = context.PoslovniSubjekt.Single(dr => dr.Id == poslovniSubjekt.Id);
                                            psub.Naziv = (_selected as DataEvvarenMain.PoslovniSubjekt).Naziv;
                                            psub.Fax = (_selected as DataEvvarenMain.PoslovniSubjekt).Fax;
                                            psub.GSM = (_selected as DataEvvarenMain.PoslovniSubjekt).GSM;
                                            psub.NKD = (_selected as DataEvvarenMain.PoslovniSubjekt).NKD;
                                            psub.VrstaRacuna = (_selected as DataEvvarenMain.PoslovniSubjekt).VrstaRacuna;
                                            psub.Web = (_selected as DataEvvarenMain.PoslovniSubjekt).Web;
                                            psub.OIB = (_selected as DataEvvarenMain.PoslovniSubjekt).OIB;
                                            psub.Adresa = (_selected as DataEvvarenMain.PoslovniSubjekt).Adresa;
                                            psub.Email = (_selected as DataEvvarenMain.PoslovniSubjekt).Email;
                                            psub.DjelatnostNaziv = (_selected as DataEvvarenMain.PoslovniSubjekt).DjelatnostNaziv;
                                            psub.DjelatnostOznaka = (_selected as DataEvvarenMain.PoslovniSubjekt).DjelatnostOznaka;
                                            psub.KontaktOsoba = (_selected as DataEvvarenMain.PoslovniSubjekt).KontaktOsoba;
                                            psub.Mjesto_Id = (_selected as DataEvvarenMain.PoslovniSubjekt).Mjesto_Id;
                                            psub.Telefon = (_selected as DataEvvarenMain.PoslovniSubjekt).Telefon;
                                            _newOrUpdatedRow = poslovniSubjekt;
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The error is shown, but execution continues: save is still
                                    // set below, so SaveChanges runs for whatever fields were
                                    // copied before the exception.
                                    NXMsgBox.Show(ex.Message, "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
                                }

                                save = true;
                                break;
                            }
                    }

                    // Only reached after a completed Add or Edit switch. The SQL updates,
                    // SaveChanges, logging and follow-up work all happen here, in that order.
                    if (save)
                    {
                        #region slanje u robno i rjesavanje drugih veza

                        try
                        {
                            // When a cost centre is saved with Osnovno set, every other active
                            // cost centre loses the flag through a direct UPDATE on a separate
                            // connection. It runs before SaveChanges, so the row being saved is
                            // excluded by Id (Edit) or not yet in the table (Add). Example: active
                            // rows 3 and 7 with 3 flagged; editing 7 with the box ticked sets 3 to
                            // 0, then SaveChanges flags 7.
                            if (((_selected as DataEvvarenMain.MjestoTroska) != null) && (_mat == EvvarenMaticni.MjestaTroska) && (_selected as DataEvvarenMain.MjestoTroska).Osnovno == true)
                            {
                                using (SqlCommand cmd = new SqlCommand("", new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData)))
                                {
                                    cmd.CommandText = "UPDATE MjestoTroska set Osnovno = 0 where aktivan = 1 and Id <> @id";
                                    // In Edit mode the Id comes from the grid item held in
                                    // _newOrUpdatedRow. On Add the new row has no Id yet, so 0 is
                                    // passed, and 'Id <> 0' leaves every existing active row in
                                    // scope.
                                    cmd.Parameters.AddWithValue("@id", _dbActions == HelpEnums.DatabaseActions.Edit ? (_newOrUpdatedRow as DataEvvarenMain.MjestoTroska).Id : 0);
                                    cmd.Connection.Open();
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // The same rule applies to partner accounts but only within one
                            // partner: other active accounts of the saved account's partner lose
                            // Osnovni. This UPDATE runs and commits on its own connection, ahead
                            // of and separate from SaveChanges. A failure in either UPDATE is
                            // swallowed by its empty catch, and the save continues.
                            if (((_selected as DataEvvarenMain.PartnerRacun) != null) && (_mat == EvvarenMaticni.PartnerRacuni) && (_selected as DataEvvarenMain.PartnerRacun).Osnovni == true)
                            {
                                using (SqlCommand cmd = new SqlCommand("", new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData)))
                                {
                                    cmd.CommandText = "UPDATE PartnerRacun set Osnovni = 0 where aktivan = 1 and Partner_Id = @partnerId and Id <> @id";
                                    cmd.Parameters.AddWithValue("@id", _dbActions == HelpEnums.DatabaseActions.Edit ? (_newOrUpdatedRow as DataEvvarenMain.PartnerRacun).Id : 0);
                                    // A null Partner_Id is sent as DBNull. 'Partner_Id = NULL'
                                    // matches no row under standard SQL comparison, so then no
                                    // account is cleared.
                                    cmd.Parameters.AddWithValue("@partnerId", (object)(_selected as DataEvvarenMain.PartnerRacun).Partner_Id ?? DBNull.Value);
                                    cmd.Connection.Open();
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        #endregion

                        // Writes every add and every field change tracked by this context in one
                        // call. If it throws, the outer catch shows the error, the reload is
                        // skipped and _dbActions is kept. The direct UPDATEs above have already
                        // run by then.
                        context.SaveChanges();

                        // The log text starts with the action and the kind name, for example
                        // "Uređivanje zapisa Drzave". The switch appends the Id and a name, giving
                        // "Spremanje novog zapisa Mjesta, Id: 12, naziv: X". Kinds with no case,
                        // such as TecajneListe, are logged with the prefix only. The Id is read
                        // from _selected, which in Edit mode is the panel-built object.
                        string spremljeno = (_dbActions == HelpEnums.DatabaseActions.Add ? "Spremanje novog zapisa " : "Uređivanje zapisa ") + _mat.ToString();

                        try
                        {
                            switch (_mat)
                            {
                                case EvvarenMaticni.Banke:
                                    var lp = _selected as DataEvvarenMain.Banka;
                                    spremljeno += ", Id: " + lp.Id.ToString();
                                    break;
                                case EvvarenMaticni.Partneri:
                                    var px = _selected as DataEvvarenMain.Partner;
                                    spremljeno += ", Id: " + px.Id.ToString() + ", naziv: " + px.Sifra + " " + px.Naziv;
                                    break;
                                case EvvarenMaticni.Djelatnici:
                                    var px2 = _selected as DataEvvarenMain.Djelatnik;
                                    // The employee Id is the OIB string, so it is appended without
                                    // ToString. ImePrezime supplies the full name.
                                    spremljeno += ", Id: " + px2.Id + ", Ime i prezime: " + px2.ImePrezime;
                                    break;
                                case EvvarenMaticni.Drzave:
                                    var px3 = _selected as DataEvvarenMain.Drzava;
                                    spremljeno += ", Id: " + px3.Id.ToString() + ", naziv: " + px3.Naziv;
                                    break;
                                case EvvarenMaticni.Funkcije:
                                    var px4 = _selected as DataEvvarenMain.Funkcija;
                                    spremljeno += ", Id: " + px4.Id.ToString() + ", naziv: " + px4.Naziv;
                                    break;
                                case EvvarenMaticni.GrupePartnera:
                                    var px5 = _selected as DataEvvarenMain.PartnerGrupa;
                                    spremljeno += ", Id: " + px5.Id.ToString() + ", naziv: " + px5.Naziv;
                                    break;
                                case EvvarenMaticni.KategorijePoreza:
                                    var px6 = _selected as DataEvvarenMain.KategorijaPoreza;
                                    spremljeno += ", Id: " + px6.Id.ToString() + ", naziv: " + px6.Opis;
                                    break;
                                case EvvarenMaticni.Mjesta:
                                    var px7 = _selected as DataEvvarenMain.Mjesto;
                                    spremljeno += ", Id: " + px7.Id.ToString() + ", naziv: " + px7.Naziv;
                                    break;
                                case EvvarenMaticni.MjestaTroska:
                                    var px8 = _selected as DataEvvarenMain.MjestoTroska;
                                    spremljeno += ", Id: " + px8.Id.ToString() + ", naziv: " + px8.Naziv;
                                    break;
                                case EvvarenMaticni.OrganizacijskeJedinice:
                                    var px9 = _selected as DataEvvarenMain.OrganizacijskaJedinica;
                                    spremljeno += ", Id: " + px9.Id.ToString() + ", naziv: " + px9.Naziv;
                                    break;
                                case EvvarenMaticni.PartnerKontakti:
                                    var px10 = _selected as DataEvvarenMain.PartnerKontakt;
                                    spremljeno += ", Id: " + px10.Id.ToString() + ", naziv: " + px10.Naziv;
                                    break;
                                case EvvarenMaticni.PartnerLokacije:
                                    var px11 = _selected as DataEvvarenMain.PartnerLokacija;
                                    spremljeno += ", Id: " + px11.Id.ToString() + ", naziv: " + px11.Naziv;
                                    break;
                                case EvvarenMaticni.PoreznaMjesta:
                                    var px12 = _selected as DataEvvarenMain.PoreznoMjesto;
                                    spremljeno += ", Id: " + px12.Id.ToString() + ", naziv: " + px12.Naziv;
                                    break;
                                case EvvarenMaticni.PorezneIspostave:
                                    var px13 = _selected as DataEvvarenMain.PoreznaIspostava;
                                    spremljeno += ", Id: " + px13.Id.ToString() + ", naziv: " + px13.Naziv;
                                    break;
                                case EvvarenMaticni.PorezneStope:
                                    var px14 = _selected as DataEvvarenMain.PoreznaStopa;
                                    spremljeno += ", Id: " + px14.Id.ToString() + ", naziv: " + px14.Naziv;
                                    break;
                                case EvvarenMaticni.PoslovniSubbjektRacuni:
                                    var px15 = _selected as DataEvvarenMain.PoslovniSubjektRacun;
                                    spremljeno += ", Id: " + px15.Id.ToString() + ", naziv: " + px15.Naziv;
                                    break;
                                case EvvarenMaticni.PoslovniSubjekti:
                                    var px16 = _selected as DataEvvarenMain.PoslovniSubjekt;
                                    spremljeno += ", Id: " + px16.Id.ToString() + ", naziv: " + px16.Naziv;
                                    break;
                                case EvvarenMaticni.Valute:
                                    var px17 = _selected as DataEvvarenMain.Valuta;
                                    spremljeno += ", Id: " + px17.Id.ToString() + ", naziv: " + px17.Naziv;
                                    break;
                            }

                            // SaveLogMaticni receives the finished text. Any exception while
                            // building or writing the log line is swallowed here, after the data
                            // has already been saved.
                            SaveLogMaticni(spremljeno);
                        }
                        catch (Exception)
                        {
                        }

                        // Follow-up work by kind. Valute does nothing. Partneri calls
                        // SyncDataWithRobno with the current user's KorisnikID, taken from the
                        // static holder of whichever of the five listed applications is running;
                        // any other application skips the sync.
                        switch (_mat)
                        {
                            case EvvarenMaticni.Valute:
                                break;
                            case EvvarenMaticni.Partneri:
                                if (ZalnotecApp == VizitApplications.VizitRobnoPoslovanje)
                                {
                                    DataServiceMaticniPodaci.SyncDataWithRobno(EvvarenStatic.evvarenUser.KorisnikID);
                                }
                                else if (ZalnotecApp == VizitApplications.VizitProtokol)
                                {
                                    DataServiceMaticniPodaci.SyncDataWithRobno(ProtokolStatic.evvarenUser.KorisnikID);
                                }
                                else if (ZalnotecApp == VizitApplications.VelbeTia)
                                {
                                    DataServiceMaticniPodaci.SyncDataWithRobno(ERacunStatic.evvarenUser.KorisnikID);
                                }
                                else if (ZalnotecApp == VizitApplications.GarveVex)
                                {
                                    DataServiceMaticniPodaci.SyncDataWithRobno(PutniNaloziStatic.evvarenUser.KorisnikID);
                                }
                                else if(ZalnotecApp == VizitApplications.VizitHR)
                                {
                                    DataServiceMaticniPodaci.SyncDataWithRobno(HRStatic.evvarenUser.KorisnikID);
                                }
                                break;
                            // Employee details. On Add, a DjelatnikInfo row is created only now,
                            // after SaveChanges, linked by the OIB-based Id and written by its own
                            // SaveChanges. On Edit, the existing details row is reloaded and
                            // overwritten with the panel's workplace, title and IBAN. Any
                            // exception here is swallowed, including a missing details row on
                            // Edit.
                            case EvvarenMaticni.Djelatnici:
                                try
                                {
                                    if (_dbActions == HelpEnums.DatabaseActions.Add)
                                    {
                                        DjelatnikInfo info = new DjelatnikInfo();
                                        info.Aktivan = true;
                                        info.DjelatnikId = (_selected as DataEvvarenMain.Djelatnik).Id;

                                        try
                                        {
                                            // With no workplace selected, the 'as' cast gives null
                                            // and .Id throws. The catch leaves RadnoMjesto_Id
                                            // unset on Add, while the Edit branch below sets it to
                                            // null explicitly.
                                            info.RadnoMjesto_Id = ((obrada as DPDjelatnik).txtRadnoMjesto.SelectedItem as DjelatnikRadnoMjesto).Id;
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        info.Zvanje = (obrada as DPDjelatnik).txtZvanje.Text;
                                        info.Iban = (obrada as DPDjelatnik).txtIban.Text;
                                        context.DjelatnikInfo.Add(info);
                                        context.SaveChanges();
                                    }

                                    if (_dbActions == HelpEnums.DatabaseActions.Edit)
                                    {
                                        // FirstOrDefault gives null when no details row exists.
                                        // The next line then throws, and the empty catch around
                                        // this block ends the step.
                                        DjelatnikInfo info = context.DjelatnikInfo.Where(x => x.DjelatnikId == (_selected as DataEvvarenMain.Djelatnik).Id).FirstOrDefault();
                                        info.Aktivan = true;
                                        info.DjelatnikId = (_selected as DataEvvarenMain.Djelatnik).Id;

                                        try
                                        {
                                            info.RadnoMjesto_Id = ((obrada as DPDjelatnik).txtRadnoMjesto.SelectedItem as DjelatnikRadnoMjesto).Id;
                                        }
                                        catch (Exception)
                                        {
                                            info.RadnoMjesto_Id = null;
                                        }

                                        info.Zvanje = (obrada as DPDjelatnik).txtZvanje.Text;
                                        info.Iban = (obrada as DPDjelatnik).txtIban.Text;
                                        context.SaveChanges();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            default:
                                break;
                        }

                        // Records that data changed, for code outside this handler that reads
                        // PostojiPromjena.
                        PostojiPromjena = true;

                        // The reload, reset and refocus happen only after a completed save. Every
                        // early return above skips them, so the panel stays editable with the
                        // user's input.
                        LoadData();

                        // Setting _dbActions back to None after the reload makes another click on
                        // save return at the top until Add or Edit is chosen again.
                        // TextBoxEnabling(false) locks the panel to match.
                        _dbActions = DatabaseActions.None;
                        TextBoxEnabling(false);

                        SelectRowInDataGrid();

                        FocusHandling();

                        // When _spremiCloseParent is set, the hosting window gets DialogResult =
                        // true. In WPF that closes a window shown with ShowDialog, and it throws
                        // InvalidOperationException for a window that was not, which the outer
                        // catch would report.
                        if (_spremiCloseParent)
                        {
                            Window window = Window.GetWindow(this);

                            // Window.GetWindow returns null when this control is not inside a
                            // window, and then nothing is closed.
                            if (window != null)
                            {
                                window.DialogResult = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled inside either phase is turned into text by
                // ShowException with the label "WMaticni-> btnSave_Click" and shown. _dbActions is
                // not reset, so the user can retry.
                NXMsgBox.Show(ShowException(ex, true, "WMaticni-> btnSave_Click"), "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                // Runs on every path inside the try, including validation returns and Edit early
                // returns, so focus always goes back to the main data text box.
                FocusMainTextBoxForData();
            }
        }
    }
}
