/*
 * Loads the rows for one kind of master data into the control's grid. LoadData picks a query based
 * on the _mat value and builds it on a fresh EvvarenDataContext; for banks it takes the query from
 * DSBanke instead. It hands the query to OfflineRefreshData, then enables the grid and calls
 * RefreshStuff. Most kinds show only rows whose Aktivan flag is set, usually sorted by Naziv.
 * Several child kinds read _oneRowLoad and _filterRow: with a parent row set they show only that
 * parent's children, with no parent row they pass null, and otherwise they show every active row.
 */
using HelpManager;
using NXControlLibrary.UserControls;
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;
using VizitUserData;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Fills the grid for the current _mat kind. The fields _mat, _oneRowLoad, _filterRow and
        /// ZalnotecApp are read by the branches, so they must hold their intended values before the
        /// call. Each call creates its own data context, so each reload starts from a context with
        /// no tracked entities.
        /// </summary>
        public void LoadData()
        {
            // All loading sits in one try, so a failed query, sync or cast is reported through the
            // message box at the end instead of reaching the caller. In that case execution skips
            // the lines after the switch, so the grid is not re-enabled and RefreshStuff is not
            // called.
            try
            {
                // The queries below are only composed on this context here. LINQ to Entities sends
                // a query to the database when it is enumerated, and nothing in this method
                // enumerates them.
                EvvarenDataContext pdc = new EvvarenDataContext(true);
                // Each case makes at most one OfflineRefreshData call, choosing the entity set,
                // the related entities to load, the Aktivan filter and the sort order for that
                // kind.
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                        {
                            // Banks come from DSBanke.GetAll(true) rather than from pdc, so this
                            // case does not use the local context and applies no filter or sort of
                            // its own.
                            IQueryable<Banka> itemsBanke = DSBanke.GetAll(true);
                            OfflineRefreshData(itemsBanke);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                        {
                            // Countries: only active ones, alphabetical by Naziv.
                            var itemsDRZAV = (from x in pdc.Drzava
                                              where x.Aktivan
                                              orderby x.Naziv
                                              select x);
                            OfflineRefreshData(itemsDRZAV);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                        {
                            // Include loads each place's Drzava together with the place in the
                            // same query instead of leaving it to be fetched separately.
                            var itemsMJEST = (from x in pdc.Mjesto.Include(x => x.Drzava)
                                              where x.Aktivan
                                              orderby x.Naziv
                                              select x);
                            OfflineRefreshData(itemsMJEST);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                        {
                            // Employees bring their OrganizacijskaJedinica and MjestoTroska along
                            // and are sorted by Prezime, not by Naziv as most other kinds are.
                            var itemsDJELATNIK = (from x in pdc.Djelatnik.Include(x => x.OrganizacijskaJedinica).Include(x => x.MjestoTroska)
                                                  where x.Aktivan
                                                  orderby x.Prezime
                                                  select x);
                            OfflineRefreshData(itemsDJELATNIK);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                        {
                            // Sorted by Sifra first; Naziv only decides the order among tax places
                            // that share the same Sifra.
                            var itemsiPORMJE = (from x in pdc.PoreznoMjesto
                                                where x.Aktivan
                                                orderby x.Sifra, x.Naziv
                                                select x);
                            OfflineRefreshData(itemsiPORMJE);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                        {
                            var itemsiPORISP = (from x in pdc.PoreznaIspostava
                                                where x.Aktivan
                                                orderby x.Naziv
                                                select x);
                            OfflineRefreshData(itemsiPORISP);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
                        {
                            // The three conditions here cover every combination of _oneRowLoad and
                            // _filterRow exactly once, so exactly one of them runs. With a parent
                            // row, that row is expected to be a KategorijaPoreza, and its Id
                            // limits the rates to that category, with the category loaded on each
                            // rate.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var kat = _filterRow as KategorijaPoreza;
                                var itemsPORSTOPE = pdc.PoreznaStopa.Where(por => por.KategorijaPorezaId == kat.Id && por.Aktivan).Include(x => x.KategorijaPoreza);
                                OfflineRefreshData(itemsPORSTOPE);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                // One-row mode with no parent selected passes null to
                                // OfflineRefreshData in place of a query.
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                // Outside one-row mode every active rate is listed, unsorted and
                                // without the Include of KategorijaPoreza used by the filtered
                                // query.
                                var itemsPORSTOPE = (from x in pdc.PoreznaStopa
                                                     where x.Aktivan
                                                     select x);
                                OfflineRefreshData(itemsPORSTOPE);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                        {
                            // Before partners are read, DSPartner.SyncDataWithRobno runs with the
                            // KorisnikID of the user held in the static class that belongs to the
                            // current application. The five applications are checked in turn, and
                            // if ZalnotecApp matches none of them no sync is made.
                            if (ZalnotecApp == VizitApplications.Evvaren)
                                DSPartner.SyncDataWithRobno(EvvarenStatic.evvarenUser.KorisnikID);
                            else if (ZalnotecApp == VizitApplications.MaterijalnoFinancijskoPoslovanje)
                                DSPartner.SyncDataWithRobno(ProtokolStatic.evvarenUser.KorisnikID);
                            else if (ZalnotecApp == VizitApplications.UlazniRacuni)
                                DSPartner.SyncDataWithRobno(ERacunStatic.evvarenUser.KorisnikID);
                            else if (ZalnotecApp == VizitApplications.HumanRecources)
                                DSPartner.SyncDataWithRobno(HRStatic.evvarenUser.KorisnikID);
                            else if (ZalnotecApp == VizitApplications.PutniNalozi)
                                DSPartner.SyncDataWithRobno(PutniNaloziStatic.evvarenUser.KorisnikID);

                            // For a PartnerGrupa parent, the ids of partners linked to that group
                            // through PartnerGrupa_Partner are collected first. Then the active
                            // partners with one of those ids are selected, sorted by Naziv. For
                            // example, with links (group 3, partner 8) and (group 3, partner 9)
                            // and group 3 selected, partners 8 and 9 are shown if both are active.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var pg = _filterRow as PartnerGrupa;
                                var partners = (from pgp in pdc.PartnerGrupa_Partner
                                                where pgp.GrupaPartnera_Id == pg.Id
                                                select pgp.Partner_Id);
                                // Only the partner's own Aktivan flag is checked here. The link
                                // rows in PartnerGrupa_Partner are used whatever their Aktivan
                                // value.
                                var itemsPART = (from pr in pdc.Partner.Include(x => x.Mjesto)
                                                 where partners.ToList().Contains(pr.Id) && pr.Aktivan
                                                 orderby pr.Naziv
                                                 select pr);
                                OfflineRefreshData(itemsPART);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                // The full partner list also loads Dokument, which the
                                // group-filtered query above does not include.
                                var itemsPART = (from x in pdc.Partner.Include(x => x.Mjesto).Include(x => x.Dokument)
                                                 where x.Aktivan
                                                 orderby x.Naziv
                                                 select x);
                                OfflineRefreshData(itemsPART);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                        {
                            // Business subjects: active ones with their Mjesto, sorted by Naziv.
                            var itemsPOSLSUBJ = (from x in pdc.PoslovniSubjekt.Include(x => x.Mjesto)
                                                 where x.Aktivan
                                                 orderby x.Naziv
                                                 select x);
                            OfflineRefreshData(itemsPOSLSUBJ);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
                        {
                            // Functions are the only query built on pdc without an Aktivan filter,
                            // so inactive functions appear as well.
                            var itemsiFUNKC = (from x in pdc.Funkcija
                                               orderby x.Naziv
                                               select x);
                            OfflineRefreshData(itemsiFUNKC);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
                        {
                            // Work places: active DjelatnikRadnoMjesto rows sorted by Naziv.
                            var itemRD = (from x in pdc.DjelatnikRadnoMjesto
                                          where x.Aktivan
                                          orderby x.Naziv
                                          select x);
                            OfflineRefreshData(itemRD);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                        {
                            // For a TecajnaListaMaster parent, only that list's active rate rows
                            // are shown, sorted by currency name through the loaded Valuta
                            // navigation.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var teclist = _filterRow as TecajnaListaMaster;
                                var itemTecL = (from x in pdc.TecajnaLista.Include(x => x.Valuta)
                                                where x.Aktivan && x.TecajnaListaMaster_ID == teclist.Id
                                                orderby x.Valuta.Naziv
                                                select x);
                                OfflineRefreshData(itemTecL);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                var itemTecL = (from x in pdc.TecajnaLista.Include(x => x.Valuta)
                                                where x.Aktivan
                                                orderby x.Valuta.Naziv
                                                select x);
                                OfflineRefreshData(itemTecL);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                        {
                            // Master lists are loaded only in one-row mode with a
                            // TecajnaListaZaglavljeBanka parent, newest Datum first. In the other
                            // two combinations this case makes no OfflineRefreshData call.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var item = _filterRow as TecajnaListaZaglavljeBanka;
                                var itemTecLM = (from x in pdc.TecajnaListaMaster
                                                 where x.Aktivan && x.TecListaBanka_Id == item.Id
                                                 orderby x.Datum descending
                                                 select x);
                                OfflineRefreshData(itemTecLM);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                        {
                            // Bank headers: all active rows, with no sort order applied.
                            var itemTecLZB = (from x in pdc.TecajnaListaZaglavljeBanka
                                              where x.Aktivan
                                              select x);
                            OfflineRefreshData(itemTecLZB);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                        {
                            // This is the reverse view of the group links. For a Partner parent it
                            // lists that partner's active memberships, with both Partner and
                            // PartnerGrupa loaded, sorted by group name.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var part = _filterRow as Partner;
                                var itemsPART = (from pgp in pdc.PartnerGrupa_Partner.Include(x => x.Partner).Include(x => x.PartnerGrupa)
                                                 where pgp.Partner_Id == part.Id && pgp.Aktivan
                                                 orderby pgp.PartnerGrupa.Naziv
                                                 select pgp);
                                OfflineRefreshData(itemsPART);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                var itemsPART = (from pgp in pdc.PartnerGrupa_Partner.Include(x => x.Partner).Include(x => x.PartnerGrupa)
                                                 where pgp.Aktivan
                                                 orderby pgp.PartnerGrupa.Naziv
                                                 select pgp);
                                OfflineRefreshData(itemsPART);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                        {
                            // Partner groups: active ones sorted by Naziv.
                            var itemspartgr = (from gr in pdc.PartnerGrupa
                                               where gr.Aktivan
                                               orderby gr.Naziv
                                               select gr);
                            OfflineRefreshData(itemspartgr);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
                        {
                            // For a Partner parent, the locations also load each place's Drzava.
                            // The unfiltered list below loads Mjesto only.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var part = _filterRow as Partner;
                                var itemsPART = (from plok in pdc.PartnerLokacija.Include(x => x.Partner).Include(x => x.Mjesto).Include(x => x.Mjesto.Drzava)
                                                 where plok.Partner_Id == part.Id && plok.Aktivan
                                                 orderby plok.Naziv
                                                 select plok);
                                OfflineRefreshData(itemsPART);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                var itemsPART = (from plok in pdc.PartnerLokacija.Include(x => x.Partner).Include(x => x.Mjesto)
                                                 where plok.Aktivan
                                                 orderby plok.Naziv
                                                 select plok);
                                OfflineRefreshData(itemsPART);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
                        {
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var partner = _filterRow as Partner;
                                // Filtered contacts load Mjesto with its Drzava, the Partner, the
                                // Funkcija together with its PartnerKontakt collection, and the
                                // PartnerLokacija. An Include on a path such as x.Mjesto.Drzava
                                // loads every entity along that path.
                                var itemsPART = (from pkont in pdc.PartnerKontakt.Include(x => x.Mjesto).Include(x => x.Mjesto.Drzava).Include(x => x.Partner).Include(x => x.Funkcija.PartnerKontakt).Include(x => x.PartnerLokacija)
                                                 where pkont.Partner_Id == partner.Id && pkont.Aktivan
                                                 orderby pkont.Naziv
                                                 select pkont);
                                OfflineRefreshData(itemsPART);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                // The unfiltered query gets Mjesto through the Mjesto.Drzava path
                                // and loads Funkcija itself rather than Funkcija.PartnerKontakt.
                                var itemsPART = (from pkont in pdc.PartnerKontakt.Include(x => x.Partner).Include(x => x.Mjesto.Drzava).Include(x => x.PartnerLokacija).Include(x => x.Funkcija)
                                                 where pkont.Aktivan
                                                 orderby pkont.Naziv
                                                 select pkont);
                                OfflineRefreshData(itemsPART);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
                        {
                            // For a Partner parent, that partner's active bank accounts are shown
                            // with Banka and Partner loaded, sorted by Naziv. The unfiltered query
                            // uses the same includes and sort.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var partner = _filterRow as Partner;
                                var itemsPART = (from prac in pdc.PartnerRacun.Include(x => x.Banka).Include(x => x.Partner)
                                                 where prac.Partner_Id == partner.Id && prac.Aktivan
                                                 orderby prac.Naziv
                                                 select prac);
                                OfflineRefreshData(itemsPART);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                var itemsPART = (from prac in pdc.PartnerRacun.Include(x => x.Banka).Include(x => x.Partner)
                                                 where prac.Aktivan
                                                 orderby prac.Naziv
                                                 select prac);
                                OfflineRefreshData(itemsPART);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.Valute:
                        {
                            // Currencies: all active ones, with no sort order applied.
                            var itemsValute = (from x in pdc.Valuta
                                               where x.Aktivan
                                               select x);
                            OfflineRefreshData(itemsValute);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
                        {
                            // Shows the denominations of one Valuta parent, or all active
                            // denominations; neither query is sorted.
                            if (_oneRowLoad && _filterRow != null)
                            {
                                var valuta = _filterRow as Valuta;
                                var itemsVal = (from val in pdc.ValutaApoen.Include(x => x.Valuta)
                                                where val.Valuta_Id == valuta.Id && val.Aktivan
                                                select val);
                                OfflineRefreshData(itemsVal);
                            }
                            if (_oneRowLoad && _filterRow == null)
                            {
                                OfflineRefreshData(null);
                            }
                            if (!_oneRowLoad)
                            {
                                var itemsVal = (from val in pdc.ValutaApoen.Include(x => x.Valuta)
                                                where val.Aktivan
                                                select val);
                                OfflineRefreshData(itemsVal);
                            }
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                        {
                            // Organisational units: active ones with their Mjesto, sorted by
                            // Naziv.
                            var itemsOrgJed = (from x in pdc.OrganizacijskaJedinica.Include(x => x.Mjesto)
                                               where x.Aktivan
                                               orderby x.Naziv
                                               select x);
                            OfflineRefreshData(itemsOrgJed);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                        {
                            // Cost centres: active ones with Mjesto and OrganizacijskaJedinica
                            // loaded, sorted by Naziv.
                            var itemsMJEST = (from x in pdc.MjestoTroska.Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica)
                                              where x.Aktivan
                                              orderby x.Naziv
                                              select x);
                            OfflineRefreshData(itemsMJEST);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                        {
                            // Tax categories, unsorted. KategorijaPoreza is the parent type the
                            // PorezneStope case expects to find in _filterRow.
                            var itemsKAT = (from x in pdc.KategorijaPoreza
                                            where x.Aktivan
                                            select x);
                            OfflineRefreshData(itemsKAT);
                            break;
                        }
                    case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                        {
                            // Business subject accounts: active ones with their Banka, sorted by
                            // Naziv.
                            var itemsPoslSRac = (from x in pdc.PoslovniSubjektRacun.Include(x => x.Banka)
                                                 where x.Aktivan
                                                 orderby x.Naziv
                                                 select x);
                            OfflineRefreshData(itemsPoslSRac);
                            break;
                        }
                    // An unlisted _mat value makes no OfflineRefreshData call, yet the grid is
                    // still enabled and RefreshStuff still runs.
                    default:
                        break;
                }

                // This line is reached on every path through the switch that does not throw,
                // including cases that made no OfflineRefreshData call.
                mainDataGridControl.CustDataGrid.IsEnabled = true;

                // Runs once per call that does not throw, after the switch has made its
                // OfflineRefreshData call, if any.
                RefreshStuff();

            }
            catch (Exception ex)
            {
                // The error is shown as a modal OK box with the hand icon, using text built by
                // HelpLogData.ShowException. The exception is not rethrown, so the caller gets no
                // sign that the load failed.
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WOsnovni -> LoadData()"), "Zalnotec", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
