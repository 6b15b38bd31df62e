namespace InstallShield_Base64_encoder__GUI_
{
    partial class frmAutoSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoSetup));
            this.panAuto = new System.Windows.Forms.Panel();
            this.lblSideStatus = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.panUp = new System.Windows.Forms.Panel();
            this.bgwMain = new System.ComponentModel.BackgroundWorker();
            this.panAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panAuto
            // 
            this.panAuto.Controls.Add(this.lblSideStatus);
            this.panAuto.Controls.Add(this.lblStatus);
            this.panAuto.Controls.Add(this.pbMain);
            this.panAuto.Controls.Add(this.panUp);
            this.panAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAuto.Location = new System.Drawing.Point(0, 0);
            this.panAuto.Name = "panAuto";
            this.panAuto.Size = new System.Drawing.Size(495, 256);
            this.panAuto.TabIndex = 0;
            // 
            // lblSideStatus
            // 
            this.lblSideStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSideStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSideStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblSideStatus.Location = new System.Drawing.Point(0, 226);
            this.lblSideStatus.Name = "lblSideStatus";
            this.lblSideStatus.Size = new System.Drawing.Size(495, 30);
            this.lblSideStatus.TabIndex = 2;
            this.lblSideStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblStatus.Location = new System.Drawing.Point(0, 178);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(495, 48);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Radim ... Molimo pričekajte ...";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbMain
            // 
            this.pbMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbMain.Image = global::InstallShield_Base64_encoder__GUI_.Properties.Resources.clockwork;
            this.pbMain.Location = new System.Drawing.Point(0, 10);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(495, 168);
            this.pbMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMain.TabIndex = 0;
            this.pbMain.TabStop = false;
            // 
            // panUp
            // 
            this.panUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUp.Location = new System.Drawing.Point(0, 0);
            this.panUp.Name = "panUp";
            this.panUp.Size = new System.Drawing.Size(495, 10);
            this.panUp.TabIndex = 3;
            // 
            // bgwMain
            // 
            this.bgwMain.WorkerReportsProgress = true;
            this.bgwMain.WorkerSupportsCancellation = true;
            this.bgwMain.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwMain_DoWork);
            this.bgwMain.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwMain_ProgressChanged);
            this.bgwMain.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwMain_RunWorkerCompleted);
            // 
            // frmAutoSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 256);
            this.Controls.Add(this.panAuto);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(511, 294);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(511, 294);
            this.Name = "frmAutoSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Traženje poslužitelja...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAutoSetup_Load);
            this.panAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panAuto;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pbMain;
        private System.ComponentModel.BackgroundWorker bgwMain;
        private System.Windows.Forms.Label lblSideStatus;
        private System.Windows.Forms.Panel panUp;
    }
}
