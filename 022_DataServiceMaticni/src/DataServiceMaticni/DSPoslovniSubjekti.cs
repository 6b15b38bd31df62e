/*
 * Manages business subjects (PoslovniSubjekt): it fetches, adds, updates, deactivates and deletes
 * them, and reads the tax place code of the first one. It also wires a WPF ComboBox plus button
 * for choosing a subject or adding one through a modal form. Each data method first replaces the
 * static db field with a new EvvarenDataContext. GetAll and GetById return only active rows, while
 * GetPoslovniSubjekt and GetPoslovniSubjektSifraIspostave take the first row of the table whatever
 * its Aktivan flag. GetForCombo stores the popup and hooks the handlers; Key_down and the button
 * both lead to Btn_Click, which reloads the list after a successful form.
 */
using DataEvvarenMain;
using DataServiceMaticni.HelpMethods;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
   public static class DSPoslovniSubjekti
    {
        private static EvvarenDataContext db;
        /// <summary>
        /// List bound to the combo; it is reloaded after the form closes with success.
        /// </summary>
        private static List<PoslovniSubjekt> listaPoslovniSubjekti = new List<PoslovniSubjekt>();
        /// <summary>
        /// Combo that the last KeyDown or Click came from; the handlers set it before calling in.
        /// </summary>
        private static ComboBox txtPoslovniSubjekt = new ComboBox();
        private static Button btnAddPoslovniSubjekt = new Button();
        /// <summary>
        /// Popup form used by Btn_Click; it stays null until GetForCombo runs, and Btn_Click then
        /// returns at once.
        /// </summary>
        static NXWindow _popupPoslovniSubjekti = null;
        public static void Delete(PoslovniSubjekt item)
        {
            HandleContext();
            // Attach puts the caller's entity into the new context so Remove deletes it by key.
            // Errors reach the caller.
            db.PoslovniSubjekt.Attach(item);
            db.PoslovniSubjekt.Remove(item);
            db.SaveChanges();

        }

        /// <summary>
        /// Marks the subject inactive rather than removing it, so active-only lookups skip it.
        /// </summary>
        public static void Deactivate(PoslovniSubjekt item)
        {
            HandleContext();
            var poslikSubjekt = db.PoslovniSubjekt.Where(x => x.Id == item.Id).First();
            if (poslikSubjekt != null)
            {
                poslikSubjekt.Aktivan = false;
            }
            db.SaveChanges();

        }

        public static PoslovniSubjekt GetPoslovniSubjekt()
        {


            try { 
            HandleContext(); 
            // Takes the first subject with its Mjesto, with no Aktivan filter or ordering. On
            // failure the message is written to the console and null is returned.
            var item = db.PoslovniSubjekt.Include(x => x.Mjesto).FirstOrDefault();
            return item;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public static bool AddPoslovniSubjekt(PoslovniSubjekt item)
        {
            try
            {
                HandleContext();
                db.PoslovniSubjekt.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Resolves the first subject's PoreznoMjestoID to that tax place's Sifra. An empty string
        /// means there is no subject or no matching tax place; null means the lookup threw.
        /// </summary>
        public static string GetPoslovniSubjektSifraIspostave()
        {
            try
            {
                HandleContext();
                string val = string.Empty;
               var ps = db.PoslovniSubjekt.Include(x => x.Mjesto).FirstOrDefault();
                if (ps != null)
                {
                   var pm = db.PoreznoMjesto.Where(x=>x.Id==ps.PoreznoMjestoID).FirstOrDefault();
                   if(pm != null)
                    {
                        val= pm.Sifra;
                    }
                }
                return val;
            }
            catch
            {

                return null;
            }
           
            
                
                    
            
        }
        public static IQueryable<PoslovniSubjekt> GetAll()
        {
            HandleContext();

            // Returns a deferred query tied to the context created here. It runs only when
            // enumerated, for example by ToList in GetForCombo.
            return db.PoslovniSubjekt.Where(x=>x.Aktivan == true).Include(x => x.Mjesto).OrderBy(x=>x.Naziv);

        }
        public static PoslovniSubjekt GetById(int ID)
        {
            HandleContext();
            return db.PoslovniSubjekt.Where(x => x.Aktivan == true && x.Id == ID).Include(x => x.Mjesto).FirstOrDefault();
        }
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPoslovniSubjekti = popup;

            // Setting the shared combo field inside the handler makes Key_down act on the combo
            // that raised the event.
            cbo.KeyDown += (s, e) => { txtPoslovniSubjekt = cbo; Key_down(s, e); };
            listaPoslovniSubjekti =  GetAll().ToList();
            btn.Click += (s, e) => { txtPoslovniSubjekt = cbo; Btn_Click(s, e); };
            
            cbo.ItemsSource =listaPoslovniSubjekti;
            cbo.DisplayMemberPath = "Naziv";
            txtPoslovniSubjekt = cbo;

        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// Return with nothing of type PoslovniSubjekt selected opens the add form; otherwise focus
        /// stays on the combo.
        /// </summary>
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(txtPoslovniSubjekt.SelectedItem is PoslovniSubjekt))
                {

                    Btn_Click(null, null);
                }
                else
                {
                    txtPoslovniSubjekt.Focus();
                }
            }

        }
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_popupPoslovniSubjekti == null)
            {
                return;
            }
            var uc = _popupPoslovniSubjekti.UserControl;
            // A WPF element can have only one parent, so the form's user control is removed from
            // its current one before the new NXWindow hosts it.
            uc.Parent.RemoveChild(uc);
            var window = new NXWindow(uc, isPopupWindow: false, formName: "1", isFormLayoutXMLParnet: true);
            // The main window is switched off while the modal form is open and switched on again
            // after it closes, whatever the result.
            HelpSystem.MainWindowOff();
            window.ShowDialog();
            if (window.DialogResult != null)
            {
                if (window.DialogResult == true)
                {
                    listaPoslovniSubjekti = GetAll().ToList();
                    // Resetting ItemsSource to null makes the combo drop its old items before it
                    // binds the reloaded list.
                    txtPoslovniSubjekt.ItemsSource = null;
                    txtPoslovniSubjekt.ItemsSource = listaPoslovniSubjekti;
                    txtPoslovniSubjekt.DisplayMemberPath = "Naziv";
                    // If the form reports a SelectedRow, the combo selects it and shows its Naziv,
                    // and a Tab then moves focus on.
                    if (window.UserControl.GetPropValue("SelectedRow") != null)
                    {
                        var selectedObject = window.UserControl.GetPropValue("SelectedRow");
                        txtPoslovniSubjekt.SelectedItem = selectedObject;
                        txtPoslovniSubjekt.Text = (selectedObject.GetPropValue("Naziv")).ToString();
                        HelpSystem.SendKey(Key.Tab);



                    }





                }
            }
            HelpSystem.MainWindowOn();
        }

        /// <summary>
        /// Loads the stored subject by Id and copies the listed fields from ps onto it. Properties
        /// not listed, such as Aktivan, keep their stored values. Returns false when no subject has
        /// that Id or when saving throws.
        /// </summary>
        public static bool Update(PoslovniSubjekt ps)
        {
            try
            {
                HandleContext();
               var psPromjena =   db.PoslovniSubjekt.Where(x => x.Id == ps.Id).FirstOrDefault();
                if (psPromjena == null)
                {
                    return false;
                }
                psPromjena.Naziv = ps.Naziv;   
                psPromjena.DjelatnostOznaka = ps.DjelatnostOznaka;
                psPromjena.Email = ps.Email;
                psPromjena.Fax = ps.Fax;
                psPromjena.GSM = ps.GSM;
                psPromjena.KontaktOsoba = ps.KontaktOsoba;
                psPromjena.Logo = ps.Logo;
                psPromjena.Mjesto_Id = ps.Mjesto_Id;
                psPromjena.AdresaKucniBroj = ps.AdresaKucniBroj;
                psPromjena.NKD = ps.NKD;
                psPromjena.OIB = ps.OIB;
                psPromjena.Telefon = ps.Telefon;
                psPromjena.VrstaRacuna = ps.VrstaRacuna;
                psPromjena.Web = ps.Web;
                psPromjena.Adresa = ps.Adresa;
                psPromjena.PoreznoMjestoID = ps.PoreznoMjestoID;
                psPromjena.AdresaBroj = ps.AdresaBroj;
                psPromjena.PodnozjeIspisa = ps.PodnozjeIspisa;
                psPromjena.PoreznaOznaka = ps.PoreznaOznaka;
                psPromjena.DjelatnostNaziv = ps.DjelatnostNaziv;
                psPromjena.PodrucjeDjelatnosti = ps.PodrucjeDjelatnosti;
                psPromjena.JeObrt = ps.JeObrt;
                db.SaveChanges();
                return true;
            }
            catch
            {

                return false;
            }
        }
    }

}
