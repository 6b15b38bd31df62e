/*
 * Shows a custom message box whose text, title, buttons, colours, icon and border are passed to
 * the constructor and applied when the form loads. The constructor only copies its arguments into
 * fields and sets the static font sizes. Mbox_Load then records the form and message-panel widths
 * and hands everything to GenerateMessage, which runs the setters in a fixed order. ShowMessage
 * sizes the window to the measured text, ShowButtons and SetMboxType pick which buttons appear and
 * what they say, and the click handlers turn the layout kept in the static tip into a
 * DialogResult. Several fields are static, so every Mbox instance shares their values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarleNix.Properties;

namespace GarleNix
{
    internal partial class Mbox : Form
    {
        /// <summary>
        /// Used by ShowMessage: _formPadding is added to the computed window height, and
        /// _formMaxHeight caps the measured text height before that sum is made.
        /// </summary>
        private static int _formPadding = 20,
                           _formMaxHeight = 650;
        /// <summary>
        /// Set in Mbox_Load from the laid-out form. _panMsgWidth is the wrap width that
        /// CalculateTxtHeight measures against, so it must be set before GenerateMessage runs.
        /// </summary>
        private static int _formWidth,
                           _panMsgWidth;
        /// <summary>
        /// Button layout of the most recent GenerateMessage call. The click handlers read it to
        /// pick the DialogResult, and because it is static it is shared by all instances.
        /// </summary>
        private static M.MboxButtons tip;

        /// <summary>
        /// Static, and the constructor overwrites both values, so the last Mbox constructed sets
        /// them for every instance. _fontSize is used for measuring the text, and _labelFontSize
        /// for the label's font when it paints.
        /// </summary>
        private static float _fontSize = 10.75f,
                             _labelFontSize = 8.25f;
        private static string _font = "Microsoft Sans Serif";

        /// <summary>
        /// Copies of the constructor arguments. They are held until Mbox_Load passes them to
        /// GenerateMessage, because the layout depends on sizes that are only read at load time.
        /// </summary>
        private M.MboxStyle _mboxStyle;
        private M.MboxButtonStyle _style;
        private M.MboxButtons _mboxButtons;
        private M.MboxIcon _icon;
        private Color _btnYesOKBackColor,
                      _btnNoCancelBackColor, 
                      _btnRetryBackColor,
                      _btnYesOKFrontColor,
                      _btnNoCancelFrontColor,
                      _btnRetryFrontColor,
                      _msgTextColor,
                      _mboxBackColor;
        private Image _image;
        private string _msgText = string.Empty,
                       _mboxTitle = string.Empty,
                       _btnYesOKText = string.Empty,
                       _btnNoCancelTxt = string.Empty,
                       _btnRetryTxt = string.Empty;

        public Mbox(string msgText, 
                    string mboxTitle,
                    M.MboxButtons mboxButtons,
                    M.MboxIcon icon,
                    M.MboxButtonStyle style,
                    string btnYesOKText,
                    string btnNoCancelTxt,
                    string btnRetryTxt,
                    Color btnYesOKBackColor, 
                    Color btnNoCancelBackColor,
                    Color btnRetryBackColor,
                    Color btnYesOKFrontColor,
                    Color btnNoCancelFrontColor,
                    Color btnRetryFrontColor,
                    Color msgTextColor,
                    Color mboxBackColor,
                    M.MboxStyle mboxStyle,
                    Image image,
                    bool largeFontSize)
        {
            _msgText = msgText;
            _mboxTitle = mboxTitle;
            _btnYesOKText = btnYesOKText;
            _btnNoCancelTxt = btnNoCancelTxt;
            _btnRetryTxt = btnRetryTxt;
            _mboxStyle = mboxStyle;
            _style = style;
            _mboxButtons = mboxButtons;
            _icon = icon;
            _btnYesOKBackColor = btnYesOKBackColor;
            _btnNoCancelBackColor = btnNoCancelBackColor;
            _btnRetryBackColor = btnRetryBackColor;
            _btnYesOKFrontColor = btnYesOKFrontColor;
            _btnNoCancelFrontColor = btnNoCancelFrontColor;
            _btnRetryFrontColor = btnRetryFrontColor;
            _msgTextColor = msgTextColor;
            _mboxBackColor = mboxBackColor;
            _image = image;

            // Creates the controls with every button hidden. Each later setter works on these
            // controls, so nothing may touch them before this call.
            InitializeComponent();

            // ako se radi o large message box-u povećavaju se veličine pisma
            if (largeFontSize)
            {
                _fontSize = 10.75f;
                _labelFontSize = 9.75f;
            }
            else
            {
                // Non-large path: 8.5 pt for measuring the message height and 8.25 pt for the
                // label.
                _fontSize = 8.5f;
                _labelFontSize = 8.25f;
            }
        }

        private void Mbox_Load(object sender, System.EventArgs e)
        {
            // The widths are captured here rather than in the constructor, so they reflect the
            // form as it is being shown. CalculateTxtHeight wraps text to _panMsgWidth.
            _formWidth = Width;
            _panMsgWidth = panMsg.Width;
            GenerateMessage(_msgText, _mboxTitle, _mboxButtons, _icon, _style, _btnYesOKText, _btnNoCancelTxt, _btnRetryTxt, _btnYesOKBackColor, _btnNoCancelBackColor, _btnRetryBackColor, _btnYesOKFrontColor, _btnNoCancelFrontColor, _btnRetryFrontColor, _msgTextColor, _mboxBackColor, _mboxStyle, _image);
            // StartPosition centred the window at its designer size, and ShowMessage has since
            // changed the height, so the form is centred again.
            CenterToScreen();
        }

        #region Message Box GUI settings and methods
        public void GenerateMessage(string msgText,
                                    string mboxTitle,
                                    M.MboxButtons mboxButtons,
                                    M.MboxIcon icon,
                                    M.MboxButtonStyle style,
                                    string btnYesOKText,
                                    string btnNoCancelTxt,
                                    string btnRetryTxt,
                                    Color btnYesOKBackColor,
                                    Color btnNoCancelBackColor,
                                    Color btnRetryBackColor,
                                    Color btnYesOKFrontColor,
                                    Color btnNoCancelFrontColor,
                                    Color btnRetryFrontColor,
                                    Color msgTextColor,
                                    Color mboxBackColor,
                                    M.MboxStyle mboxStyle,
                                    Image image)
        {
            // tip is set before anything else, because the click handlers depend on it once the
            // box is visible.
            tip = mboxButtons;
            // Runs first, so the window height is fixed from the text before the buttons and
            // colours are applied.
            ShowMessage(msgText);
            ShowMboxTitle(mboxTitle);
            ShowButtons(mboxButtons);
            SetMessageColor(msgTextColor);
            SetButtonStyle(style);
            SetMboxType(mboxButtons, btnYesOKText, btnNoCancelTxt, btnRetryTxt);
            SetButtonBackColor(btnYesOKBackColor, btnNoCancelBackColor, btnRetryBackColor);
            SetButtonForeColor(btnYesOKFrontColor, btnNoCancelFrontColor, btnRetryFrontColor);
            SetMboxBackColor(mboxBackColor);
            SetMboxStyle(mboxStyle);
            SetMboxIcon(icon);
            // A custom image replaces the icon that SetMboxIcon just set. With MboxIcon.None the
            // image panel is already hidden, so the custom image is not seen.
            if (image == null)
                return;
            else
                SetCustomMboxIcon(image);
        }

        private void SetCustomMboxIcon(Image image)
        {
            pbIcon.Image = image;
        }

        /// <summary>
        /// A value not listed keeps the designer's default message image.
        /// </summary>
        private void SetMboxIcon(M.MboxIcon icon)
        {
            switch (icon)
            {
                case M.MboxIcon.Alert:
                    pbIcon.Image = Resources.if_alert;
                    break;
                case M.MboxIcon.Information:
                    pbIcon.Image = Resources.if_information;
                    break;
                case M.MboxIcon.Question:
                    pbIcon.Image = Resources.if_questionmark;
                    break;
                case M.MboxIcon.Default:
                    pbIcon.Image = Resources.if_message;
                    break;
                case M.MboxIcon.None:
                    // Hiding the image panel and its spacer lets the Fill-docked message panel
                    // extend to the left edge spacer.
                    panImage.Visible = false;
                    panDistance2.Visible = false;
                    break;
            }
        }

        private void SetMboxStyle(M.MboxStyle mboxStyle)
        {
            // Only Sizeable and None change the border, and any other value keeps the form's
            // current border style. ShowMessage sets MinimumSize equal to MaximumSize, which pins
            // the size either way.
            if (mboxStyle == M.MboxStyle.Sizeable)
                FormBorderStyle = FormBorderStyle.Sizable;
            else if (mboxStyle == M.MboxStyle.None)
                FormBorderStyle = FormBorderStyle.None;
        }

        // Calculate font size quickly!
        public static float NewFontSize(Graphics graphics,
            Size size, Font font, string str)
        {
            // Measure.
            SizeF stringSize = graphics.MeasureString(str, font);

            // Figure out the ratios.
            float wid_ratio = size.Width / stringSize.Width;
            // The width ratio is int divided by float, so neither ratio is truncated. Taking the
            // smaller ratio makes the scaled string fit both dimensions: for a 472x144 area and a
            // string measuring 236x24, the ratios are 2 and 6, so a 9.75 pt font becomes 9.75 × 2
            // = 19.5 pt.
            float hgt_ratio = size.Height / stringSize.Height;

            // Take the smaller ratio.
            float ratio = Math.Min(hgt_ratio, wid_ratio);

            // Scale.
            return font.Size * ratio;
        }

        private void SetMboxBackColor(Color mboxBackColor)
        {
            BackColor = mboxBackColor;
        }

        private void SetMessageColor(Color msgTextColor)
        {
            lblMsg.ForeColor = msgTextColor;
        }

        /// <summary>
        /// Applies the same FlatStyle to all three buttons, hidden or not. Any other style value
        /// leaves the designer's style.
        /// </summary>
        private void SetButtonStyle(M.MboxButtonStyle style)
        {
            switch (style)
            {
                case M.MboxButtonStyle.Flat:
                    btnOK.FlatStyle = FlatStyle.Flat;
                    btnCancel.FlatStyle = FlatStyle.Flat;
                    btnRetry.FlatStyle = FlatStyle.Flat;
                    break;
                case M.MboxButtonStyle.Standard:
                    btnOK.FlatStyle = FlatStyle.Standard;
                    btnCancel.FlatStyle = FlatStyle.Standard;
                    btnRetry.FlatStyle = FlatStyle.Standard;
                    break;
            }
        }
        private void SetButtonForeColor(Color btnYesOKFrontColor)
        {
            btnOK.ForeColor = btnYesOKFrontColor;
        }

        private void SetButtonForeColor(Color btnYesOKFrontColor, Color btnNoCancelFrontColor)
        {
            btnOK.ForeColor = btnYesOKFrontColor;
            btnCancel.ForeColor = btnNoCancelFrontColor;
        }

        /// <summary>
        /// GenerateMessage uses this three-colour overload, which colours every button whether or
        /// not it is visible.
        /// </summary>
        private void SetButtonForeColor(Color btnYesOKFrontColor, Color btnNoCancelFrontColor, Color btnRetryFrontColor)
        {
            btnOK.ForeColor = btnYesOKFrontColor;
            btnCancel.ForeColor = btnNoCancelFrontColor;
            btnRetry.ForeColor = btnRetryFrontColor;
        }

        private void SetButtonBackColor(Color btnYesOKBackColor)
        {
            btnOK.BackColor = btnYesOKBackColor;
        }

        private void SetButtonBackColor(Color btnYesOKBackColor, Color btnNoCancelBackColor)
        {
            btnOK.BackColor = btnYesOKBackColor;
            btnCancel.BackColor = btnNoCancelBackColor;
        }

        private void SetButtonBackColor(Color btnYesOKBackColor, Color btnNoCancelBackColor, Color btnRetryBackColor)
        {
            btnOK.BackColor = btnYesOKBackColor;
            btnCancel.BackColor = btnNoCancelBackColor;
            btnRetry.BackColor = btnRetryBackColor;
        }

        /// <summary>
        /// The OK and Cancel layouts use the overload that takes a type, so only the visible
        /// button's text changes. YesNo and OkCancel both set the OK and Cancel texts, which is how
        /// the Yes and No captions come from btnYesOKText and btnNoCancelTxt. A layout not listed
        /// keeps the designer's captions.
        /// </summary>
        private void SetMboxType(M.MboxButtons mboxType, string btnYesOKText, string btnNoCancelTxt, string btnRetryTxt)
        {
            switch (mboxType)
            {
                case M.MboxButtons.OK:
                    ShowButtonText(btnYesOKText, null, mboxType);
                    break;
                case M.MboxButtons.Cancel:
                    ShowButtonText(null, btnNoCancelTxt, mboxType);
                    break;
                case M.MboxButtons.YesNo:
                    ShowButtonText(btnYesOKText, btnNoCancelTxt);
                    break;
                case M.MboxButtons.OkCancel:
                    ShowButtonText(btnYesOKText, btnNoCancelTxt);
                    break;
                case M.MboxButtons.RetryOKCancel:
                    ShowButtonText(btnYesOKText, btnNoCancelTxt, btnRetryTxt);
                    break;
            }
        }

        /// <summary>
        /// The type decides which single button gets text, so the unused argument (passed as null)
        /// is never assigned.
        /// </summary>
        private void ShowButtonText(string btnOKTxt, string btnCancelTxt, M.MboxButtons type)
        {
            if (type == M.MboxButtons.OK)
                btnOK.Text = btnOKTxt;
            else if (type == M.MboxButtons.Cancel)
                btnCancel.Text = btnCancelTxt;
        }

        private void ShowButtonText(string btnOKTxt, string btnCancelTxt)
        {
            btnOK.Text = btnOKTxt;
            btnCancel.Text = btnCancelTxt;
        }

        private void ShowButtonText(string btnOKTxt, string btnCancelTxt, string btnRetryTxt)
        {
            btnOK.Text = btnOKTxt;
            btnCancel.Text = btnCancelTxt;
            btnRetry.Text = btnRetryTxt;
        }

        /// <summary>
        /// Buttons start hidden in the designer and are only ever made visible here, so a button
        /// not named for a layout stays hidden.
        /// </summary>
        private void ShowButtons(M.MboxButtons mboxType)
        {
            switch (mboxType)
            {
                case M.MboxButtons.OK: 
                    btnOK.Visible = true;
                    break;
                case M.MboxButtons.Cancel:
                    btnOK.Visible = false;
                    btnCancel.Visible = true;
                    break;
                case M.MboxButtons.YesNo:
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    break;
                case M.MboxButtons.OkCancel:
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    break;
                case M.MboxButtons.RetryOKCancel:
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    btnRetry.Visible = true;
                    break;
            }

            // Buttons fill slots from the right (x = 352, 226, 100). Without OK, Cancel moves into
            // the rightmost slot and Retry into the next. They are anchored Right, so they keep
            // their distance from the right edge when the width changes.
            if (btnOK.Visible)
            {
                btnOK.Location = new System.Drawing.Point(352, 9);
                btnCancel.Location = new System.Drawing.Point(226, 9);
                btnRetry.Location = new System.Drawing.Point(100, 9);
            }
            else
            {
                btnCancel.Location = new System.Drawing.Point(352, 9);
                btnRetry.Location = new System.Drawing.Point(226, 9);
            }
        }

        /// <summary>
        /// Measures with _font at _fontSize, wrapped to _panMsgWidth, on a 1x1 bitmap used only as
        /// a Graphics source. Size.Round turns the fractional SizeF into whole pixels, for example
        /// 41.6 → 42. Only the height is used by ShowMessage.
        /// </summary>
        private static System.Drawing.Size CalculateTxtHeight(string txt)
        {
            // define font
            var fnt = new Font(_font, _fontSize, FontStyle.Regular, GraphicsUnit.Point);
            // bounding box for text
            Image img = new System.Drawing.Bitmap(1, 1);
            var drawing = Graphics.FromImage(img);

            // measure the string to see how big the image needs to be
            SizeF textSize = drawing.MeasureString(txt, fnt, _panMsgWidth);
            Size size = System.Drawing.Size.Round(textSize);

            return size;
        }

        private void ShowMessage(string txt)
        {
            // calculate size of the text
            Size size = CalculateTxtHeight(txt);

            // Example: text measuring 300 px high gives Height = 300 + 14 + 42 + 20 = 376, using
            // the designer's panDistance4 and panButtons heights. Text at or above 650 px is
            // capped at 650, giving 726, and AutoEllipsis then marks the text that does not fit.
            if (size.Height < _formMaxHeight)
            {
                Height = size.Height + panDistance4.Height + panButtons.Height + _formPadding;
                // MinimumSize and MaximumSize are set to the same size, so the user cannot resize
                // the window in either direction.
                MaximumSize = new Size(_formWidth, Height);
                MinimumSize = new Size(_formWidth, Height);
                lblMsg.Text = txt;
            }
            else
            {
                size.Height = _formMaxHeight;
                Height = size.Height + panDistance4.Height + panButtons.Height + _formPadding;
                MaximumSize = new Size(_formWidth, Height);
                MinimumSize = new Size(_formWidth, Height);
                // Only the capped case turns AutoEllipsis on, so the label can show that text was
                // cut off.
                lblMsg.AutoEllipsis = true;
                lblMsg.Text = txt;
            }
        }

        private void ShowMboxTitle(string mboxTitle)
        {
            Text = mboxTitle;
        }
        #endregion Message Box GUI settings and methods

        #region Event handling
        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns that value.
        /// The same button means Yes for YesNo and OK for the other layouts that show it. In the
        /// Cancel layout this button is hidden and has no case.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            switch (tip)    
            {
                case M.MboxButtons.OK:
                    DialogResult = DialogResult.OK;
                    break;
                case M.MboxButtons.OkCancel:
                    DialogResult = DialogResult.OK;
                    break;
                case M.MboxButtons.RetryOKCancel:
                    DialogResult = DialogResult.OK;
                    break;
                case M.MboxButtons.YesNo:
                    DialogResult = DialogResult.Yes;
                    break;
            }
        }

        /// <summary>
        /// Maps to No for YesNo and to Cancel for the layouts that show this button. The OK layout
        /// hides it and has no case.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            switch (tip)
            {
                case M.MboxButtons.Cancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case M.MboxButtons.OkCancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case M.MboxButtons.RetryOKCancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case M.MboxButtons.YesNo:
                    DialogResult = DialogResult.No;
                    break;
            }
        }

        /// <summary>
        /// Retry is shown only for RetryOKCancel, so no layout check is needed here.
        /// </summary>
        private void btnRetry_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Retry;
        }
        #endregion Event handling

        private void lblMsg_Paint(object sender, PaintEventArgs e)
        {
            float fontSize = NewFontSize(e.Graphics, this.panMsg.Bounds.Size, lblMsg.Font, this.lblMsg.Text);
            // Each paint gives the label a new font in its own family at the static
            // _labelFontSize, so the label's displayed size follows the large-font choice made in
            // the constructor.
            Font font = new Font(lblMsg.Font.FontFamily, _labelFontSize, System.Drawing.FontStyle.Regular);
            lblMsg.Font = font;
        }
    }
}
