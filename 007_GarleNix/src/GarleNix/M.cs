using System.Drawing;
using System.Windows.Forms;

namespace GarleNix
{
    /// <summary>
    /// Tipovi poruke (Mbox) i javni poziv koji ju prikazuje.
    /// </summary>
    public static class M
    {
        public enum MboxButtons { OK, Cancel, YesNo, OkCancel, RetryOKCancel }

        public enum MboxIcon { Alert, Information, Question, Default, None }

        public enum MboxStyle { Standard, Sizeable, None }

        public enum MboxButtonStyle { Flat, Standard }

        public static DialogResult Show(string msgText, string mboxTitle, MboxButtons mboxButtons = MboxButtons.OK, MboxIcon icon = MboxIcon.Default, bool largeFontSize = false)
        {
            bool daNe = mboxButtons == MboxButtons.YesNo;
            using (Mbox mbox = new Mbox(msgText, mboxTitle, mboxButtons, icon, MboxButtonStyle.Standard,
                daNe ? "Da" : "U redu", daNe ? "Ne" : "Odustani", "Pokušaj ponovno",
                SystemColors.Control, SystemColors.Control, SystemColors.Control,
                SystemColors.ControlText, SystemColors.ControlText, SystemColors.ControlText,
                SystemColors.ControlText, SystemColors.Window, MboxStyle.Standard, null, largeFontSize))
            {
                return mbox.ShowDialog();
            }
        }
    }
}
