/*
 * Does the same currency, rate and amount coordination for Windows Forms controls: NumericTextBox
 * inputs, a DateTimePicker and an NXComboBoxForms combo. Handlers react to SelectedIndexChanged,
 * ValueChanged and TextChanged, stay idle until ActivateControls is true, and test Focused to tell
 * user edits from programmatic writes. SamoTecaj limits the class to fetching the rate, so neither
 * rate nor amount edits recompute anything. The EUR rule is narrower than in the WPF class: only a
 * flagged EUR before 2023 becomes a foreign currency, and HRK gets no special case.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using System;
using System.Text;
using System.Windows.Forms;

namespace NXDeviznoPoslovanje
{
    public class NXDeviznoControlMethodsForms
    {
        /// <summary>
        /// Aktivira kontrole u formi
        /// početna vrijednost ove propertija je false
        /// </summary>
        public bool ActivateControls { get; set; }

        public bool ValutaKnjizenja { get; set; }
        /// <summary>
        /// When true, currency and date changes skip the lookup unless the combo is focused. It is
        /// set by the lookup's catch block and restored to its entry value by a lookup that reaches
        /// the rate fetch.
        /// </summary>
        public bool NoCalculation { get; set; }
        public BankeTecListiEnum ZadanaBanka { get; set; }
        /// <summary>
        /// When true, the amount handlers return at once and the lookup sets only the rate.
        /// TxtIznos and TxtDevIznos also skip subscribing if it is already true when they are
        /// assigned.
        /// </summary>
        public bool SamoTecaj { get; set; }
        /// <summary>
        /// Konstruktor
        /// </summary>
        public NXDeviznoControlMethodsForms()
        {

            // Controls stay null here. Assign them through the properties before turning on
            // ActivateControls, since the handlers use them without null checks.
            ActivateControls = false;
        }
        /// <summary>
        /// Potrebno je dati osnovne kontrole forme za validaciju deviznog poslovanja valuta, vrIdnosti tečaja, te datuma
        /// posebna kontrola je i sam Iznos
        /// </summary>
        /// <param name="txtOdabirValute"></param>
        /// <param name="txtVrTecaja"></param>
        /// <param name="txtIznos"></param>
        /// <param name="datumDokumenta"></param>
        /// <param name="banka"></param>
        public NXDeviznoControlMethodsForms(NXControlLibrary.NXComboBoxForms txtOdabirValute, NumericTextBox txtVrTecaja,
            NumericTextBox txtIznos, NumericTextBox txtDevIznos, DateTimePicker datumDokumenta, 
            BankeTecListiEnum banka = BankeTecListiEnum.HNB)
        {
            // The properties attach the handlers while SamoTecaj still holds its default false, so
            // both amount handlers are subscribed here. Setting SamoTecaj later only makes them
            // return early.
            TxtOdabirValute = txtOdabirValute;
            TxtVrijednostTecaja = txtVrTecaja;
            TxtIznos = txtIznos;
            TxtDevIznos = txtDevIznos;
            DatumDokumenta = datumDokumenta;
            ActivateControls = false;
            NoCalculation = false;
            ZadanaBanka = banka;
            SamoTecaj = false;
        }
        NXComboBoxForms _txtOdabirValute;
        NumericTextBox _txtVrijednostTecaja, _txtIznos, _txtDevIznos;
        DateTimePicker _datumDokumenta;
        /// <summary>
        /// Odabir valute
        /// </summary>
        public NXComboBoxForms TxtOdabirValute
        {
            get { return _txtOdabirValute; }
            set
            {
                _txtOdabirValute = value;
                if (_txtOdabirValute != null)
                {
                    _txtOdabirValute.SelectedIndexChanged += txtValuta_SelectionChanged;

                }                
            }
        }
        /// <summary>
        /// Datum Dokumenta
        /// </summary>
        public DateTimePicker DatumDokumenta
        {
            get { return _datumDokumenta; }
            set
            {
                _datumDokumenta = value;
                if (_datumDokumenta != null)
                {
                    // A new date reruns the lookup, since the rate is fetched per date.
                    _datumDokumenta.ValueChanged += _datumDokumenta_ValueChanged;
                }

            }
        }

        private void _datumDokumenta_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!ActivateControls) return;
                txtValuta_SelectionChanged(null, null);                
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Tečaj
        /// </summary>
        public NumericTextBox TxtVrijednostTecaja
        {
            get { return _txtVrijednostTecaja; }
            set
            {
                _txtVrijednostTecaja = value;
                if (_txtVrijednostTecaja != null)
                {
                    _txtVrijednostTecaja.TextChanged += _txtVrijednostTecaja_TextChanged1;
                }
            }
        }
        private void _txtVrijednostTecaja_TextChanged1(object sender, EventArgs e)
        {
            // Only typing in the rate box recomputes the local amount. The lookup writes the rate
            // without focus and recalculates the amount itself.
            if (!TxtVrijednostTecaja.Focused) return;
            if (!SamoTecaj)
            {
                _txtDevIznos_TextChanged1(null, null);
            }
        }

        /// <summary>
        /// LoknalnoIznos
        /// </summary>
        public NumericTextBox TxtIznos
        {
            get { return _txtIznos; }
            set
            {
                _txtIznos = value;
                if (_txtIznos != null && !SamoTecaj)
                {
                    _txtIznos.TextChanged += _txtIznos_TextChanged1;
                }
            }
        }
        private void _txtIznos_TextChanged1(object sender, EventArgs e)
        {
            if (!ActivateControls) return;
            if (SamoTecaj) return;
            try
            {
                // The focus check keeps writes made by the foreign-amount handler from recomputing
                // the rate out of its own result.
                if (_txtIznos.Focused)
                {
                    // After 2022 the rate is foreign / local, e.g. 750 / 100 = 7.5; otherwise it
                    // is local / foreign, e.g. 753.45 / 100 = 7.5345. Both are rounded to six
                    // places. A zero amount throws and is only logged, keeping the old rate.
                    // DateTimePicker.Value is never null, so the date itself cannot fail here.
                    if (DatumDokumenta.Value.Year>2022)
                    {
                        _txtVrijednostTecaja.ValueAsDcm = Math.Round(_txtDevIznos.ValueAsDcm / _txtIznos.ValueAsDcm, 6);
                        return;
                    }
                    _txtVrijednostTecaja.ValueAsDcm = Math.Round(_txtIznos.ValueAsDcm/_txtDevIznos.ValueAsDcm, 6);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Devizni iznos
        /// </summary>
        public NumericTextBox TxtDevIznos
        {
            get { return _txtDevIznos; }
            set
            {
                _txtDevIznos = value;
                if (_txtDevIznos != null && !SamoTecaj)
                {
                    _txtDevIznos.TextChanged += _txtDevIznos_TextChanged1;
                }
            }
        }
        private void _txtDevIznos_TextChanged1(object sender, EventArgs e)
        {
            try
            {
                if (!ActivateControls) return;
                if (SamoTecaj) return;
                var tecaj = (_txtVrijednostTecaja.ValueAsDbl == 0) ? 0 : _txtVrijednostTecaja.ValueAsDbl;
                // After 2022, local = foreign / rate, e.g. 750 / 7.5 = 100.00, with rate 0 giving
                // 0. Before that, local = foreign × rate, e.g. 100 × 7.5345 = 753.45. Both results
                // are rounded to two places, and any exception is swallowed, leaving the amount
                // unchanged.
                if (_datumDokumenta.Value.Year > 2022)
                {
                    _txtIznos.ValueAsDbl = (tecaj == 0) ? 0 : Math.Round(_txtDevIznos.ValueAsDbl / tecaj, 2);
                }
                else
                {
                    _txtIznos.ValueAsDbl = Math.Round(_txtDevIznos.ValueAsDbl * tecaj, 2);
                    return;
                }
            }
            catch
            {
            }
        }

        private void _txtVrijednostTecaja_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!TxtVrijednostTecaja.Focused) return;
            if(!SamoTecaj){
                _txtDevIznos_TextChanged1(null, null);
            }            
        }

        private void _txtIznos_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!ActivateControls) return;
        }

        /// <summary>
        /// Ova metoda je okidač za obaveznu metodu koju ova klasa koristi - mora je imati
        /// joj forma, te njene inpute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        void txtValuta_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!ActivateControls) return;

                // Keeps the entry value of NoCalculation for restoring later. A pick made with the
                // combo focused counts as a user choice and runs even when blocked.
                var noCalc = NoCalculation;
                if (_txtOdabirValute.Focused)
                {
                    NoCalculation = false;
                }
                StringBuilder sb = new StringBuilder();
                // If no Valuta is selected, nothing changes.
                var valuta = _txtOdabirValute.SelectedItem as Valuta;

                if (valuta != null)
                {
                    if (NoCalculation == true) { return; }

                    ValutaKnjizenja = valuta.ValutaKnjizenja;
                    // Before 2023 a flagged EUR is treated as foreign. Every other case, HRK
                    // included, keeps the Valuta flag.
                    if ( (DatumDokumenta.Value.Year < 2023) && ValutaKnjizenja)
                    {
                        if (valuta.Oznaka.ToLower() == "eur")
                        {
                            ValutaKnjizenja = false;
                        }
                    }
                    else
                    {
                        if (valuta.Oznaka.ToLower() == "eur")
                        {
                            ValutaKnjizenja = valuta.ValutaKnjizenja;                            
                        }
                    }

                    // For the booking currency no rate is fetched. Apart from the EUR case below,
                    // the rate and foreign amount go to zero and the method returns.
                    if (ValutaKnjizenja)
                    {
                        //PRILAGODBA KOD EURA
                        if (valuta.Oznaka.ToLower() == "eur")
                        {
                            if (DatumDokumenta.Value.Year < 2023)
                            {
                                _txtVrijednostTecaja.ValueAsDbl = 1;
                                TxtIznos.ValueAsDcm = (TxtDevIznos.ValueAsDcm);
                                return;
                            }
                            else
                            {
                                _txtVrijednostTecaja.ValueAsDbl = 0;
                                TxtDevIznos.ValueAsDcm = decimal.Zero;
                                return;
                            }
                        }
                        _txtVrijednostTecaja.ValueAsDbl = 0;
                        TxtDevIznos.ValueAsDcm = decimal.Zero;
                        return;
                    }

                    var banka = HNBAPIRoutes.HNBInternaSifraBanke;

                    if ((ZadanaBanka == BankeTecListiEnum.NONE) || (ZadanaBanka == BankeTecListiEnum.HNB) )
                    {
                        banka = HNBAPIRoutes.HNBInternaSifraBanke;
                    }
                    // Uses the picker's date even when the picker is unchecked. Lookup messages
                    // collect in sb and are shown once after the rate is set.
                    var tecaj = DSTecajneListe.GetTecajByValutaID((int)valuta.Id, _datumDokumenta.Value, ref sb, banka);

                    // Null gives 0. A stored zero refreshes the day's HNB list once, but only
                    // while the picker is checked, and then looks up again: a positive rate is
                    // used, null gives 0, and other results or a failed refresh give 1. Errors
                    // during the refresh are ignored.
                    if (tecaj == null)
                    {
                        _txtVrijednostTecaja.ValueAsDbl = 0;
                    }
                    else if (tecaj.Value == 0)
                    {
                        try
                        {
                            if (_datumDokumenta.Checked )
                            {
                                if (NXDeviznoClass.AzurirajTecajnuListuZaDan(_datumDokumenta.Value, BankeTecListiEnum.HNB, null, false))
                                {
                                    sb.Clear();
                                    tecaj = DSTecajneListe.GetTecajByValutaID((int)valuta.Id, _datumDokumenta.Value, ref sb, banka);
                                    if (tecaj == null)
                                    {
                                        _txtVrijednostTecaja.ValueAsDbl = 0;
                                    }
                                    else if (tecaj > 0)
                                    {
                                        _txtVrijednostTecaja.ValueAsDbl = tecaj.Value;
                                    }
                                    else
                                    {
                                        _txtVrijednostTecaja.ValueAsDbl = 1;
                                    }
                                }
                                else
                                {
                                    _txtVrijednostTecaja.ValueAsDbl = 1;
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    else _txtVrijednostTecaja.ValueAsDbl = tecaj.Value;

                    if (sb.Length > 0)
                    {
                        NXMsgBox.Show(sb.ToString());
                    }
                    // With SamoTecaj the local amount is left as it is after the rate changes.
                    if (!SamoTecaj)
                    {
                        _txtDevIznos_TextChanged1(null, null);
                    }

                    // Restores the entry value, so a focused pick runs despite a block without
                    // lifting it.
                    NoCalculation = noCalc;
                }
            }
            catch (Exception)
            {
                // Hides NXLoad, sets NoCalculation so that unfocused lookups return early until
                // the flag is reset, and zeroes the rate.
                NXLoad.Hide();
                this.NoCalculation = true;
                _txtVrijednostTecaja.ValueAsDbl = 0;
            }
        }
        /// <summary>
        /// Metoda koja samo osvježava tečaj 
        /// bindaju se promjene iznosa
        /// </summary>
        public void RefreshTecaj()
        {
            try
            {
                // Reruns the lookup as if the currency had changed. Errors are caught inside the
                // handler, so this warning shows only if that catch block throws.
                txtValuta_SelectionChanged(null, null);
            }
            catch
            {
                NXMsgBox.Show("Tečaj nije uspješno ažuriran!", "Tečaj!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
    }

}
