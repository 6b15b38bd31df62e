/*
 * Static entry point for document (Dokument) records. Each method builds a new DokumentiService,
 * with its own data context, and passes the call through. GetForCombo also binds a WPF ComboBox to
 * the loaded list. GetAll hands back an IQueryable, so its query runs only when enumerated, as in
 * GetForCombo's ToList. The static list and ComboBox fields keep the last bound state, shared by
 * all callers.
 */
using DataEvvarenMain;
using System.Linq;
using System.Collections.Generic;

namespace DataServiceFinancijsko
{
    public class DSDokumenti
    {
        public enum DocumentType
        {
            ulazni,izlazni,interni
        }

        /// <summary>
        /// Holds the documents last loaded by GetForCombo; each call replaces it rather than adding
        /// to it.
        /// </summary>
        static List<Dokument> listaDokumenata = new List<Dokument>();
        static System.Windows.Controls.ComboBox txtKnjigDokument;
        /// <summary>
        /// Loads the active documents anew on every call and makes cbo the shared ComboBox that
        /// shows them.
        /// </summary>
        public static void GetForCombo(System.Windows.Controls.ComboBox cbo, System.Windows.Controls.Button btn)
        {
            txtKnjigDokument = cbo;
            // ReverseChargeDok is nullable and the equality test is false for null, so only
            // documents explicitly marked false are listed.
            listaDokumenata = DSDokumenti.GetAll().Where(x=>x.ReverseChargeDok==false).ToList();
            txtKnjigDokument.ItemsSource = listaDokumenata;
            // The ComboBox shows each document's Naziv, and its SelectedValue is the document Id.
            txtKnjigDokument.DisplayMemberPath = "Naziv";
            txtKnjigDokument.SelectedValuePath = "Id";
        }

        public static IQueryable<Dokument> GetAll(bool onlyActive = true)
        {
            DokumentiService service = new DokumentiService();
            return service.GetAll(onlyActive);
        }

        public static Dokument GetDefault(bool ulazni)
        {
            DokumentiService service = new DokumentiService();
            return service.GetDefault(ulazni);
        }

        public static Dokument GetById(int id)
        {
            DokumentiService service = new DokumentiService();
            return service.GetById(id);
        }

        public static bool AddDokument(Dokument item)
        {
            DokumentiService service = new DokumentiService();
            return service.AddDokument(item);
        }

        public static bool Update(Dokument item)
        {
            DokumentiService service = new DokumentiService();
            return service.Update(item);
        }

        public static Dokument GetDokumentByExtSifra(string extSifra)
        {
            DokumentiService service = new DokumentiService();
            return service.GetDokumentByExtSifra(extSifra);
        }

        /// <summary>
        /// Returns the new document's Id, or null when no suitable book type exists or saving
        /// fails; predujam selects a non-starting book.
        /// </summary>
        public static int? CreateDokumentWithExtSifraAndNazivForURA(string extSifra, string nazivDokumenta, bool predujam = false)
        {
            DokumentiService service = new DokumentiService();
            return service.CreateDokumentWithExtSifraAndNazivForURA(extSifra, nazivDokumenta, predujam);
        }

        public static int? CreateDokumentWithExtSifraAndNazivForIRA(string extSifra, string nazivDokumenta, bool predujam = false)
        {
            DokumentiService service = new DokumentiService();
            return service.CreateDokumentWithExtSifraAndNazivForIRA(extSifra, nazivDokumenta, predujam);
        }



        public static int? GetIzlazniDokumentReverseCharge()
        {
            return new DokumentiService().GetIzlazniDokumentReverseCharge();
        }

        public static Dokument GetUlazniIzlazniInterniDokument(DocumentType vrsta)
        {
            DokumentiService service = new DokumentiService();
            return service.GetUlazniIzlazniInterniDokument(vrsta);
        }
    }
}
