/*
 * After a record is created or updated, this code finds that record in the main data grid, selects
 * it and scrolls it into view, and it can also return keyboard focus to the grid. The field _mat
 * tells which kind of master data the grid currently shows. The field _newOrUpdatedRow holds the
 * record to locate. Each branch of the search loop casts both the grid item and that record to the
 * entity type matching _mat and compares their Id values. The pending record is cleared only after
 * a row has been selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Evvaren.Views.MaticniPodaci;
using System.Windows.Media.Animation;
using QuavaRo;
using DataManager;
using DataEvvarenMain;
using QuavaRo.ZalnotecMaticniEnums;
using VizitUserData;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;

using System.Windows.Threading;
using static NXControlLibrary.UserControls.NXCustomDataGrid;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Klasa za prikaz maticnih podataka.
    /// </summary>
    public partial class WMaticni :  
    UserControl, INotifyPropertyChanged
    {
        #region CREATE/UPDATE/DELETE

        /// <summary>
        /// Passes focus to the custom grid control's own FocusDataGrid, so keyboard navigation and
        /// shortcuts act on the grid rather than on whichever control last had focus.
        /// </summary>
        private void FocusHandling()
        {

            this.mainDataGridControl.FocusDataGrid();

            
        }
             
        /// <summary>
        /// Scans the grid's Items in display order for the first item whose Id equals the pending
        /// record's Id, then selects that row and scrolls to it. Rows are compared by Id, not by
        /// reference, so a freshly reloaded item still matches the record that was saved.
        /// </summary>
        private void SelectRowInDataGrid() 
        {
            // A null pending record means nothing was just created or updated, so the current
            // selection is left untouched.
            if (_newOrUpdatedRow != null)
            {
                // Stays 0 when no item matches, so the first row is selected instead. For example,
                // if the saved record has been filtered out of a 5-row grid, row 0 gets the
                // selection.
                int newRowIndex = 0;

                // The loop ends at the first match through break. Items holds whatever the grid
                // displays, so the order is the current sort order and not the order of insertion.
                foreach (var item in mainDataGridControl.CustDataGrid.Items)
                {
                    // _mat is tested before the cast in every branch. Because && short-circuits,
                    // an item is only cast to the entity type that belongs to the active
                    // master-data kind.
                    if (_mat == EvvarenMaticni.Banke && (item as Banka).Id == (_newOrUpdatedRow as Banka).Id)
                    {
                        // IndexOf gives this item's position within Items, and that position is
                        // what SelectedIndex and the Items indexer below expect.
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PoreznaMjesta && (item as PoreznoMjesto).Id == (_newOrUpdatedRow as PoreznoMjesto).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PorezneIspostave && (item as PoreznaIspostava).Id == (_newOrUpdatedRow as PoreznaIspostava).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Partneri && (item as Partner).Id == (_newOrUpdatedRow as Partner).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Drzave && (item as Drzava).Id == (_newOrUpdatedRow as Drzava).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PorezneStope && (item as PoreznaStopa).Id == (_newOrUpdatedRow as PoreznaStopa).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Djelatnici && (item as Djelatnik).Id == (_newOrUpdatedRow as Djelatnik).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Mjesta && (item as Mjesto).Id == (_newOrUpdatedRow as Mjesto).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Partneri && (item as Partner).Id == (_newOrUpdatedRow as Partner).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Djelatnici && (item as Djelatnik).Id == (_newOrUpdatedRow as Djelatnik).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }

                    // PARTNER POSTAVKE

                    else if (_mat == EvvarenMaticni.GrupePartnera && (item as PartnerGrupa).Id == (_newOrUpdatedRow as PartnerGrupa).Id)
                    {
                        // Partner-settings kinds such as partner groups, contacts, locations and
                        // accounts use the same Id comparison as the basic registers above.
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PartnerGrupa_Partneri && (item as DataEvvarenMain.PartnerGrupa_Partner).Id == (_newOrUpdatedRow as DataEvvarenMain.PartnerGrupa_Partner).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PartnerKontakti && (item as DataEvvarenMain.PartnerKontakt).Id == (_newOrUpdatedRow as DataEvvarenMain.PartnerKontakt).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PartnerLokacije && (item as DataEvvarenMain.PartnerLokacija).Id == (_newOrUpdatedRow as DataEvvarenMain.PartnerLokacija).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PartnerRacuni && (item as DataEvvarenMain.PartnerRacun).Id == (_newOrUpdatedRow as DataEvvarenMain.PartnerRacun).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.TecajneListe && (item as DataEvvarenMain.TecajnaLista).Id == (_newOrUpdatedRow as DataEvvarenMain.TecajnaLista).Id)
                    {
                        // Exchange-rate lists, their master rows and bank headers each have their
                        // own entity type, so each one needs a separate branch with its own cast.
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.TecajneListeMaster && (item as DataEvvarenMain.TecajnaListaMaster).Id == (_newOrUpdatedRow as DataEvvarenMain.TecajnaListaMaster).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.TecajneListeZagBanke && (item as DataEvvarenMain.TecajnaListaZaglavljeBanka).Id == (_newOrUpdatedRow as DataEvvarenMain.TecajnaListaZaglavljeBanka).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.Valute && (item as DataEvvarenMain.Valuta).Id == (_newOrUpdatedRow as DataEvvarenMain.Valuta).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.ValuteApoeni && (item as DataEvvarenMain.ValutaApoen).Id == (_newOrUpdatedRow as DataEvvarenMain.ValutaApoen).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.OrganizacijskeJedinice && (item as DataEvvarenMain.OrganizacijskaJedinica).Id == (_newOrUpdatedRow as DataEvvarenMain.OrganizacijskaJedinica).Id)
                    {
                        // Organisational units, cost centres, business subjects and tax categories
                        // follow the same pattern. Any new master-data kind needs its own branch
                        // here, or its rows fall back to selecting row 0.
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.MjestaTroska && (item as DataEvvarenMain.MjestoTroska).Id == (_newOrUpdatedRow as DataEvvarenMain.MjestoTroska).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                    else if (_mat == EvvarenMaticni.PoslovniSubjekti && (item as DataEvvarenMain.PoslovniSubjekt).Id == (_newOrUpdatedRow as DataEvvarenMain.PoslovniSubjekt).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }else if (_mat == EvvarenMaticni.KategorijePoreza && (item as DataEvvarenMain.KategorijaPoreza).Id == (_newOrUpdatedRow as DataEvvarenMain.KategorijaPoreza).Id)
                    {
                        newRowIndex = mainDataGridControl.CustDataGrid.Items.IndexOf(item);
                        break;
                    }
                }

                // Guards against an empty grid. With 0 items, newRowIndex 0 is not less than Count
                // 0, so the method returns before indexing into Items. In that case
                // _newOrUpdatedRow is not cleared, and a later call will search again.
                if (newRowIndex >= mainDataGridControl.CustDataGrid.Items.Count)
                    return;
                // Setting SelectedIndex makes the row the grid's current selection. ScrollIntoView
                // then scrolls the grid so the row is visible even if it sits far down the list.
                // For example, a match at index 3 of 5 items selects and reveals the fourth row.
                mainDataGridControl.CustDataGrid.SelectedIndex = newRowIndex;
                mainDataGridControl.CustDataGrid.ScrollIntoView(mainDataGridControl.CustDataGrid.Items[newRowIndex]);

                // Clearing the pending record means further calls do nothing until another record
                // is stored in it, so a later refresh does not pull the selection back to this
                // row.
                _newOrUpdatedRow= null;
            }
        }
        #endregion
    }

}
