/*
 * Validates master-data entry forms. Each public method takes field values, sometimes with WPF
 * combo boxes or check boxes, and adds one message line to the shared static _sb for each failed
 * rule, then hands it to CheckStringBuilder. That helper returns true when nothing was collected;
 * otherwise it shows every line in one NXMsgBox and returns false, so the bool the caller gets
 * means the form may be saved. Every check runs even after an earlier one fails, so the user sees
 * all problems at once. Because _sb is one static field replaced at the start of each validator,
 * it holds only the most recent call's messages.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using HelpManager;
using Evvaren.Validations;
using NXControlLibrary.UserControls;

namespace Evvaren.Validations
{
    public static class MaticniPodaciValidation
    {
        /// <summary>
        /// Shared by every validator in this class; each public validator assigns a fresh builder
        /// on entry, so messages from one call never carry into the next.
        /// </summary>
        public static StringBuilder _sb;  
        /// <summary>
        /// Empty tests use == String.Empty, so only a value exactly equal to "" fails, and a name
        /// of spaces passes. mjesto_id and oib are read through Length, so they must be non-null.
        /// </summary>
        public static bool BankeAddValidation(string naziv, string oib, string mjesto_id, string vodeciBroj, string adresa, string swift, ComboBox mjesto = null, bool novi = false)
        {
            _sb = new StringBuilder();      
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv banke!");

            // With the default null combo this check passes, so callers that pass only mjesto_id
            // get the id check alone.
            if (!CheckComboBoxValid(mjesto)) _sb.AppendLine("U polju mjesto postoji naziv, međutim program je uvidio da to nije postojeće mjesto!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati mjesto");

            if (mjesto_id.Length == 0) _sb.AppendLine("Potrebno je odabrati mjesto!");

            // An empty OIB skips validation; only a non-empty value is checked.
            if (oib.Length > 0 && !HelpBusinessMethods.CheckOIB(oib))
                _sb.AppendLine("Oib nije valjan!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// The start date is required; the stop date is optional, and the period is compared only
        /// when both are present.
        /// </summary>
        public static bool PoreznaStopaAddValidation(string naziv, DateTime? dtStart, DateTime? dtStop)
        {
            _sb = new StringBuilder();      
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv porezne stope!");

            if (!dtStart.HasValue) _sb.AppendLine("Potrebno je odabrati datum početka porezne stope!");

            // Start on day 5 and stop on day 3 adds the message; equal dates pass because only
            // start > end fails.
            if (dtStop != null && dtStart != null && !CheckDatePeriodValues(dtStart, dtStop))
                _sb.AppendLine("Datum krajnjeg perioda ne može biti manji od početnog!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// Returns false when either value is missing or start is later than end. Callers here
        /// guard against null first, so only the ordering matters for them.
        /// </summary>
        private static bool CheckDatePeriodValues(DateTime? start, DateTime? end)
        {
            if (start == null || end == null)
                return false;
            if (start > end)
                return false;
            return true;
        }

        /// <summary>
        /// A null id means nothing was selected; an id of 0 is not treated as missing.
        /// </summary>
        public static bool PoreznaMjestaAddValidation(string naziv, int? poreznaIspostavaID, string sifra, int? mjestoID)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv poreznog mjesta!");
            if (poreznaIspostavaID == null) _sb.AppendLine("Potrebno je odabrati poreznu ispostavu!");
            if (mjestoID == null) _sb.AppendLine("Potrebno je odabrati mjesto!");
            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        public static bool PorezneIspostaveAddValidation(string naziv)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv porezne ispostave!");
            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
        
        /// <summary>
        /// OIB is required and, when present, checked. The IBAN is optional, but when non-empty
        /// KontrolaIbanBroja validates it and the text it writes into error is appended unchanged.
        /// </summary>
        public static bool DjelatnikAddValidation(string oib, string ime, string prezime, ComboBox orgJedinica, string iban)
        {
            _sb = new StringBuilder();
            if (oib == String.Empty) _sb.AppendLine("Potrebno je upisati OIB!");
            if (oib != String.Empty && !HelpBusinessMethods.CheckOIB((oib))) _sb.AppendLine("OIB nije valjan!");
            if (iban != "")
            {
                string error = "";
                if (!HelpBusinessMethods.Iban.KontrolaIbanBroja(iban, ref error))
                    _sb.AppendLine(error);
            }
            if (ime == String.Empty) _sb.AppendLine("Potrebno je upisati ime!");
            if (prezime == String.Empty) _sb.AppendLine("Potrebno je upisati prezime");
           
            // If the user typed text without selecting an item, both this message and the
            // missing-selection message below are added.
            if (!CheckComboBoxValid(orgJedinica)) _sb.AppendLine("U polju orrganizacijska jedinica postoji naziv, međutim program je uvidio da to nije postojeća organizacijska jedinica!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati organizacijsku jedinicu");

            // orgJedinica must not be null: CheckComboBoxValid accepts null, but this line reads
            // SelectedItem directly.
            if (orgJedinica.SelectedItem == null) _sb.AppendLine("Potrebno je odabrati organizacijsku jedinicu!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
        /// <summary>
        /// naziv, vrstaRacuna and mjesto_id are required; OIB is optional and is validated only
        /// when not empty.
        /// </summary>
        public static bool PoslSubjektAddValidation(string naziv, string oib, string mjesto_id, string vrstaRacuna)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv!");
            if (vrstaRacuna == String.Empty) _sb.AppendLine("Potrebno je odabrati vrstu računa!");
            if (mjesto_id == String.Empty) _sb.AppendLine("Potrebno je odabrati mjesto!");
            if (oib != String.Empty && !HelpBusinessMethods.CheckOIB((oib))) _sb.AppendLine("OIB nije valjan!");
            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
        public static bool PoslSubRacunAddValidation(string naziv, string iban)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv!");
            if (iban == String.Empty) _sb.AppendLine("Potrebno je upisati IBAN!");
            // Unlike DjelatnikAddValidation, the IBAN goes to KontrolaIbanBroja without an
            // emptiness guard; on failure the text it writes into error is appended.
            string error = "";
            if (!HelpBusinessMethods.Iban.KontrolaIbanBroja(iban, ref error))
                _sb.AppendLine(error);

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
      
        /// <summary>
        /// Only null checks: any non-null list and currency pass.
        /// </summary>
        public static bool TecajneListeAddValidation(TecajnaListaMaster item, Valuta val)
        {
            _sb = new StringBuilder();
            if (item == null) _sb.AppendLine("Potrebno je odabrati tečajnu listu!");
            if (val == null) _sb.AppendLine("Potrebno je odabrati valutu!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        public static bool TecajneListeMasterAddValidation(DateTime? datum)
        {
            _sb = new StringBuilder();
            if (datum == null) _sb.AppendLine("Potrebno je odabrati datum!");
            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
        
        /// <summary>
        /// Requires naziv, sifra and mjesto_id, plus a valid OIB when one is given.
        /// </summary>
        public static bool PartneriAddValidation(string naziv, string sifra, string mjesto_id, string adresa = "", string oib = "", string telefon = "", string fax = "", string email = "", string web = "", ComboBox mjesto = null, bool novi = false)
        {
            _sb = new StringBuilder();

            // The combo check runs first, so its message heads the list when the typed place name
            // has no selected item.
            if (!CheckComboBoxValid(mjesto)) _sb.AppendLine("U polju mjesto postoji naziv, međutim program je uvidio da to nije postojeće mjesto!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati mjesto");

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv partnera!");

            if (sifra == String.Empty) _sb.AppendLine("Potrebno je upisati šifru!");

            if (oib.Length > 0 && !HelpBusinessMethods.CheckOIB(oib))
                _sb.AppendLine("Oib nije valjan!");

            if (mjesto_id == String.Empty) _sb.AppendLine("Potrebno je odabrati mjesto!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// All four values are required; each missing one adds its own line, in the order name,
        /// code, org unit, place.
        /// </summary>
        public static bool MjestaTroskaAddValidation(string naziv, string sifra, string mjesto_id, string orgJed_id)
        {
            _sb = new StringBuilder();

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv mjesta troška!");

            if (sifra == String.Empty) _sb.AppendLine("Potrebno je upisati šifru!");

            if (orgJed_id == String.Empty) _sb.AppendLine("Potrebno je odabrati org. jedinicu!");

            if (mjesto_id == String.Empty) _sb.AppendLine("Potrebno je odabrati mjesto!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// Only naziv and partner_id are required. partner_id defaults to "", so a caller that
        /// omits it always fails that check.
        /// </summary>
        public static bool PartnerKontaktiAddValidation(string naziv, string adresa = "", string telefon = "", string gsm = "", string email = "", string fax = "", string napomena = "", string partner_id = "", string partLok_id = "", string funkcija_id = "", string mjesto_id = "", ComboBox mjesto = null)
        {
            _sb = new StringBuilder();

            if (!CheckComboBoxValid(mjesto)) _sb.AppendLine("U polju mjesto postoji naziv, međutim program je uvidio da to nije postojeće mjesto!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati mjesto");

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv partner kontakta!");

            if (partner_id == String.Empty) _sb.AppendLine("Potrebno je odabrati partnera!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// naziv, adresa and partner_id are required; the place combo is checked only when
        /// supplied.
        /// </summary>
        public static bool PartnerLokacijeAddValidation(string naziv, string adresa, string partner_id, string telefon = "", string gsm = "", string email = "", string fax = "", string napomena = "", ComboBox mjesto = null)
        {
            _sb = new StringBuilder();

            if (!CheckComboBoxValid(mjesto)) _sb.AppendLine("U polju mjesto postoji naziv, međutim program je uvidio da to nije postojeće mjesto!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati mjesto");

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv partner lokacije!");

            if (adresa == String.Empty) _sb.AppendLine("Potrebno je upisati adresu partner lokacije!");

            if (partner_id == String.Empty) _sb.AppendLine("Potrebno je odabrati partnera!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        public static bool PartnerRacuniAddValidation(string naziv, string iban, string partner_id, string banka_id)
        {
            _sb = new StringBuilder();

            // Because of the else-if, ValidateBankAccount runs only on a non-empty IBAN, so at
            // most one IBAN message is added.
            if (iban == String.Empty) _sb.AppendLine("Potrebno je upisati IBAN partner racuna!");

            else if (!HelpBusinessMethods.Iban.ValidateBankAccount(iban))
                _sb.AppendLine("Iban broj nije ispravan");

            if (partner_id == String.Empty) _sb.AppendLine("Potrebno je odabrati partnera!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// Name and dialling code are required.
        /// </summary>
        public static bool DrzaveAddValidation(string naziv, string kod, string pozivniBroj)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv države!");

            if (pozivniBroj == String.Empty) _sb.AppendLine("Potrebno je upisati pozivni broj države!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// Only the name is required.
        /// </summary>
        public static bool MjestaAddValidation(string naziv, string zip, string pozivniBroj, string oznaka = "")
        {
            _sb = new StringBuilder();

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv mjesta!");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// The IBAN is optional here: Trim makes a value of only spaces count as empty and skip the
        /// check. iban itself must be non-null for Trim.
        /// </summary>
        public static bool PartnerRacuniValidation(string naziv, string iban)
        {
            _sb = new StringBuilder();

            if (iban.Trim().Length > 0)
            {
                string error = "";
                if (!HelpBusinessMethods.Iban.KontrolaIbanBroja(iban, ref error))
                    _sb.AppendLine(error);
            }

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }
       
        /// <summary>
        /// Code and name are required; the place combo is checked only when one is passed.
        /// </summary>
        public static bool OrganizacijskeJediniceAddValidation(string sifra, string naziv, ComboBox mjesto = null)
        {
            _sb = new StringBuilder();

            if (sifra == String.Empty) _sb.AppendLine("Potrebno je upisati šifru!");

            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv org.jedinice!");

            if (!CheckComboBoxValid(mjesto)) _sb.AppendLine("U polju mjesto postoji naziv, međutim program je uvidio da to nije postojeće mjesto!\r\nPreporuka: \r\n-Izbrisati tekst u polju mjesto\r\n-Odabrati mjesto");

            if (CheckStringBuilder(_sb)) return true;
            return false;
        }

        /// <summary>
        /// Exactly one of the three rate check boxes must be ticked. Buying and middle ticked give
        /// count 2 and the "only one" message; none ticked gives count 0 and the "choose one"
        /// message. Each IsChecked is cast to bool, so every box must have a non-null state.
        /// </summary>
        internal static bool TecListeZagBankeValidation(ComboBox banka, NXCheckBox kupovni, NXCheckBox srednji, NXCheckBox prodajni)
        {
            _sb = new StringBuilder();

            if (banka.SelectedItem == null) _sb.AppendLine("Potrebno je odabrati banku");
            int count = 0;

            if ((bool)kupovni.IsChecked)
                count++;
            if ((bool)srednji.IsChecked)
                count++;
            if ((bool)prodajni.IsChecked)
                count++;

            if (count == 0) _sb.AppendLine("Potrebno je odabrati koja vrijednost tečaja će se povlačiti!");
            if (count == 2 || count == 3) _sb.AppendLine("Potrebno je odabrati samo 1 vrijednost tečaja će se povlačiti!");

            if (CheckStringBuilder(_sb)) return true;
            return false;

        }
   
        /// <summary>
        /// Runs no checks, so the builder stays empty and the result is true with no message.
        /// </summary>
        public static bool PartnerGrupe_PartnerAddValidation(ComboBox partner, ComboBox partnergrupa)
        {
            _sb = new StringBuilder();
            if (CheckStringBuilder(_sb)) return true;
            return false;

        }
        public static bool GrupePartneraAddValidation(string naziv)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv grupe!");
            if (CheckStringBuilder(_sb)) return true;
            return false;

        }
        
        /// <summary>
        /// Name and currency code are required.
        /// </summary>
        public static bool ValuteAddValidation(string naziv, string oznaka)
        {
            _sb = new StringBuilder();
            if (naziv == String.Empty) _sb.AppendLine("Potrebno je upisati naziv valute!");
            if (oznaka == String.Empty) _sb.AppendLine("Potrebno je upisati oznaku valute!");
            if (CheckStringBuilder(_sb)) return true;
            return false;

        }
    
        /// <summary>
        /// Method that checks validation for combobox.
        /// </summary>
        /// <param name="cbo"></param>
        /// <returns>Is validation correct?</returns>
        private static bool CheckComboBoxValid(ComboBox cbo)
        {
            // Fails only when the combo has text but no selected item; a null combo or empty text
            // passes. Example: text "Spl" with SelectedItem null returns false.
            if (cbo != null && (cbo.Text != string.Empty && cbo.SelectedItem == null)) 
                return false;

            return true;
        }
        /// <summary>
        /// Any content counts as failure: the collected lines are shown and false is returned. An
        /// empty builder returns true and nothing is displayed. sb must be non-null.
        /// </summary>
        public static bool CheckStringBuilder(StringBuilder sb)
        {
            if (sb.Length > 0)
            {
                PrikaziPoruku(sb);
                return false;
            }
            return true;
        }

        //PORUKA U ZASEBNOJ METODI: PRAVILA BEZ WPF KONTROLA IZVRŠAVAJU SE I BEZ WPF-a (TESTOVI POD MONOM) DOK NEMA POGREŠKE
        private static void PrikaziPoruku(StringBuilder sb)
        {
                // The header line comes first, followed by the collected lines, each already
                // ending in a line break from AppendLine.
                NXMsgBox.Show("Podaci nisu ispravni : \r\n" + sb.ToString(), "Vizit", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }
}
