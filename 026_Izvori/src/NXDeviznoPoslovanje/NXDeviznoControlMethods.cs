/*
 * Keeps a WPF form's currency combo box, exchange-rate box, local amount, foreign amount and
 * document date consistent with each other. Assigning a control through its property subscribes a
 * handler to it, and the handlers do no work until ActivateControls is true. Picking a currency or
 * changing the date fetches the stored rate for that date through DSTecajneListe. When the stored
 * rate is zero it asks NXDeviznoClass to refresh that day's list, and then recomputes the local
 * amount from the foreign one. Editing the rate also recomputes the local amount, while typing the
 * local amount derives the rate instead; the formulas change direction for documents dated after
 * 2022.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DataServiceMaticni;
using DataEvvarenMain;
using NXControlLibrary.UserControls;

namespace NXDeviznoPoslovanje
{
    /// <summary>
    /// One instance serves one set of controls, and every handler reads the same flags, so a value
    /// set on one path changes what the others do. For example, NoCalculation set after a failed
    /// lookup affects later lookups.
    /// </summary>
    public class NXDeviznoControlMethods
    {
        /// <summary>
        /// Aktivira kontrole u formi
        /// početna vrijednost ove propertija je false
        /// </summary>
        public bool ActivateControls { get; set; }

        /// <summary>
        /// Overwritten on each currency lookup from the selected Valuta, adjusted by the EUR and
        /// HRK rules in the lookup. When it ends up true, no rate is fetched.
        /// </summary>
        public bool ValutaKnjizenja { get; set; }
        /// <summary>
        /// When true, currency and date changes skip the rate lookup unless the combo box has
        /// keyboard focus. The lookup's catch block sets it, and a lookup that reaches the rate
        /// fetch puts back the value it had on entry.
        /// </summary>
        public bool NoCalculation { get; set; }
        /// <summary>
        /// Defaults to HNB through the constructor and is compared against NONE and HNB before the
        /// rate lookup.
        /// </summary>
        public BankeTecListiEnum ZadanaBanka { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public NXDeviznoControlMethods()
        {

            // Leaves all controls null. They must be assigned through the properties before
            // ActivateControls is turned on, because the handlers dereference them without null
            // checks.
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
        public NXDeviznoControlMethods(NXComboBox txtOdabirValute, NXNumTxt txtVrTecaja, NXNumTxt txtIznos, NXNumTxt txtDevIznos, NXDatePicker datumDokumenta, BankeTecListiEnum banka = BankeTecListiEnum.HNB)
        {
            // Assigning through the properties rather than the fields is what attaches the event
            // handlers. ActivateControls stays false afterwards, so the form decides when they
            // start reacting.
            TxtOdabirValute = txtOdabirValute;
            TxtVrijednostTecaja = txtVrTecaja;
            TxtIznos = txtIznos;
            TxtDevIznos = txtDevIznos;
            DatumDokumenta = datumDokumenta;
            ActivateControls = false;
            NoCalculation = false;
            ZadanaBanka = banka;
        }
        NXComboBox _txtOdabirValute;
        NXNumTxt _txtVrijednostTecaja, _txtIznos, _txtDevIznos;
        NXDatePicker _datumDokumenta;
        /// <summary>
        /// Odabir valute
        /// </summary>
        public NXComboBox TxtOdabirValute
        {
            get { return _txtOdabirValute; }
            set
            {
                _txtOdabirValute = value;
                if (_txtOdabirValute != null)
                {
                    _txtOdabirValute.SelectionChanged += txtValuta_SelectionChanged;

                }
            }
        }
        /// <summary>
        /// Datum Dokumenta
        /// </summary>
        public NXDatePicker DatumDokumenta
        {
            get { return _datumDokumenta; }
            set
            {
                _datumDokumenta = value;
                if (_datumDokumenta != null)
                {
                    // The rate depends on the date, so a date change reruns the whole currency
                    // lookup.
                    _datumDokumenta.SelectedDateChanged += _datumDokumenta_SelectedDateChanged;
                }

            }
        }
        /// <summary>
        /// Tečaj
        /// </summary>
        public NXNumTxt TxtVrijednostTecaja
        {
            get { return _txtVrijednostTecaja; }
            set
            {
                _txtVrijednostTecaja = value;
                if (_txtVrijednostTecaja != null)
                {
                    _txtVrijednostTecaja.TextChanged += _txtVrijednostTecaja_TextChanged;
                }
            }
        }
        /// <summary>
        /// These flags keep each amount handler from being attached more than once per instance.
        /// Only the first non-null control assigned to TxtIznos or TxtDevIznos gets its handler.
        /// </summary>
        bool dodijeljenTxtChanged = false, dodijeljenTxtChangedDEV = false;
        /// <summary>
        /// LoknalnoIznos
        /// </summary>
        public NXNumTxt TxtIznos
        {
            get { return _txtIznos; }
            set
            {
                _txtIznos = value;
                if (_txtIznos != null && !dodijeljenTxtChanged)
                {
                    _txtIznos.TextChanged += _txtIznos_TextChanged;
                    dodijeljenTxtChanged = true;
                }
            }
        }
        /// <summary>
        /// Devizni iznos
        /// </summary>
        public NXNumTxt TxtDevIznos
        {
            get { return _txtDevIznos; }
            set
            {
                _txtDevIznos = value;
                if (_txtDevIznos != null && !dodijeljenTxtChangedDEV)
                {
                    _txtDevIznos.TextChanged += _txtDevIznos_TextChanged;
                    dodijeljenTxtChangedDEV = true;
                }
            }
        }
        private void _txtVrijednostTecaja_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Only user edits count here. The lookup writes the rate while this box lacks keyboard
            // focus, and it recomputes the amount itself afterwards.
            if (!TxtVrijednostTecaja.IsKeyboardFocusWithin) return;
            // Reuses the foreign-amount handler to turn the new rate into a local amount.
            _txtDevIznos_TextChanged(null, null);
        }
        private void _txtIznos_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!ActivateControls) return;

            _txtIznos.TextBoxChangingHandle = true;

            // The rate is derived only while the user is typing in this box. Writes made by the
            // foreign-amount handler arrive without focus, which keeps the rate from being
            // recomputed from its own output.
            if (_txtIznos.IsKeyboardFocusWithin)
            {
                try
                {
                    // For a year above 2022 the rate is foreign over local, e.g. 750 / 100 = 7.5;
                    // otherwise it is local over foreign, e.g. 753.45 / 100 = 7.5345. Both are
                    // rounded to six decimals. A zero divisor or a missing date throws, which is
                    // only written to the console and leaves the rate unchanged.
                    if (_datumDokumenta.SelectedDate.Value.Year > 2022)
                    {
                        _txtVrijednostTecaja.ValueAsDcm = Math.Round(_txtDevIznos.ValueAsDcm / _txtIznos.ValueAsDcm, 6);
                        return;
                    }
                    _txtVrijednostTecaja.ValueAsDcm = Math.Round(_txtIznos.ValueAsDcm / _txtDevIznos.ValueAsDcm, 6);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Ova metoda je okidač za obaveznu metodu koju ova klasa koristi - mora je imati
        /// joj forma, te njene inpute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtValuta_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception in the lookup lands in the catch at the end, which sets NoCalculation
            // and zeroes the rate.
            try
            {
                if (!ActivateControls) return;

                // Keeps the entry value of NoCalculation for restoring later. A pick made with the
                // combo focused is treated as a user choice and runs even when blocked.
                var noCalc = NoCalculation;
                if (TxtOdabirValute.IsKeyboardFocusWithin)
                {
                    NoCalculation = false;
                }
                StringBuilder sb = new StringBuilder();
                var valuta = TxtOdabirValute.SelectedItem as Valuta;


                if (valuta != null)
                {
                    if (NoCalculation == true) { return; }


                    ValutaKnjizenja = valuta.ValutaKnjizenja;


                    // HRK always counts as the booking currency. EUR flagged as booking currency
                    // counts as foreign for documents before 2023, and keeps its own flag
                    // otherwise. Other codes keep the Valuta flag.
                    if ((DatumDokumenta.SelectedDate.Value.Year < 2023) && ValutaKnjizenja)
                    {
                        if (valuta.Oznaka.ToLower() == "eur")
                        {
                            ValutaKnjizenja = false;
                        }
                        if (valuta.Oznaka.ToLower() == "hrk")
                        {
                            ValutaKnjizenja = true;
                        }
                    }
                    else
                    {
                        if (valuta.Oznaka.ToLower() == "hrk")
                        {
                            ValutaKnjizenja = true;
                        }
                        else if (valuta.Oznaka.ToLower() == "eur")
                        {
                            ValutaKnjizenja = valuta.ValutaKnjizenja;
                        }
                    }

                    // Apart from the EUR case below, the booking currency sets the rate and
                    // foreign amount to zero. It then returns without fetching a rate or
                    // recalculating the local amount.
                    if (ValutaKnjizenja)
                    {
                        //PRILAGODBA KOD EURA
                        if (valuta.Oznaka.ToLower() == "eur")
                        {
                            if (DatumDokumenta.SelectedDate.Value.Year < 2023)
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

                    if ((ZadanaBanka==BankeTecListiEnum.NONE) || (ZadanaBanka == BankeTecListiEnum.HNB) )
                    {
                        banka = HNBAPIRoutes.HNBInternaSifraBanke;
                    }
                    // Any messages the lookup writes into sb are shown in one box after the rate
                    // is set.
                    var tecaj = DSTecajneListe.GetTecajByValutaID((int)valuta.Id, _datumDokumenta.SelectedDate, ref sb, banka);

                    // No stored rate gives 0. A stored zero triggers one refresh of that day's HNB
                    // list and a second lookup: a positive rate is used, null gives 0, and any
                    // other result or a failed refresh gives 1. Errors during the refresh are
                    // swallowed, leaving the rate as it was.
                    if (tecaj == null)
                    {
                        _txtVrijednostTecaja.ValueAsDbl = 0;
                    }
                    else if (tecaj.Value == 0)
                    {
                        try
                        {
                            if (_datumDokumenta.SelectedDate.HasValue)
                            {
                                if (NXDeviznoClass.AzurirajTecajnuListuZaDan(_datumDokumenta.SelectedDate.Value, BankeTecListiEnum.HNB, null, false))
                                {
                                    // Drops the first lookup's messages so only the second
                                    // lookup's are shown.
                                    sb.Clear();
                                    tecaj = DSTecajneListe.GetTecajByValutaID((int)valuta.Id, _datumDokumenta.SelectedDate, ref sb, banka);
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
                    // Turns the new rate into a local amount using the current foreign amount.
                    _txtDevIznos_TextChanged(null, null);

                    // Restores the entry value, so a focused pick runs despite a block without
                    // lifting it.
                    NoCalculation = noCalc;
                }
            }
            catch (Exception)
            {
                // Hides NXLoad, sets NoCalculation so that later lookups not started from a
                // focused combo return early until the flag is reset, and zeroes the rate.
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
                // Reruns the lookup as if the currency had changed. The handler catches its own
                // errors, so this message appears only if that catch block throws.
                txtValuta_SelectionChanged(null, null);
            }
            catch
            {
                NXMsgBox.Show("Tečaj nije uspješno ažuriran!", "Tečaj!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }
        private void _txtDevIznos_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Computes the local amount from the foreign amount and the rate. The rate and
            // currency handlers also call it with null arguments.
            try
            {
                if (!ActivateControls) return;

                // For a year above 2022, local = foreign / rate, e.g. 750 / 7.5 = 100.00, and a
                // zero rate gives 0. Earlier, local = foreign × rate, e.g. 100 × 7.5345 = 753.45.
                // Both results are rounded to two decimals. A missing date throws into the empty
                // catch, leaving the amount as it was.
                if (_datumDokumenta.SelectedDate.Value.Year > 2022)
                {
                    var tecaj = (_txtVrijednostTecaja.ValueAsDbl == 0) ? 0 : _txtVrijednostTecaja.ValueAsDbl;

                    _txtIznos.ValueAsDbl = (tecaj == 0) ? 0 : Math.Round(_txtDevIznos.ValueAsDbl / tecaj, 2);
                }
                else
                {
                    var tecaj = (_txtVrijednostTecaja.ValueAsDbl == 0) ? 0 : _txtVrijednostTecaja.ValueAsDbl;

                    _txtIznos.ValueAsDbl = Math.Round(_txtDevIznos.ValueAsDbl * tecaj, 2);
                    return;
                }
            }
            catch
            {
            }
        }

        private void _datumDokumenta_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!ActivateControls) return;
                txtValuta_SelectionChanged(null, null);
            }
            catch { }
        }
    }

}
