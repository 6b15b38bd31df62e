/*
 * Looks up exchange rates and manages active exchange-rate rows, and wires a WPF combo box and
 * button to a popup picker for choosing one. Every data method first calls HandleContext, which
 * replaces the shared static context, so each call queries through a new context and entities or
 * queries returned earlier stay tied to the context of their own call. The rate lookups normalise
 * the date and return null for a booking currency. Otherwise they find the active list header for
 * that exact day and bank code and pick one rate column from that header's row for the currency.
 * Failures return 0 and append a message to the caller's StringBuilder instead of throwing.
 */
using System;
using System.Data.Entity;
using System.Linq;
using DataEvvarenMain;
using NXControlLibrary.Extensions;

namespace DataServiceMaticni
{
    /// <summary>
    /// Klasa za upravljanje stavkama tečajne liste i dohvat tečaja za određenu valutu i datum
    /// </summary>
    public static class DSTecajneListe
    {
        /// <summary>
        /// Shared by every method and replaced on each call through HandleContext, so it holds only
        /// the context of the most recent call.
        /// </summary>
        private static EvvarenDataContext db;

        public static TecajnaLista GetById(int ID)
        {
            HandleContext();
            return db.TecajnaLista.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Valuta).FirstOrDefault();
        }
        /// <summary>
        /// State shared by the combo handlers: the loaded items, the combo that last raised an
        /// event, and the popup passed to the most recent GetForCombo call.
        /// </summary>
        private static System.Collections.Generic.List<TecajnaLista> listaTecajneListe = new System.Collections.Generic.List<TecajnaLista>();
        private static System.Windows.Controls.ComboBox txtTecajnaLista = new System.Windows.Controls.ComboBox();
        private static System.Windows.Controls.Button btnAddTecajnaLista = new System.Windows.Controls.Button();
        private static NXControlLibrary.UserControls.NXWindow _popupTecajnaLista = null;

        /// <summary>
        /// Returns null when no conversion is needed, 0 with a message in error when no rate is
        /// found or anything throws, and otherwise the chosen rate. A call with four arguments
        /// binds here rather than to the overload that takes srednjiTecaj, because that one would
        /// need its default substituted.
        /// </summary>
        public static double? GetTecajByValutaID(int valutaID, DateTime? datum, ref System.Text.StringBuilder error, string BankaSifra = "HNB")
        {
            try
            {
                HandleContext();
                bool kupovniTecaj = false;
                bool srednjiTecaj = false;

                // The time part is dropped so that a time of day in the argument does not take
                // part in the exact date comparison of the header query below.
                if (!datum.HasValue)
                    datum = DateTime.Today;
                else
                    datum = datum.Value.Date;

                // If GetById gives null here, the property access below throws into the catch, and
                // the method returns 0 with the generic message.
                var valuta = DSValute.GetById(valutaID);

                // A booking currency whose code is not EUR (in any letter case) always returns
                // null. A EUR booking currency returns null only for dates in 2023 or later, so
                // for a day in 2022 it still goes on to the rate lookup.
                if (valuta.ValutaKnjizenja)
                {
                    if (valuta.Oznaka.ToLower() == "eur")
                    {
                        if (datum.Value.Year >= 2023)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                }

                // Takes the first active header for that exact day whose bank header code equals
                // BankaSifra, and loads the bank header with it because its default flags decide
                // which rate column is returned.
                TecajnaListaMaster tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum.Value && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();

                if (tecLista == null)
                {
                    error.AppendLine("Nije pronađena tečajna lista na dan! Potrebno je upisati tečaj!");
                    return 0;
                }

                kupovniTecaj = tecLista.TecajnaListaZaglavljeBanka.KupovniTecajDefault;
                srednjiTecaj = tecLista.TecajnaListaZaglavljeBanka.SrednjiTecajDefault;
                bool prodajniTecaj = tecLista.TecajnaListaZaglavljeBanka.ProdajniTecajDefault;

                // The row must be active and belong to the header just found; a missing row
                // returns 0 with its own message.
                TecajnaLista listaT = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tecLista.Id && x.Valuta_Id == valutaID).FirstOrDefault();
                if (listaT == null)
                {
                    error.AppendLine("Nije pronađena tečajna vrijednost za odabranu valutu!");
                    return 0;
                }
               
                // The middle-rate flag is checked before the buying-rate flag, and when neither is
                // set the selling rate is returned. Example: SrednjiTecajDefault false and
                // KupovniTecajDefault true returns KupovniTecaj.
                if (srednjiTecaj)
                    return (double)listaT.SrednjiTecaj;
                else if (kupovniTecaj)
                    return (double)listaT.KupovniTecaj;
                else
                    return (double)listaT.ProdajniTecaj;

            }
            catch (Exception ex)
            {
                // Any exception ends here and is reported only through error, so callers can tell
                // it from a missing rate only by the message text.
                error.AppendLine("Došlo je do pogreške prilikom dohvata tečaja...");
                return 0;
            }
        }


        /// <summary>
        /// Attach makes the fresh context track the passed entity so Remove can mark it deleted,
        /// and SaveChanges then deletes the row. An entity still tracked by an earlier context
        /// cannot be attached to this one.
        /// </summary>
        public static void Delete(TecajnaLista item)
        {
            HandleContext();
            db.TecajnaLista.Attach(item);
            db.TecajnaLista.Remove(item);
            db.SaveChanges();
        }
        /// <summary>
        /// Marks the row inactive instead of deleting it, so GetById, GetAll and the rate lookups
        /// stop returning it. The lookup ignores Aktivan, and First throws when no row has the
        /// given Id.
        /// </summary>
        public static void Deactivate(TecajnaLista item)
        {
            HandleContext();
            TecajnaLista i = db.TecajnaLista.Where(x => x.Id == item.Id).First();

            if (i != null)
                i.Aktivan = false;

            db.SaveChanges();
        }

