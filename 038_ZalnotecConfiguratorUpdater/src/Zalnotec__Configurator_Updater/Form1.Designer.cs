namespace SyviVia
{
    partial class frmUpdater
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdater));
            this.lblWarn = new System.Windows.Forms.Label();
            this.tWarn = new System.Windows.Forms.Timer(this.components);
            this.panSeparator = new System.Windows.Forms.Panel();
            this.tbStatus = new System.Windows.Forms.TextBox();
            this.lblVersionNumber = new System.Windows.Forms.Label();
            this.lblStatusL = new System.Windows.Forms.Label();
            this.lblVerL = new System.Windows.Forms.Label();
            this.bgwDoWork = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblWarn
            // 
            this.lblWarn.AutoSize = true;
            this.lblWarn.ForeColor = System.Drawing.Color.Red;
            this.lblWarn.Location = new System.Drawing.Point(382, 2);
            this.lblWarn.Name = "lblWarn";
            this.lblWarn.Size = new System.Drawing.Size(151, 13);
            this.lblWarn.TabIndex = 6;
            this.lblWarn.Text = "Nemojte prekidati nadogradnju";
            this.lblWarn.Visible = false;
            // 
            // tWarn
            // 
            this.tWarn.Interval = 1000;
            this.tWarn.Tick += new System.EventHandler(this.tWarn_Tick);
            // 
            // panSeparator
            // 
            this.panSeparator.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panSeparator.Location = new System.Drawing.Point(12, 30);
            this.panSeparator.Name = "panSeparator";
            this.panSeparator.Size = new System.Drawing.Size(507, 2);
            this.panSeparator.TabIndex = 11;
            // 
            // tbStatus
            // 
            this.tbStatus.BackColor = System.Drawing.Color.Black;
            this.tbStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbStatus.ForeColor = System.Drawing.Color.Lime;
            this.tbStatus.Location = new System.Drawing.Point(12, 56);
            this.tbStatus.Multiline = true;
            this.tbStatus.Name = "tbStatus";
            this.tbStatus.ReadOnly = true;
            this.tbStatus.Size = new System.Drawing.Size(507, 175);
            this.tbStatus.TabIndex = 10;
            this.tbStatus.WordWrap = false;
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.AutoSize = true;
            this.lblVersionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVersionNumber.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblVersionNumber.Location = new System.Drawing.Point(160, 9);
            this.lblVersionNumber.Name = "lblVersionNumber";
            this.lblVersionNumber.Size = new System.Drawing.Size(20, 16);
            this.lblVersionNumber.TabIndex = 9;
            this.lblVersionNumber.Text = "---";
            // 
            // lblStatusL
            // 
            this.lblStatusL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblStatusL.ForeColor = System.Drawing.Color.Blue;
            this.lblStatusL.Location = new System.Drawing.Point(12, 35);
            this.lblStatusL.Name = "lblStatusL";
            this.lblStatusL.Size = new System.Drawing.Size(507, 16);
            this.lblStatusL.TabIndex = 8;
            this.lblStatusL.Text = "- - -  S T A T U S  - - -";
            this.lblStatusL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVerL
            // 
            this.lblVerL.AutoSize = true;
            this.lblVerL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVerL.Location = new System.Drawing.Point(9, 9);
            this.lblVerL.Name = "lblVerL";
            this.lblVerL.Size = new System.Drawing.Size(153, 16);
            this.lblVerL.TabIndex = 7;
            this.lblVerL.Text = "Nadogradnja na verziju: ";
            // 
            // bgwDoWork
            // 
            this.bgwDoWork.WorkerReportsProgress = true;
            this.bgwDoWork.WorkerSupportsCancellation = true;
            this.bgwDoWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDoWork_DoWork);
            this.bgwDoWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDoWork_ProgressChanged);
            this.bgwDoWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDoWork_RunWorkerCompleted);
            // 
            // frmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 245);
            this.Controls.Add(this.lblWarn);
            this.Controls.Add(this.panSeparator);
            this.Controls.Add(this.tbStatus);
            this.Controls.Add(this.lblVersionNumber);
            this.Controls.Add(this.lblStatusL);
            this.Controls.Add(this.lblVerL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdater_FormClosing);
            this.Load += new System.EventHandler(this.frmUpdater_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWarn;
        private System.Windows.Forms.Timer tWarn;
        private System.Windows.Forms.Panel panSeparator;
        private System.Windows.Forms.TextBox tbStatus;
        private System.Windows.Forms.Label lblVersionNumber;
        private System.Windows.Forms.Label lblStatusL;
        private System.Windows.Forms.Label lblVerL;
        private System.ComponentModel.BackgroundWorker bgwDoWork;
    }
}
