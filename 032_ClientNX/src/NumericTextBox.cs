/*
 * Turns a WinForms TextBox into a numeric input whose text is rendered by FormatText with the
 * current culture's separators, a set number of decimals and optional grouping. OnKeyPress filters
 * typed characters, OnKeyDown sends Delete and Backspace to DeleteText, and WndProc and
 * ProcessCmdKey intercept cut, copy, paste and clear. Selected text is removed through
 * ClearSelection, and pasted text comes back in as single key presses. Internal edits write
 * base.Text so that partly typed values stay unformatted, while the public Text setter and the
 * value setters always round and reformat. On focus the group separators are stripped for editing,
 * and on leave the text is parsed and formatted again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;


namespace NXControlLibrary
{
    [Serializable]
    [ToolboxBitmap(typeof(TextBox))]
    public class NumericTextBox : TextBox
    {
        #region const
        /// <summary>
        /// Window message ids checked in WndProc; WM_CHAR is also built by SendCharKey to replay
        /// pasted characters.
        /// </summary>
        private const int WM_CHAR = 0x0102;
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;
        /// <summary>
        /// Parse style for the value getters: a leading sign, a decimal point and group separators
        /// are accepted, so grouped "n" output parses back, while trailing whitespace, trailing
        /// signs or exponents fail the parse and the value reads as 0.
        /// </summary>
        private const NumberStyles numberStyle = NumberStyles.AllowLeadingWhite |
                                                 NumberStyles.AllowLeadingSign |
                                                 NumberStyles.AllowDecimalPoint |
                                                 NumberStyles.AllowThousands;
        #endregion

        #region private
        /// <summary>
        /// Only the first character of each culture string is kept, because the key handling
        /// compares single chars; all three are fixed at construction.
        /// </summary>
        private readonly char numberDecimalSep;
        private readonly char numberGroupSep;
        private readonly char numberNegativeSign;
        /// <summary>
        /// Format string passed to decimal.ToString by FormatText; UpdateDisplayFormat rebuilds it
        /// whenever Decimals or ShortDisplayFormat changes.
        /// </summary>
        private string numberDisplayFormat;
        private int _decimals;
        /// <summary>
        /// Captured from the thread's culture when the instance is created; field initializers run
        /// before the constructor body, so the separators read there come from this object.
        /// </summary>
        private readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.CurrentInfo;
        private bool _allowNegative = true;
        private bool _shortDisplayFormat;

        #endregion

        #region public
        public NumericTextBox()
        {
            // Setup the number format info variables we will be using
            numberDecimalSep = numberFormatInfo.NumberDecimalSeparator[0];
            numberGroupSep = numberFormatInfo.NumberGroupSeparator[0];
            numberNegativeSign = numberFormatInfo.NegativeSign[0];

            numberDisplayFormat = "n0";

            // Numbers are right aligned by default
            base.TextAlign = HorizontalAlignment.Right;

            // Allow large enough ints, so we can use -2147483648
            base.MaxLength = 18;
            // Decimals is still 0 and "n0" matches it, so the box starts out showing "0".
            FormatText(0);
        }

        #region Custom properties

        [Category("Custom"),
        DefaultValue(0),
        Description("Broj decimala na koliko se zaokružuje uneseni broj (0 do 8)"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Decimals
        {
            get { return _decimals; }
            // Changing the count rebuilds the format and re-rounds the shown value, e.g. going
            // from 2 to 1 decimals turns 3.45 into 3.5 because FormatText rounds ties away from
            // zero; a value outside 0 to 8 throws before any field changes.
            set
            {
                if (_decimals != value)
                {
                    // Make sure new value is valid
                    if (value < 0 || value > 8)
                    {
                        throw new ArgumentOutOfRangeException("Decimals", "Vrijednost mora biti između 0 (cijeli brojevi) i 8.");//hrvatski
                    }
                    _decimals = value;
                    UpdateDisplayFormat();
                    FormatText(ValueAsDcm);
                }
            }
        }

        [Category("Custom"),
        DefaultValue(true),
        Description("Dozvoljen unos negativnih brojeva"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowNegative
        {
            get { return _allowNegative; }
            // Turning negatives off only strips a leading minus and whitespace and does not
            // reformat; from then on FormatText takes the absolute value of anything assigned.
            set
            {
                if (_allowNegative != value)
                {
                    _allowNegative = value;
                    if (!value)
                    {
                        // Remove "-" sign from text, but leave any caret position intact
                        base.Text = Text.TrimStart(numberNegativeSign).TrimStart();
                    }
                }
            }
        }

        [Category("Custom"),
        DefaultValue(false),
        Description("Skraćeni format prikaza brojeva bez grupiranja tisućica i razmaka iza minusa"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShortDisplayFormat
        {
            get { return _shortDisplayFormat; }
            // Switching between the grouped "n" format and the plain "0.00"-style pattern
            // reformats the current value at once, so grouping appears or disappears immediately.
            set
            {
                if (_shortDisplayFormat != value)
                {
                    _shortDisplayFormat = value;
                    UpdateDisplayFormat();
                    FormatText(ValueAsDcm);
                }
            }
        }
        #endregion

        #region Value properties
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal ValueAsDcm
        {
            // Parses the visible text with the stored culture; unparsable text such as an empty
            // box or a lone minus yields 0 instead of throwing.
            get
            {
                return decimal.TryParse(Text, numberStyle, numberFormatInfo, out decimal value) ? value : 0;
            }
            set { FormatText(value); }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueAsDbl
        {
            get
            {
                // Same parse as ValueAsDcm but into double; a failed parse yields 0.
                return double.TryParse(Text, numberStyle, numberFormatInfo, out double value) ? value : 0.0;
            }
            // Convert.ToDecimal throws OverflowException for NaN, infinity or doubles outside the
            // decimal range.
            set { FormatText(Convert.ToDecimal(value)); }

        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ValueAsFlt
        {
            get
            {
                // Clamps to the float range, so a parsed double beyond it returns float.MinValue
                // or float.MaxValue instead of converting to infinity.
                double intermediateValue = ValueAsDbl;
                if (intermediateValue <= float.MinValue)
                {
                    return float.MinValue;
                }
                else if (intermediateValue >= float.MaxValue)
                {
                    return float.MaxValue;
                }
                else
                {
                    return Convert.ToSingle(intermediateValue);
                }
            }
            set
            {
                FormatText(Convert.ToDecimal(value));
            }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ValueAsInt
        {
            get
            {
                // Clamps to the int range, then Convert.ToInt32 rounds to the nearest integer with
                // ties to even, so 2.5 reads as 2 and 3.5 as 4, unlike FormatText, which rounds
                // ties away from zero.
                decimal intermediateValue = ValueAsDcm;
                if (intermediateValue <= int.MinValue)
                {
                    return int.MinValue;
                }
                else if (intermediateValue >= int.MaxValue)
                {
                    return int.MaxValue;
                }
                else
                {
                    return Convert.ToInt32(intermediateValue);
                }
            }
            set
            {
                // The int widens to decimal and is shown at the current precision, e.g. 5 appears
                // as 5.00 with two decimals.
                FormatText(value);
            }



        }
        #endregion

        [DefaultValue("0")]
        public override string Text
        {
            get { return base.Text; }
            // Every assignment is parsed with decimal.TryParse's default style and the thread
            // culture, then rounded and reformatted, so unparsable text shows 0; code inside the
            // class writes base.Text instead, so its partial edits are not reformatted.
            set
            {
                if (!decimal.TryParse(value, out decimal myValue))
                {
                    myValue = 0;
                }
                FormatText(myValue);
            }
        }
        /// <summary>
        /// Redeclared so the designer's default matches the Right alignment set in the constructor.
        /// </summary>
        [DefaultValue(typeof(HorizontalAlignment), "Right")]
        new public HorizontalAlignment TextAlign
        {
            get { return base.TextAlign; }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// With only a getter, this type offers no setter, so the limit stays at the 18 set in the
        /// constructor; OnKeyPress compares the text length against it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DefaultValue(18)]
        new public int MaxLength
        {
            get { return base.MaxLength; }
        }

        /// <summary>
        /// These getter-only redeclarations hide the multi-line, password, IME, scrolling and
        /// casing options from the designer and offer no setter through this type; the key handling
        /// works on a single line of digits.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public string[] Lines
        {
            get { return base.Lines; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public ImeMode ImeMode
        {
            get { return base.ImeMode; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public char PasswordChar
        {
            get { return base.PasswordChar; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public bool UseSystemPasswordChar
        {
            get { return base.UseSystemPasswordChar; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public bool Multiline
        {
            get { return base.Multiline; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public ScrollBars ScrollBars
        {
            get { return base.ScrollBars; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public bool WordWrap
        {
            get { return base.WordWrap; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get { return base.AutoCompleteCustomSource; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public AutoCompleteMode AutoCompleteMode
        {
            get { return base.AutoCompleteMode; }
            // Unlike its neighbours this one keeps a setter, so the autocomplete mode can still be
            // set in code.
            set { base.AutoCompleteMode = value; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public AutoCompleteSource AutoCompleteSource
        {
            get { return base.AutoCompleteSource; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        new public CharacterCasing CharacterCasing
        {
            get { return base.CharacterCasing; }
        }
        #endregion

        #region private methods
        /// <summary>
        /// The short format builds a custom pattern with one zero per decimal, e.g. 3 decimals give
        /// "0.000" with no grouping; otherwise it is "n" plus the count, e.g. "n2", which groups
        /// thousands.
        /// </summary>
        private void UpdateDisplayFormat()
        {
            var decimals = Decimals;
            if (ShortDisplayFormat)
            {
                if (decimals != 0)
                {
                    //"0.000" format
                    numberDisplayFormat = "0." + "".PadRight(decimals, '0');
                }
                else
                {
                    //"0" format
                    numberDisplayFormat = "0";
                }
            }
            else
            {
                //"n2" ili "n1" idrugi
                numberDisplayFormat = "n" + decimals.ToString();
            }
        }

        /// <summary>
        /// The one place text is rendered: negatives become positive when they are not allowed,
        /// then the value is rounded with ties away from zero, e.g. 2.345 to 2.35 and -2.345 to
        /// -2.35 at two decimals, and formatted with the stored culture; it writes base.Text so the
        /// Text override does not parse it again.
        /// </summary>
        private void FormatText(decimal value)
        {
            if (!AllowNegative)
            {
                value = Math.Abs(value);
            }
            base.Text = Math.Round(value, Decimals, MidpointRounding.AwayFromZero).ToString(numberDisplayFormat, numberFormatInfo);
        }

        /// <summary>
        /// Passes one character straight to the base window procedure as WM_CHAR, skipping this
        /// class's WndProc override, so each pasted character reaches OnKeyPress and its filtering.
        /// </summary>
        private void SendCharKey(char c)
        {
            Message m = new Message();
            m.HWnd = Handle;
            m.Msg = WM_CHAR;
            m.WParam = (IntPtr)c;
            m.LParam = IntPtr.Zero;

            base.WndProc(ref m);
        }

        /// <summary>
        /// Removes one character next to the caret, using sel as the 1-based position of the
        /// character to delete: Delete moves it forward, Back keeps it, and either key steps over a
        /// decimal separator so the separator itself stays. The branches below keep the number well
        /// formed, e.g. Delete at caret 3 in "12.34" gives "12.40", shifting later decimals left
        /// and padding a zero so the decimal count stays the same.
        /// </summary>
        private void DeleteText(Keys key)
        {
            // Note: this function is supposed to handle
            //       the Delete and Back keys
            var text = Text;
            var length = text.Length;
            var dotIndex = text.IndexOf(numberDecimalSep);
            var minusIndex = text.IndexOf(numberNegativeSign);
            var sel = SelectionStart;

            if (key == Keys.Delete)
            {
                // For Delete the target is the character after the caret; with the caret at the
                // end there is nothing to remove.
                sel++;
                if (sel > length) return;
                // If the character after the caret is the decimal separator, the digit beyond it
                // is deleted instead.
                if (IsSeparator(sel - 1)) sel++;
            }
            else
            {
                if (sel == 0) return;
                // Backspace just after the separator deletes the digit before it, e.g. caret 3 in
                // "12.34" gives "1.34".
                if (IsSeparator(sel - 1)) sel--;
            }

            // Skipping the separator can push the target past the end, e.g. Delete just before a
            // trailing separator.
            if (sel == 0 || sel > length) return;

            var isMinus = !(minusIndex == -1);

            // Just remove the selected character
            if (sel > dotIndex && dotIndex >= 0)
            {
                base.Text = text.Substring(0, sel - 1) + text.Substring(sel, length - sel) + "0";
                SelectionStart = sel - 1;
            }
            
            // Handle cases with number e.g. "-12,34"
            else if (sel == 1 && isMinus)
            {
                // The first character is being removed while a minus is present: a lone character
                // becomes "0", a sign directly before the separator gets a 0 in its place, and
                // otherwise the first character is dropped.
                if (length == 1)
                {
                    base.Text = "0";
                }
                else if (dotIndex == 1)
                {
                    base.Text = "0" + text.Substring(1, length - 1);
                }
                else
                {
                    base.Text = text.Substring(1, length - 1);
                }
                SelectionStart = 0;
            }

            // Handle cases where delete was supppressed due to decimal/tusand separator only
            else if (sel == 1 && (dotIndex == 1 || length == 1))
            {
                // Deleting the only integer digit leaves a 0 in its place, e.g. "5.25" becomes
                // "0.25" and "7" becomes "0", so the integer part does not go empty.
                base.Text = "0" + text.Substring(1, length - 1);
                SelectionStart = 1;
            }

            // Handle case "-0"
            else if (isMinus && sel == 2 && length == 2)
            {
                // Deleting the digit of "-5" leaves "-0" with the caret after the sign.
                base.Text = numberNegativeSign.ToString() + "0";
                SelectionStart = 1;
            }

            // Handle case "-0,xx"
            else if (isMinus && sel == 2 && dotIndex == 2)
            {
                // Likewise "-5.25" becomes "-0.25", with the caret before the zero.
                base.Text = numberNegativeSign.ToString() + "0" + text.Substring(2, length - 2);
                SelectionStart = 2;
            }
            else
            {
                // Ordinary case: drop the character at sel-1, and the caret moves back one place.
                base.Text = text.Substring(0, sel - 1) + text.Substring(sel, length - sel);
                SelectionStart = sel - 1;
            }
        }

        /// <summary>
        /// Deletes the selection by moving the caret to its end and pressing Backspace through
        /// DeleteText once per digit, so every removal follows the same padding and sign rules; the
        /// separator is not counted because Backspace steps over it. E.g. "123.45" with "3.4"
        /// selected goes from caret 5 to "123.50" and then to "12.50".
        /// </summary>
        private void ClearSelection()
        {
            // Make sure there's something to clear
            if (SelectionLength == 0) return;

            // Get selected text and find out how many digits it consists of
            var text = SelectedText;
            var digits = text.Length;

            // The special case in which you clear the entire content
            if (digits == Text.Length)
            {
                // Selecting everything resets the box to a formatted 0 rather than leaving it
                // empty.
                FormatText(0);
                return;
            }

            // Remove one digit if it contains a decimal separator
            if (text.IndexOf(numberDecimalSep) != -1)
            {
                digits--;
            }

            // Seems we can't just remove the text, we need to do one
            // character at a time, so according to the length of the string
            // we move the caret (a.k.a. set SelectionStart) to the end of the
            // selected text and remove it one character at a time making
            // sure that our DeleteText function always remove one digit
            SelectionStart += SelectedText.Length;
            // Make sure nothing is still selected
            SelectionLength = 0;

            // Finally, delete one character at a time
            for (int i = 1; i <= digits; i++) DeleteText(Keys.Back);

        }
        /// <summary>
        /// Only the decimal separator is checked; group separators are removed by RemoveSeparators
        /// when the control gets focus.
        /// </summary>
        private bool IsSeparator(int index)
        {
            return Text[index] == numberDecimalSep;
        }

        /// <summary>
        /// Strips group separators and plain spaces and moves the caret back once for each removed
        /// character before it, e.g. "1,234,567" with a comma group separator and the caret at 9
        /// becomes "1234567" with the caret at 7.
        /// </summary>
        private void RemoveSeparators()
        {
            var text = Text;
            var sel = SelectionStart;
            int pos;
            while ((pos = text.IndexOf(numberGroupSep)) != -1)
            {
                text = text.Remove(pos, 1);
                if (sel > pos) sel--;
            }

            while ((pos = text.IndexOf((char)32)) != -1)
            {
                text = text.Remove(pos, 1);
                if (sel > pos) sel--;
            }

            base.Text = text;
            SelectionStart = sel;
        }

        #endregion

        #region protected overrides
        /// <summary>
        /// These four messages return without calling the base, so the native paste, cut and clear
        /// never run. Paste clears the selection and replays the clipboard with SendKeys, whose
        /// keystrokes come back as key presses through OnKeyPress; TextChanged is raised by hand
        /// after each of the editing messages.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                ClearSelection();
                SendKeys.Send(Clipboard.GetText());
                OnTextChanged(EventArgs.Empty);
                return;
            }
            else if (m.Msg == WM_COPY)
            {
                // Copy leaves the text as it is; with nothing selected the clipboard is not
                // touched.
                if (SelectionLength > 0) Clipboard.SetText(SelectedText);
                return;
            }
            else if (m.Msg == WM_CUT)
            {
                if (SelectionLength > 0) Clipboard.SetText(SelectedText);
                // Cut copies first, then removes the selection through the same digit-by-digit
                // path.
                ClearSelection();
                OnTextChanged(EventArgs.Empty);
                return;
            }
            else if (m.Msg == WM_CLEAR)
            {
                ClearSelection();
                OnTextChanged(EventArgs.Empty);
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Ctrl+V clears the selection and feeds each clipboard character through SendCharKey so it
        /// is filtered like typing; returning true keeps the base control from pasting, and
        /// ReadOnly swallows the shortcut with no change.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (keyData == (Keys.V | Keys.Control))
            {
                if (ReadOnly) return true;
                ClearSelection();
                var clip = Clipboard.GetText();
                for (int i = 0; i < clip.Length; i++)
                {
                    SendCharKey(clip[i]);
                }
                return true;
            }
            else if (keyData == (Keys.C | Keys.Control))
            {
                // Copies the raw selected text, which has no group separators while the control
                // holds focus.
                if (SelectionLength > 0) Clipboard.SetText(SelectedText);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Delete and Backspace without modifiers are handled here in full; SuppressKeyPress keeps
        /// the native edit from deleting a second character and keeps the key out of OnKeyPress,
        /// while modified keys such as Shift+Delete do not match KeyData and go to the base
        /// control.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Call the base class
            base.OnKeyDown(e);

            // Check for read-only, since we bypass the base class
            // and don't respect this property
            if (ReadOnly) return;

            if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
            {
                if (SelectionLength > 0) ClearSelection();
                else DeleteText(e.KeyData);

                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Filters each typed or replayed character, and for accepted digits sets the caret or
        /// selection so the base control's insertion overwrites instead of lengthening the number;
        /// leaving Handled false lets the base insert the character at the current selection.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Check for read-only, since we bypass the base class
            // and don't respect this property
            if (ReadOnly) return;

            // Filter some control keys (Enter, Ctrl+C, Ctrl+V, Ctrl+X)
            if (e.KeyChar == (char)Keys.Enter ||
                e.KeyChar == (char)Keys.Cancel ||
                e.KeyChar == (char)22 ||
                e.KeyChar == (char)24
                )
            {
                // These return with Handled still false, so the base control receives them
                // unchanged.
                return;
            }
            // To keep it simple we always convert group separators to
            // decimal seperators
            if (e.KeyChar == numberGroupSep) e.KeyChar = numberDecimalSep;

            // Check if decimal separator is valid
            if (Decimals == 0 && e.KeyChar == numberDecimalSep)
            {
                // Integers have no decimal part, so the separator, including a group separator
                // converted above, is rejected.
                e.Handled = true;
                return;
            }

            // Get the current text
            var text = Text;

            // Handle the case with an empty text box
            if (String.IsNullOrEmpty(text))
            {
                // An empty box is set to "0" first, so the text[0] read below has a character.
                FormatText(0);
                text = Text;
            }

            // Check whether negative numbers are allowed and filter the minus character
            if (!AllowNegative &&
                e.KeyChar == numberNegativeSign &&
                text.IndexOf(numberNegativeSign) == -1
                )
            {
                // With negatives off, a minus is rejected only when none is present; if one
                // remains, the key passes and the toggle below removes it.
                e.Handled = true;
                return;
            }

            // Check for non-numeric characters
            if (!Char.IsDigit(e.KeyChar) &&
                e.KeyChar != numberNegativeSign &&
                e.KeyChar != numberDecimalSep)
            {
                e.Handled = true;
                return;
            }

            // Check the length of the current number
            if (text.Length >= MaxLength && e.KeyChar != numberNegativeSign)
            {
                // The minus key is exempt, so the sign can still be toggled when the text is at
                // full length.
                e.Handled = true;
                return;
            }

            // Clear selection on digits, but not on number separators
            if (e.KeyChar == numberDecimalSep || e.KeyChar == numberNegativeSign)
            {
                // Separator and minus keys only collapse the selection and keep the selected
                // digits; a digit first deletes the selection through ClearSelection, then rereads
                // the text it changed.
                SelectionLength = 0;
            }
            else
            {
                ClearSelection();
                text = Text;
            }

            // Check whether number is negative
            var isMinus = (text[0] == numberNegativeSign);
            // The caret is moved past a leading minus so digits cannot be typed in front of it.
            if (isMinus && SelectionStart == 0) SelectionStart = 1;

            // Handle negative change
            if (e.KeyChar == numberNegativeSign)
            {
                // Toggle the minus sign and keep the caret in place;
                // the key is marked as handled so it isn't inserted twice

                var p = SelectionStart;
                if (!isMinus)
                {
                    // Adding the sign shifts the caret right by one; removing it shifts the caret
                    // left, stopping at 0.
                    base.Text = numberNegativeSign.ToString() + text;
                    SelectionStart = p + 1;
                }
                else
                {
                    base.Text = text.Substring(1, text.Length - 1);
                    if (p >= 1)
                    {
                        SelectionStart = p - 1;
                    }
                    else
                    {
                        SelectionStart = 0;
                    }

                }
                e.Handled = true;
                return;
            }

            // Handle decimal seperator change
            var dot = text.IndexOf(numberDecimalSep) + 1;
            // dot is the index just after the decimal separator, or 0 when there is none, e.g. 3
            // for "12.34"; the separator key never inserts a character, it only jumps the caret
            // into the decimals and does nothing when the text has no separator.
            if (e.KeyChar == numberDecimalSep)
            {
                if (dot > 0)
                {
                    SelectionStart = dot;
                }

                e.Handled = true; // we already handled it
                return;
            }

            // Handle selection of "0"
            if (text.Equals("0"))
            {
                // A lone "0" is selected so the typed digit replaces it, e.g. typing 5 gives "5"
                // and not "05".
                SelectionStart = 0;
                SelectionLength = 1;
                return;
            }
            else if (text.StartsWith(numberNegativeSign.ToString() + "0"))
            {
                // With a "-0" start the zero is selected and the base insert replaces it, e.g.
                // "-0.25" plus 7 gives "-7.25".
                SelectionStart = 1;
                SelectionLength = 1;
            }
            // Handle presseing a number to overwrite "0" in decimals
            else if (Decimals > 0)
            {
                // A leading zero before the separator is overwritten when the caret is at or
                // before it, e.g. "0.25" plus 3 gives "3.25".
                if (text[0] == '0' && dot == 2 && SelectionStart <= 1)
                {
                    SelectionStart = 0;
                    SelectionLength = 1;
                    return;
                }
                else if (dot == 3 && SelectionStart <= 2)
                {
                    if (text.Substring(0, 2) == numberNegativeSign.ToString() + "0")
                    {
                        SelectionStart = 1;
                        SelectionLength = 1;
                        return;
                    }
                }

                // Caret after the last decimal, e.g. position 4 in "1.25" with two decimals: the
                // digit is rejected so the decimal count cannot grow.
                if (SelectionStart == dot + Decimals)
                {
                    // Last decimal place; do not hove caret any further
                    e.Handled = true;
                    return;
                }
                else if (SelectionStart >= dot)
                {
                    // Inside the decimals the next digit is selected so typing overwrites it, e.g.
                    // caret 2 in "1.25" plus 9 gives "1.95".
                    SelectionLength = 1;
                    return;
                }
                else if (SelectionStart < dot - 1)
                {
                    // In the integer part digits are inserted, so the number grows until the
                    // length reaches MaxLength.
                    SelectionLength = 0;
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Separators are removed before the base handler runs, so editing starts on plain
            // digits.
            RemoveSeparators();
            base.OnGotFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Leaving reformats the text: an empty box becomes 0, other text is parsed and
            // rounded, which restores the grouping removed on focus, and text that fails to parse
            // also becomes 0.
            if (string.IsNullOrEmpty(Text))
            {
                FormatText(0);
            }
            else
            {
                FormatText(ValueAsDcm);
            }
            base.OnLeave(e);
        }
        #endregion
    }
}
