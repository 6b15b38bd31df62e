/*
 * Fetches one report from CallReport by webID on a BackgroundWorker, copies it onto a Reports row
 * exposed through ReportRowResult, and shows a borderless splash while it runs. The Load event
 * starts the worker, Bw_DoWork fills ReportRowResult or sets Licenced, and Bw_RunWorkerCompleted
 * closes the form through DialogResult. Callers read ReportRowResult and Licenced after the dialog
 * returns.
 */
namespace DataEvvarenReports {
    using DataManager;
    using DataEvvarenMain;
    using BrinoRen;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ReportSync : Form {
        private int webID;

        /// <summary>
        /// newRec decides whether Bw_DoWork builds a fresh Reports object or loads the existing one
        /// by webID.
        /// </summary>
        private bool newRec = false;
        private bool notSyncLocal = false;
        private Reports ReportForEdit = null;
        private IContainer components = null;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label2;
        private BackgroundWorker bw;
        private ProgressBar progressBar;

        public string Base64Result { get; set; }
        public Reports ReportRowResult { get; set; }

        /// <summary>
        /// This stays null unless a custom report fails the licence check, and then it becomes
        /// false; the form still closes with OK because the worker ends without error or cancel.
        /// </summary>
        public bool? Licenced;

        public ReportSync(int webID, Reports reportForEdit = null, bool newrec = false, bool notSyncLocal = false) {
            this.InitializeComponent();
            this.bw.DoWork += new DoWorkEventHandler(this.Bw_DoWork);
            this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw_RunWorkerCompleted);
            this.webID = webID;
            this.newRec = newrec;
            this.notSyncLocal = notSyncLocal;
            this.Base64Result = "";
            this.ReportForEdit = reportForEdit;
            // It starts as an empty object, so callers get a non-null value even when Bw_DoWork
            // returns early.
            this.ReportRowResult = new Reports();
        }


        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                // A cancel set in Bw_DoWork or an unhandled error there maps to Cancel, and every
                // other outcome maps to OK.
                this.DialogResult = (e.Cancelled || e.Error != null) ? DialogResult.Cancel : DialogResult.OK;
            } catch (Exception e2) {
                Console.WriteLine("GREŠKAA 5:" + e2.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e) {
            try {
                BrinoRen.WebFiles reportWeb = CallReport.GetReportByWebID(this.webID);

                // Only a report whose Custom string equals "true", ignoring case, needs a licence
                // check, keyed by the concatenated codes.
                if (reportWeb.Custom.ToLower() == "true") {
                    if (!CallReport.CheckReportLicence(reportWeb.CodeApp + reportWeb.CodeModule + reportWeb.CodeNr, ConnectionStringData.EvvarenData_2part)) {
                        Licenced = false;
                        return;
                    }
                } 

                Reports reports = null;

                if (this.newRec) {
                    reports = new Reports();
                } else {
                    reports = DSReports.GetReportByWebID(this.webID);
                }

                // When there is no local record, the work ends without error, so the dialog
                // returns OK with ReportRowResult still the empty object.
                if (reports == null) {
                    return;
                }

                reports.CodeApp = reportWeb.CodeApp;
                reports.CodeModule = reportWeb.CodeModule;
                reports.CodeNr = reportWeb.CodeNr;
                reports.Aktivan = true;
                reports.Base64 = reportWeb.Base64;
                reports.FileName = reportWeb.FileName;
                reports.WebID = reportWeb.ID;
                reports.Notes = reportWeb.Notes;
                reports.SourceName = reportWeb.SourceName;
                reports.Title = reportWeb.Title;
                reports.VersionNumber = reportWeb.VersionNumber;
                reports.CodeModuleDescription = reportWeb.CodeModuleDescription;
                reports.Custom = reportWeb.Custom == "true" ? true : false;
                reports.CreatedUser = reportWeb.CreatedUser;
                reports.CreatedDate = reportWeb.CreatedDate;
                reports.Licenced = false;

                if (this.newRec) {
                    this.ReportRowResult = reports;
                } else {
                    this.ReportRowResult = reports;
                }

            } catch (Exception e2) {
                Console.WriteLine("GREŠKAA 7: " + e2.Message);
                // Setting e.Cancel makes RunWorkerCompleted report Cancelled, which becomes
                // DialogResult.Cancel.
                e.Cancel = true;
            }
        }

        private void ReportSync_Load(object sender, EventArgs e) {
            try {
                this.bw.RunWorkerAsync();
            } catch (Exception e2) {
                Console.WriteLine("GREŠKAA 8:" + e2.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.bw = new BackgroundWorker();
            this.progressBar = new ProgressBar();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0x1d, 0x19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x144, 0x19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Automatska sinkronizacija ispisa";
            this.pictureBox1.BackgroundImage = DataEvvarenReports.Properties.Resources.reportes;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(0x56, 0x41);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0xd4, 0x91);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label2.ForeColor = Color.Lime;
            this.label2.Location = new Point(0x45, 0xe2);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xf1, 0x10);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ispis se sinkronizira...Pričekajte molim...";
            this.progressBar.ForeColor = Color.FromArgb(0, 0xc0, 0);
            this.progressBar.Location = new Point(12, 0xf8);
            this.progressBar.MarqueeAnimationSpeed = 500;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(0x16f, 0x17);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            base.ClientSize = new Size(0x187, 0x11b);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "ReportSync";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ReportSync";
            base.Load += new EventHandler(this.ReportSync_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