        /// <summary>
        /// Returns an unexecuted query bound to the context created here, ordered by currency name;
        /// it runs when enumerated, as by ToList in GetForCombo.
        /// </summary>
        public static IQueryable<TecajnaLista> GetAll()
        {
            HandleContext();
            return db.TecajnaLista.Where(x => x.Aktivan).Include(x => x.Valuta).OrderBy(x => x.Valuta.Naziv);
        }

        /// <summary>
        /// Binds the combo to the active rows, showing each currency's name, and hooks Enter and
        /// the button to the popup. The lambdas set txtTecajnaLista to their own combo before
        /// calling the shared handlers, but the popup field holds only the one passed last.
        /// </summary>
        public static void GetForCombo(System.Windows.Controls.ComboBox cbo, System.Windows.Controls.Button btn, NXControlLibrary.UserControls.NXWindow popup)
        {
            _popupTecajnaLista = popup;
            cbo.KeyDown += (s, e) => { txtTecajnaLista = cbo; Key_down(s, e); };
            listaTecajneListe = GetAll().ToList();
            btn.Click += (s, e) => { txtTecajnaLista = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaTecajneListe;
            cbo.DisplayMemberPath = "Valuta.Naziv";
            txtTecajnaLista = cbo;
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Enter with a rate row already selected sends Tab to move on, and Enter with no row
        /// selected opens the popup. Both mark the key handled. Btn_Click does not read its
        /// arguments, so it can be called with nulls.
        /// </summary>
        private static void Key_down(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (txtTecajnaLista.SelectedItem is TecajnaLista)
                {
                    HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    e.Handled = true;
                }
                else
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Shows the popup's user control modally in a new window and, on a true dialog result,
        /// reloads the list and selects the row the popup reports. The main window is switched off
        /// before showing and on again afterwards, whatever the result.
        /// </summary>
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_popupTecajnaLista == null) return;

            var uc = _popupTecajnaLista.UserControl;
            // A WPF element can have only one parent, so the control is detached before the new
            // window hosts it.
            uc.Parent.RemoveChild(uc);
            var window = new NXControlLibrary.UserControls.NXWindow(uc, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            window.ShowDialog();


            if (window.DialogResult.HasValue)
                if (window.DialogResult.Value)
                {
                    listaTecajneListe = GetAll().ToList();
                    // Setting ItemsSource to null before assigning the new list forces the combo
                    // to rebind, since a List raises no change notifications.
                    txtTecajnaLista.ItemsSource = null;
                    txtTecajnaLista.ItemsSource = listaTecajneListe;
                    txtTecajnaLista.DisplayMemberPath = "Valuta.Naziv";
                    // SelectedRow is read by name from the popup's control; when it is null
                    // nothing is selected and no Tab is sent.
                    var res = window.UserControl.GetPropValue("SelectedRow");
                    if (res != null)
                    {
                        txtTecajnaLista.SelectedItem = res;
                        txtTecajnaLista.Text = res.GetPropValue("Valuta.Naziv").ToString();

                        HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    }
                }

            HelpMethods.HelpSystem.MainWindowOn();
        }

        /// <summary>
        /// Performs the same lookup as the overload above, with two differences. Every booking
        /// currency returns null regardless of date. Passing srednjiTecaj true returns the middle
        /// rate even when the bank header defaults to another column; with false, the header flags
        /// decide in the order middle, buying, then selling.
        /// </summary>
        public static double? GetTecajByValutaID(int valutaID, DateTime? datum, ref System.Text.StringBuilder error, string BankaSifra, bool srednjiTecaj = false)
        {
            try
            {
                HandleContext();
                bool kupovniTecaj = false;
                var sre = false;

                if (!datum.HasValue)
                    datum = DateTime.Today;
                else
                    datum = datum.Value.Date;

                var valuta = DSValute.GetById(valutaID);

                if (valuta.ValutaKnjizenja)
                {
                    return null;
                }

                TecajnaListaMaster tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum.Value && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();

                if (tecLista == null)
                {
                    error.AppendLine("Nije pronađena tečajna lista na dan! Potrebno je upisati tečaj!");
                    return 0;
                    
                }

                kupovniTecaj = tecLista.TecajnaListaZaglavljeBanka.KupovniTecajDefault;
                sre = tecLista.TecajnaListaZaglavljeBanka.SrednjiTecajDefault;
                bool prodajniTecaj = tecLista.TecajnaListaZaglavljeBanka.ProdajniTecajDefault;

                TecajnaLista listaT = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tecLista.Id && x.Valuta_Id == valutaID).FirstOrDefault();
                if (listaT == null)
                {
                    error.AppendLine("Nije pronađena tečajna vrijednost za odabranu valutu!");
                    return 0;
                }

                if (srednjiTecaj)
                    return (double)listaT.SrednjiTecaj;
                else if (sre)
                    return (double)listaT.SrednjiTecaj;
                else if (kupovniTecaj)
                    return (double)listaT.KupovniTecaj;
                else
                    return (double)listaT.ProdajniTecaj;

            }
            catch (Exception ex)
            {
                error.AppendLine("Došlo je do pogreške prilikom dohvata tečaja...");
                return 0;
            }
        }
    }
}
