/*
 * Shows one protocol document status from a notice and lets the user approve or reject it. The
 * decision buttons call Spremi, which writes the decision through DSProtokolStatusi, then marks
 * the notice read and processed through DSNotices and closes the form with OK. Zatvori and Esc
 * close it with Cancel and change nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataEvvarenMain;
using DataServiceProtokolStatusi;
using NXNotices.LocalNotices;

namespace NXNotices
{
    /// <summary>
    /// Odobravanje ili odbijanje statusa protokola iz obavijesti. Odluka se upisuje u status dokumenta,
    /// obavijest se označava pročitanom i obrađenom, a forma vraća DialogResult.OK.
    /// </summary>
    public class OdobravanjeStatusa : Form
    {
        private readonly ProtokolDokumentStatus _status;
        private readonly Notices _notice;
        private readonly TextBox txtNapomena = new TextBox { Multiline = true, Dock = DockStyle.Fill };

        public OdobravanjeStatusa(ProtokolDokumentStatus status, Notices notice, bool obrada, bool odobravanje, bool samoPregled)
        {
            _status = status;
            _notice = notice;
            Text = "Odobravanje statusa";
            Size = new Size(480, 320);
            StartPosition = FormStartPosition.CenterScreen;

            Label lblInfo = new Label { Dock = DockStyle.Top, Height = 90, Padding = new Padding(8), Text = StatusOpis(status) };
            txtNapomena.Text = status.Napomena;
            // Read-only when obrada or samoPregled is set; the note is saved only through Spremi.
            txtNapomena.ReadOnly = obrada || samoPregled;

            string nazivOdobren = status.ProtokolStatusStavke?.NazivOdobren;
            string nazivOdbijen = status.ProtokolStatusStavke?.NazivOdbijen;
            Button btnOdobri = new Button { Text = string.IsNullOrEmpty(nazivOdobren) ? "Odobri" : nazivOdobren, Width = 110 };
            Button btnOdbij = new Button { Text = string.IsNullOrEmpty(nazivOdbijen) ? "Odbij" : nazivOdbijen, Width = 110 };
            Button btnZatvori = new Button { Text = "Zatvori", Width = 110, DialogResult = DialogResult.Cancel };
            // Both decision buttons need odobravanje true and both other flags false; e.g.
            // odobravanje = true with obrada = true leaves them disabled, so only Zatvori works.
            btnOdobri.Enabled = btnOdbij.Enabled = odobravanje && !samoPregled && !obrada;
            btnOdobri.Click += (s, e) => Spremi(true);
            btnOdbij.Click += (s, e) => Spremi(false);

            FlowLayoutPanel pnlGumbi = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first control added sits rightmost, so the buttons read
            // Odobri, Odbij, Zatvori from left to right.
            pnlGumbi.Controls.AddRange(new Control[] { btnZatvori, btnOdbij, btnOdobri });
            // The Fill control is added first so it is docked last and takes only the space left
            // by the label and the button panel.
            Controls.Add(txtNapomena);
            Controls.Add(lblInfo);
            Controls.Add(pnlGumbi);
            CancelButton = btnZatvori;
        }

        /// <summary>
        /// Shared with ProtokolStatusInfo; falls back to ProtokolId when Protokol is not loaded, to
        /// the item's Naziv when StatusNaziv is empty, and prints "-" for a missing date.
        /// </summary>
        internal static string StatusOpis(ProtokolDokumentStatus status)
        {
            return "Protokol: " + (status.Protokol != null ? status.Protokol.ProtokolBrojExp : status.ProtokolId.ToString()) + Environment.NewLine
                + "Status: " + (string.IsNullOrEmpty(status.StatusNaziv) ? status.ProtokolStatusStavke?.Naziv : status.StatusNaziv) + Environment.NewLine
                + "Od korisnika: " + status.OdKorisnikaText + Environment.NewLine
                + "Datum: " + (status.DatumStatusa.HasValue ? status.DatumStatusa.Value.ToString("dd.MM.yyyy. HH:mm") : "-");
        }

        /// <summary>
        /// Passes the decision and its negation to UpdateDokumentStavka; on false it shows an error
        /// and returns, leaving the form open and the notice unchanged, so the user can try again.
        /// </summary>
        private void Spremi(bool odobren)
        {
            if (!DSProtokolStatusi.UpdateDokumentStavka(_status.Id, odobren, true, txtNapomena.Text, !odobren))
            {
                MessageBox.Show("Odluka nije spremljena!", "Odobravanje statusa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _notice.Readed = true;
            _notice.Obradjen = true;
            DSNotices.UpdateNotice(_notice);
            DialogResult = DialogResult.OK;
        }
    }
}
