/*
 * Lets the user type a date, and optionally an hour and minute, into separate text boxes and keeps
 * that value in sync with a DatePicker. The text boxes, the picker and SelectedDate all meet in
 * the SelectedDate setter, which stores the value, rewrites every box and pushes the value to the
 * picker. Lost-focus handlers on the month and year boxes parse all boxes back into a DateTime,
 * and the picker's change handler does the reverse when the user picks a date. Full-length entries
 * move focus from box to box, and Enter sends Tab keys to move on.
 */
using NXControlLibrary.HelpMethods;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXdatePickerMask.xaml
    /// </summary>
    /// <summary>
    /// Kontrola za unos datuma u za to predviđene kontrole (txtDay, txtMonth, txtYear). Spremaju se u SelectedDate
    /// </summary>
    public partial class NXdatePickerMask : UserControl
    {

        DatePicker dtPicker = new DatePicker();

        /// <summary>
        /// When true, years outside the range from last year to this year trigger a confirmation
        /// prompt; when false they are accepted silently.
        /// </summary>
        public bool CheckGodina = true;
        /// <summary>
        /// GotFocus bubbles up from the inner boxes too, so this flag limits the redirect to txtDay
        /// to the very first focus; otherwise every click or tab into month or year would be pulled
        /// back to the day box.
        /// </summary>
        private bool firstFocus = true;

        private DateTime? _selectedDate;
        private bool validateDatum;

        private bool timePicking;
        
        /// <summary>
        /// Hidden rather than Collapsed keeps the hour and minute boxes' layout space, so the
        /// control keeps its size when time entry is switched on or off.
        /// </summary>
        public bool TimePicking
        {
            set
            {
                timePicking = value;

                if (timePicking)
                {
                    txtHour.Visibility = Visibility.Visible;
                    txtMinutes.Visibility = Visibility.Visible;
                }
                else
                {
                    txtHour.Visibility = Visibility.Hidden;
                    txtMinutes.Visibility = Visibility.Hidden;
                }
            }
            get
            {
                return timePicking;
            }
        }

        public bool ValidateDatumKodIspisa
        {
            set
            {
                validateDatum = value;
            }
            get
            {
                return validateDatum;
            }
        }

        /// <summary>
        /// Get or set selected date
        /// </summary>
        public DateTime? SelectedDate
        {
            // Every path that changes the date goes through this setter, which keeps the stored
            // value, the text boxes and dtPic consistent.
            set
            {
                _selectedDate = value;
                // A null date blanks all five boxes and leaves dtPic untouched.
                if (!_selectedDate.HasValue)
                {
                    try
                    {

                        txtDay.Text = "";
                        txtMonth.Text = "";
                        txtYear.Text = "";
                        txtMinutes.Text = "";
                        txtHour.Text = "";

                    }
                    catch
                    {

                    }

                    return;
                }
                try
                {
                    // A value with a zero time of day, such as one built from day, month and year
                    // only or picked in dtPic, takes its hour and minute from the time boxes. For
                    // example 5 March at midnight with boxes showing 14 and 30 becomes 5 March
                    // 14:30.
                    if (timePicking && _selectedDate.Value.TimeOfDay == TimeSpan.Zero)
                    {
                        _selectedDate = _selectedDate.Value.AddHours(txtHour.ValueAsI32);
                        _selectedDate = _selectedDate.Value.AddMinutes(txtMinutes.ValueAsI32);
                    }
                }
                catch
                {

                }
                try
                {

                    // Day and month are zero-padded, so 5 March 2024 shows as "05", "03" and
                    // "2024".
                    txtDay.Text = _selectedDate.Value.Day.ToString("D2");
                    txtMonth.Text = _selectedDate.Value.Month.ToString("D2");
                    txtYear.Text = _selectedDate.Value.Year.ToString();
                    try
                    {
                        if (timePicking)
                        {
                            txtHour.Text = _selectedDate.Value.Hour.ToString("D2");

                            txtMinutes.Text = _selectedDate.Value.Minute.ToString("D2");
                        }
                    }
                    catch
                    {

                    }
                    // Setting dtPic raises its SelectedDateChanged event;
                    // DtPic_SelectedDateChanged ignores it unless keyboard focus is inside the
                    // picker, so this write-back does not feed into the picker handler.
                    dtPic.SelectedDate = _selectedDate;
                }
                catch
                {

                }
            }
            get
            {
                return _selectedDate;
            }
        }




        /// <summary>
        /// InitializeComponent must run first because the handlers and the SelectedDate setter use
        /// the named boxes it creates.
        /// </summary>
        public NXdatePickerMask()
        {
            InitializeComponent();
            GotFocus += NXdatePickerMask_GotFocus;
            dtPic.SelectedDateChanged += DtPic_SelectedDateChanged;
            try
            {
                // Starts the control empty, with every box cleared.
                SelectedDate = null;
            }
            catch
            {

            }
        }

        private void NXdatePickerMask_GotFocus(object sender, RoutedEventArgs e)
        {
            if (firstFocus)
            {
                txtDay.Focus();
                firstFocus = false;
            }
        }

        private void DtPic_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Only a change made while the user is in the picker is handled; changes caused by
                // the SelectedDate setter while focus is in a text box are ignored.
                if (dtPic.IsKeyboardFocusWithin)
                {
                    // Takes the picked date first, which rewrites the boxes, so the parsing below
                    // reads the freshly picked day, month and year.
                    SelectedDate = dtPic.SelectedDate;
                    bool greska = false;
                    int dan = -1, mjesec = -1, godina = -1, sat = -1, minuta = -1;
                    try
                    {
                        dan = Convert.ToInt32(txtDay.Text);
                    }
                    catch
                    {
                        greska = true;
                    }
                    try
                    {
                        mjesec = Convert.ToInt32(txtMonth.Text);
                    }
                    catch
                    {
                        greska = true;
                    }
                    try
                    {
                        godina = Convert.ToInt32(txtYear.Text);
                    }
                    catch
                    {
                        greska = true;
                    }

                    try
                    {
                        // Hour and minute are parsed whether or not time entry is on, so if either
                        // box is empty the handler returns here and keeps the picked date as it
                        // is.
                        sat = Convert.ToInt32(txtHour.Text);
                    }
                    catch
                    {
                        greska = true;
                    }
                    try
                    {
                        minuta = Convert.ToInt32(txtMinutes.Text);
                    }
                    catch
                    {
                        greska = true;
                    }
                    if (greska)
                    {
                        return;
                    }
                    // The accepted range is the previous and current year; if today is in 2025,
                    // 2024 and 2025 pass and 2023 or 2026 goes on to the check below.
                    if (godina < DateTime.Today.Year - 1 || godina > DateTime.Today.Year)
                    {
                        if (CheckGodina)
                        {
                            if (NXMsgBox.Show("Jeste li sigurni da je godina " + godina.ToString() + "?", "Godina?!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            {
                                // Declining the prompt swaps in the current year but keeps day,
                                // month, hour and minute, then selects the year box so it can be
                                // retyped.
                                godina = DateTime.Today.Year;
                                SelectedDate = new DateTime(godina, mjesec, dan, sat, minuta, 0);
                                txtYear.Focus();
                                txtYear.SelectAll();
                                return;
                            }
                            // After confirmation the date is built without time; the setter then
                            // adds the hour and minute boxes back if time entry is on.
                            SelectedDate = new DateTime(godina, mjesec, dan);
                        }
                        else
                        {
                            SelectedDate = new DateTime(godina, mjesec, dan);

                        }

                    }
                    else
                    {
                        SelectedDate = new DateTime(godina, mjesec, dan, sat, minuta, 0);

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Once the box this handler is attached to holds two characters while the user is typing
        /// in it, focus jumps to the month box. The focus check keeps text set by code from moving
        /// focus.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if ((sender as TextBox).IsKeyboardFocusWithin && (sender as TextBox).Text.Length == 2)
                {
                    txtMonth.Focus();
                }
            }
            catch
            {

            }
        }

        private void btnOpenSelect_Click(object sender, RoutedEventArgs e)
        {
         
        }

        private void txtMonth_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each field is parsed separately. A box that is empty or not a number sets
                // greska, and the method returns without changing SelectedDate.
                bool greska = false;
                int dan = -1, mjesec = -1, godina = -1, sat = -1, minuta = -1;
                try
                {
                    dan = Convert.ToInt32(txtDay.Text);
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    mjesec = Convert.ToInt32(txtMonth.Text);
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    godina = Convert.ToInt32(txtYear.Text);
                }
                catch
                {
                    greska = true;
                }

                try
                {
                    // Without time entry, hour and minute are zero, so the result is the date at
                    // midnight.
                    sat = timePicking ? Convert.ToInt32(txtHour.Text) : 0;
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    minuta = timePicking ? Convert.ToInt32(txtMinutes.Text) : 0;
                }
                catch
                {
                    greska = true;
                }

                if (greska)
                {
                    return;
                }
                 
                    // This runs with no year check, unlike txtYear_LostFocus.
                    SelectedDate = new DateTime(godina, mjesec, dan, sat, minuta, 0);

                
                
            }
            catch
            {
                // Reached when the numbers parse but form no valid date, for example day 31 with
                // month 2, or month 13; the control then falls back to today.
                SelectedDate = DateTime.Today;
            }
        }

        private void txtMonth_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {

                (sender as TextBox).SelectAll();
            }
            catch
            {

            }
        }

        private void txtMonth_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Two characters in the month box move focus on to the year box.
                if ((sender as TextBox).IsKeyboardFocusWithin && (sender as TextBox).Text.Length == 2)
                {
                    txtYear.Focus();
                }
            }
            catch
            {

            }
        }

        private void txtDay_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Same parsing as txtMonth_LostFocus, followed by the same year range check and prompt as
        /// the picker handler.
        /// </summary>
        private void txtYear_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                bool greska = false;
                int dan = -1, mjesec = -1, godina = -1, sat = -1, minuta = -1;
                try
                {
                    dan = Convert.ToInt32(txtDay.Text);
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    mjesec = Convert.ToInt32(txtMonth.Text);
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    godina = Convert.ToInt32(txtYear.Text);
                }
                catch
                {
                    greska = true;
                }

                try
                {
                    sat = timePicking ? Convert.ToInt32(txtHour.Text) : 0;
                }
                catch
                {
                    greska = true;
                }
                try
                {
                    minuta = timePicking ? Convert.ToInt32(txtMinutes.Text) : 0;
                }
                catch
                {
                    greska = true;
                }

                if (greska)
                {
                    return;
                }

                if (godina < DateTime.Today.Year - 1 || godina > DateTime.Today.Year)
                {
                    if (CheckGodina)
                    {
                        if (NXMsgBox.Show("Jeste li sigurni da je godina " + godina.ToString() + "?", "Godina?!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            godina = DateTime.Today.Year;
                            SelectedDate = new DateTime(godina, mjesec, dan, sat, minuta, 0);
                            txtYear.Focus();
                            txtYear.SelectAll();
                            return;
                        }
                        SelectedDate = new DateTime(godina, mjesec, dan);
                    }
                    else
                    {
                        SelectedDate = new DateTime(godina, mjesec, dan);

                    }
                }
                else
                {
                    SelectedDate = new DateTime(godina, mjesec, dan, sat, minuta, 0);
                }

            }
            catch
            {
                // An impossible combination such as 30 February resets the value to today's date.
                SelectedDate = DateTime.Today;
            }
        }

        private void txtYear_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    // With time entry on, Enter goes from the year to the hour box; otherwise it
                    // sends Tab twice through HelpSystem.SendKey to move focus onward.
                    if (txtHour.Visibility == Visibility.Visible)
                    {
                        txtHour.Focus();
                    }
                    else
                    {
                        HelpSystem.SendKey(Key.Tab);
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            }
            catch
            {

            }
        }

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtDay.Text = "";
                txtMonth.Text = "";
                txtYear.Text = "";
                txtMinutes.Text = "";
                txtHour.Text = "";
                // The box assignments above duplicate what the setter does for null; the setter
                // also clears the stored value.
                SelectedDate = null;
            }
            catch
            {

            }
        }

        private void txtHour_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    // Enter in the hour box acts as a single Tab.
                    HelpSystem.SendKey(Key.Tab);

                }
            }
            catch
            {

            }
        }

        private void txtMinutes_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.Key == Key.Return)
                {

                    // Enter in the minute box sends three Tab keys in a row.
                    HelpSystem.SendKey(Key.Tab);

                    HelpSystem.SendKey(Key.Tab);

                    HelpSystem.SendKey(Key.Tab);

                }
            }
            catch
            {

            }
        }
    }
}
