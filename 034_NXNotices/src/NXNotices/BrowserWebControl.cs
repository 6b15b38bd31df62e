/*
 * WinForms window that shows a notice's HTML in a WebBrowser filling the form, titled with the
 * notice's title or "Obavijest" when there is no notice or title.
 */
using System.Drawing;
using System.Windows.Forms;
using DataEvvarenMain;

namespace NXNotices
{
    /// <summary>
    /// Prikaz HTML sadržaja obavijesti.
    /// </summary>
    public class BrowserWebControl : Form
    {
        public BrowserWebControl(string html, Notices notice)
        {
            Text = notice != null && !string.IsNullOrEmpty(notice.Title) ? notice.Title : "Obavijest";
            Size = new Size(900, 650);
            StartPosition = FormStartPosition.CenterScreen;
            // Script errors are suppressed so page errors raise no dialogs.
            WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(browser);
            browser.DocumentText = html;
        }
    }
}
