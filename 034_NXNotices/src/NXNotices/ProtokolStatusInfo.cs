using System.Drawing;
using System.Windows.Forms;
using DataEvvarenMain;
using DataServiceProtokolStatusi;
using NXNotices.LocalNotices;

namespace NXNotices
{
    /// <summary>
    /// Informacija o statusu protokola iz obavijesti; "Potvrdi" označava status i obavijest pročitanima (obrađenima) i vraća DialogResult.OK.
    /// </summary>
    public class ProtokolStatusInfo : Form
    {
        public ProtokolStatusInfo(ProtokolDokumentStatus status, Notices notice, bool obrada)
        {
            Text = "Status protokola";
            Size = new Size(480, 280);
            StartPosition = FormStartPosition.CenterScreen;

            Label lblInfo = new Label { Dock = DockStyle.Top, Height = 90, Padding = new Padding(8), Text = OdobravanjeStatusa.StatusOpis(status) };
            TextBox txtNapomena = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = status.Napomena };
            Button btnPotvrdi = new Button { Text = "Potvrdi", Width = 110, Enabled = !obrada };
            Button btnZatvori = new Button { Text = "Zatvori", Width = 110, DialogResult = DialogResult.Cancel };
            btnPotvrdi.Click += (s, e) =>
            {
                if (!DSProtokolStatusi.UpdateDokumentStavka(status.Id, status.StatusPotvrdjen, true, status.Napomena, status.StatusOdbijen ?? false))
                {
                    MessageBox.Show("Status nije spremljen.", Text);
                    return;
                }
                notice.Readed = true;
                notice.Obradjen = true;
                DSNotices.UpdateNotice(notice);
                DialogResult = DialogResult.OK;
            };

            FlowLayoutPanel pnlGumbi = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            pnlGumbi.Controls.AddRange(new Control[] { btnZatvori, btnPotvrdi });
            Controls.Add(txtNapomena);
            Controls.Add(lblInfo);
            Controls.Add(pnlGumbi);
            CancelButton = btnZatvori;
        }
    }
}
