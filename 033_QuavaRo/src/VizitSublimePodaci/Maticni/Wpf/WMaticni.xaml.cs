/*
 * Loads the rows for the current master-data mode (_mat) into the shared collection oc, then
 * rebinds the main data grid to a new CollectionView cv. That view is built over a list copy of
 * oc, so later changes to oc reach the grid only after another refresh. FilterDataByFilterRow is a
 * per-mode predicate that keeps child rows whose parent key matches the filter row, for example a
 * partner's locations, contacts or accounts. GetSelectedItem maps the grid's selection back to an
 * entity: for most modes it re-reads the row by Id from a fresh EvvarenDataContext with its
 * related entities loaded, and for a few it returns the grid object itself. The fields oc, cv,
 * _mat, the filter row and the grid control are shared with the rest of the partial class.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using Microsoft.Win32;
using System.Windows.Data;
using HelpManager;
using NXControlLibrary.UserControls;
using DataEvvarenMain;
using NXDeviznoPoslovanje;
using QuavaRo.VizitMaticniEnums;
using System.Data.Entity.Infrastructure;
using DataServiceMaticni;
using QuavaRo;
using System.Windows.Media.Animation;

namespace Evvaren.Views.MaticniPodaci
{
    //BANKE   TECAJNE LISTE   PORESKA MJESTA    DRZAVE   DJELATNICI   VALUTE     NAZIV/VRSTA/STOPA/RACUN   MJESTA   MJESTO TROSKA   PARTNERI    GRUPE    LOKACIJE    KONTAKTI    RACUNI  POSLOVNI SUBJEKTI
    public partial class WMaticni 
    {
        #region OFFLINE ACCESS
        //OVO JE OFFLINE REFRESH
        void OfflineRefreshData(IQueryable a = null)
        {
            //AKO IMAMO a I OC
            if (a != null && oc != null)
            {
                //RESETIRAJ STARI OC
                oc.Clear();
                // The query runs while it is enumerated here, one item at a time. If that fails
                // part-way, the message is shown and oc keeps only the items added before the
                // failure, and the block below still binds those to the grid.
                try
                {
                    //PROBAJ DA UBACIS SVE ITEM-OVE U OC
                    foreach (var item in a)
                    {
                        oc.Add(item as object);
                    }
                }
                catch (Exception ex) { NXMsgBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand); }
            }
            //AKO IMAMO OC
            if (oc != null)
            {
                //DEAKTIVIRAJ REFRESH USER CONTROLA
                mainDataGridControl.ReloadData = true;
                //BRISI CIJELI ItemSource
                mainDataGridControl.CustDataGrid.ItemsSource = null;
                //NOVI COLLECTION VIEW
                cv = (CollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
                //SETIRAJ I DODIJELI ITEMSOURCE
                mainDataGridControl.CustDataGrid.ItemsSource = cv.SourceCollection;
            }
        }

        void RefreshStuff()
        {            
            try
            {
                if (_filterRow != null && cv != null)
                {
                }
            }
            catch (Exception ex) { NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WMaticni -> RefreshStuff() method"), "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand); }
        }

        /// <summary>
        /// For the child-list modes, an item passes only when its parent foreign key equals the
        /// filter row's Id. For example, in PartnerLokacije with a filter Partner of Id 7, a
        /// location with Partner_Id 7 is kept and one with Partner_Id 8 is dropped.
        /// </summary>
        bool FilterDataByFilterRow(object item)
        {
            // Both the item and the filter row must be of the types each case casts to. An as-cast
            // of any other type gives null, and reading Id from it then throws a
            // NullReferenceException, which nothing in this method catches.
            switch (_mat)
            {
                case VizitMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                    var item11 = item as PartnerGrupa_Partner;
                    var item12 = _filterRow as Partner;
                    return item11.Partner_Id == item12.Id;
                case VizitMaticniEnum.EvvarenMaticni.PartnerLokacije:
                    var item211 = item as PartnerLokacija;
                    var item22 = FilterRow as Partner;
                    return item211.Partner_Id == item22.Id;
                // Exchange-rate rows are matched to their master list through
                // TecajnaListaMaster_ID rather than through a partner Id.
                case VizitMaticniEnum.EvvarenMaticni.TecajneListe:
                    var item31 = item as TecajnaLista;
                    var item32 = FilterRow as TecajnaListaMaster;
                    return item31.TecajnaListaMaster_ID == item32.Id;
                case VizitMaticniEnum.EvvarenMaticni.PartnerKontakti:
                    var item41 = item as PartnerKontakt;
                    var item42 = FilterRow as Partner;
                    return item41.Partner_Id == item42.Id;
                case VizitMaticniEnum.EvvarenMaticni.PartnerRacuni:
                    var item51 = item as PartnerRacun;
                    var item52 = FilterRow as Partner;
                    return item51.Partner_Id == item52.Id;
                // Partneri and ValuteApoeni let every item through, so their view shows all loaded
                // rows.
                case VizitMaticniEnum.EvvarenMaticni.Partneri:
                    return true;
                case VizitMaticniEnum.EvvarenMaticni.ValuteApoeni:
                    return true;
                // Any mode not listed here hides every item once this predicate is applied.
                default:
                    return false;
            }
        }


        #endregion

        #region GET SELECTED ITEM
        //GET SELECTED ITEM
        object GetSelectedItem()
        {
            //PROVJERI DA LI IMAMO BAR ITEM U DATAGRIDU
            if (mainDataGridControl.CustDataGrid.Items.Count == 0) return null;
            // returnValue stays null when _mat has no case below, when the selected row is not of
            // the cast type, or when the lookup fails.
            object returnValue = null;
            // A new context is opened on each call and disposed when the using block ends. Related
            // entities needed by callers are therefore loaded eagerly with Include before the
            // block exits, instead of being fetched later through that context.
            using (EvvarenDataContext dContext = new EvvarenDataContext(false))
            {
                // The index guard inside this try compares the grid's SelectedIndex with cv.Count:
                // with 5 rows in cv, an index of 5 makes 5 > 4 true and returns null. With no
                // selection, -1 never exceeds cv.Count - 1 unless cv is empty, and SelectedItem is
                // then null, so the case below leaves returnValue null. Any exception, such as
                // First() finding no row with that Id, is shown by the catch and leaves
                // returnValue null.
                try
                {
                    //NE VRACAS NIST AKO JE VISE INDEKSA OD SOURCE ITEM-A                     
                    if (mainDataGridControl.CustDataGrid.SelectedIndex > cv.Count - 1) { return null; }
                    //GET SELECTED ITEM
                    switch (_mat)
                    {
                        // The bank is re-read by Id with its Mjesto loaded, so the caller gets the
                        // current database row rather than the grid's copy.
                        case VizitMaticniEnum.EvvarenMaticni.Banke:
                            var Item01 = mainDataGridControl.CustDataGrid.SelectedItem as Banka;
                            if (Item01 != null)
                            {
                                returnValue = dContext.Banka.Where(x => x.Id == Item01.Id).Include(z => z.Mjesto).First();
                            }
                            break;
                        // This mode, PorezneIspostave and the two exchange-rate header modes below
                        // return the grid object as it is. They make no database round trip and
                        // load no related data.
                        case VizitMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                            returnValue = mainDataGridControl.CustDataGrid.SelectedItem as PoreznoMjesto;
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.PorezneIspostave:
                            returnValue = mainDataGridControl.CustDataGrid.SelectedItem as PoreznaIspostava;
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.Drzave:
                            var Item05 = mainDataGridControl.CustDataGrid.SelectedItem as Drzava;
                            if (Item05 != null)
                            {
                                returnValue = dContext.Drzava.Where(x => x.Id == Item05.Id).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.Djelatnici:
                            var Item06 = mainDataGridControl.CustDataGrid.SelectedItem as Djelatnik;
                            if (Item06 != null)
                            {
                                returnValue = dContext.Djelatnik.Where(x=> x.Id == Item06.Id).Include(x=>x.OrganizacijskaJedinica).Include(x=>x.MjestoTroska).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.Valute:
                            var Item07 = mainDataGridControl.CustDataGrid.SelectedItem as Valuta;
                            if (Item07 != null)
                            {
                                returnValue = dContext.Valuta.Where(x => x.Id == Item07.Id).First();
                            }
                            break;
                        // Only active business subjects are found. If the selected one has Aktivan
                        // set to false, First() throws, the catch reports it, and null is
                        // returned.
                        case VizitMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                            var Item08 = mainDataGridControl.CustDataGrid.SelectedItem as PoslovniSubjekt;
                            if (Item08 != null)
                            {
                                returnValue = dContext.PoslovniSubjekt.Where(x => x.Aktivan).Where(x => x.Id == Item08.Id).Include(z => z.Mjesto).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.PorezneStope:
                            var Item09 = mainDataGridControl.CustDataGrid.SelectedItem as PoreznaStopa;
                            if (Item09 != null)
                            {
                                returnValue = dContext.PoreznaStopa.Where(x=> x.Id == Item09.Id).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.KategorijePoreza:
                            var Item10 = mainDataGridControl.CustDataGrid.SelectedItem as KategorijaPoreza;
                            if (Item10 != null)
                            {
                                returnValue = dContext.KategorijaPoreza.Where(x => x.Id == Item10.Id).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.ValuteApoeni:
                            var Item13 = mainDataGridControl.CustDataGrid.SelectedItem as ValutaApoen;
                            if (Item13 != null)
                            {
                                returnValue = dContext.ValutaApoen.Where(x => x.Id == Item13.Id).Include(x => x.Valuta).First();
                            }
                            break;
                        // A place is returned with its Drzava, so callers can read the country
                        // without another query.
                        case VizitMaticniEnum.EvvarenMaticni.Mjesta:
                            var Item14 = mainDataGridControl.CustDataGrid.SelectedItem as Mjesto;
                            if (Item14 != null)
                            {
                                returnValue = dContext.Mjesto.Where(mj => mj.Id == Item14.Id).Include(x => x.Drzava).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.MjestaTroska:
                            var Item15 = mainDataGridControl.CustDataGrid.SelectedItem as MjestoTroska;
                            if (Item15 != null)
                            {
                                returnValue = dContext.MjestoTroska.Where(mj => mj.Id == Item15.Id).Include(x => x.Mjesto).Include(x=>x.OrganizacijskaJedinica).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.Partneri:
                            var Item16 = mainDataGridControl.CustDataGrid.SelectedItem as Partner;
                            if (Item16 != null)
                            {
                                returnValue = dContext.Partner.Where(part => part.Id == Item16.Id).Include(x => x.Mjesto).First();
                            }
                            break;
                        // Individual rate rows are re-read with their Valuta. Their master list in
                        // TecajneListeMaster comes straight from the grid instead.
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListe:
                            var Item17 = mainDataGridControl.CustDataGrid.SelectedItem as TecajnaLista;
                            if (Item17 != null)
                            {
                                returnValue = dContext.TecajnaLista.Where(tec => tec.Id == Item17.Id).Include(x => x.Valuta).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                            returnValue = mainDataGridControl.CustDataGrid.SelectedItem as TecajnaListaMaster;
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                            returnValue = mainDataGridControl.CustDataGrid.SelectedItem as TecajnaListaZaglavljeBanka;
                            break;
                        // The partner-group link row loads both sides, Partner and PartnerGrupa,
                        // so either end can be shown from the result.
                        case VizitMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                            var Item18 = mainDataGridControl.CustDataGrid.SelectedItem as PartnerGrupa_Partner;
                            if (Item18 != null)
                            {
                                returnValue = dContext.PartnerGrupa_Partner.Where(grp => grp.Id == Item18.Id).Include(x=>x.Partner).Include(x=>x.PartnerGrupa).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.GrupePartnera:
                            var Item19 = mainDataGridControl.CustDataGrid.SelectedItem as PartnerGrupa;
                            if (Item19 != null)
                            {
                                returnValue = dContext.PartnerGrupa.Where(gr => gr.Id == Item19.Id).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.PartnerLokacije:
                            var Item20 = mainDataGridControl.CustDataGrid.SelectedItem as PartnerLokacija;
                            if (Item20 != null)
                            {
                                returnValue = dContext.PartnerLokacija.Where(plok => plok.Id == Item20.Id).Include(x=>x.Partner).Include(x=>x.Mjesto).First();
                            }
                            break;
                        // Contacts load the most related data of any case: partner, partner
                        // location, function and place.
                        case VizitMaticniEnum.EvvarenMaticni.PartnerKontakti:
                            var Item21 = mainDataGridControl.CustDataGrid.SelectedItem as PartnerKontakt;
                            if (Item21 != null)
                            {
                                returnValue = dContext.PartnerKontakt.Where(x=> x.Id == Item21.Id).Include(x=>x.Partner).Include(x=>x.PartnerLokacija).Include(x=>x.Funkcija).Include(x=>x.Mjesto).First(); 
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.PartnerRacuni:
                            var Item22 = mainDataGridControl.CustDataGrid.SelectedItem as PartnerRacun;
                            if (Item22 != null)
                            {
                                returnValue = dContext.PartnerRacun.Where(x=> x.Id == Item22.Id).Include(x=>x.Partner).Include(x=>x.Banka).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                            var Item23 = mainDataGridControl.CustDataGrid.SelectedItem as OrganizacijskaJedinica;
                            if(Item23 != null)
                            {
                                returnValue = dContext.OrganizacijskaJedinica.Where(x=> x.Id == Item23.Id).Include(x=>x.Mjesto).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                            var Item24 = mainDataGridControl.CustDataGrid.SelectedItem as PoslovniSubjektRacun;
                            if (Item24 != null)
                            {
                                returnValue = dContext.PoslovniSubjektRacun.Where(x=> x.Id == Item24.Id).Include(x => x.Banka).First();
                            }
                            break;
                        case VizitMaticniEnum.EvvarenMaticni.Funkcije:
                            var Item25 = mainDataGridControl.CustDataGrid.SelectedItem as Funkcija;
                            if (Item25 != null)
                            {
                                returnValue = dContext.Funkcija.Where(x => x.Id == Item25.Id).First();
                            }
                            break;
                        // Work positions are re-read by Id without any related entities.
                        case VizitMaticniEnum.EvvarenMaticni.RadnaMjesta:
                            var Item26 = mainDataGridControl.CustDataGrid.SelectedItem as DjelatnikRadnoMjesto;
                            if (Item26 != null)
                            {
                                returnValue = dContext.DjelatnikRadnoMjesto.Where(x => x.Id == Item26.Id).First();
                            }
                            break;
                    }//END OF SWITCH
                }
                catch (Exception ex) { NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Maticni - > GetSelectedItem"), "Greška!"); }
                // This line runs after the lookup whether it succeeded or failed. It is skipped
                // only by the early returns for an empty grid or an out-of-range index.
                AddedNew = true;
            }//END OF USING
            // The result is either null or an entity read through a context that is already
            // disposed, with only the Included relations filled in.
            return returnValue;
        }
        #endregion
    }
}
