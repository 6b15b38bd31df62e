namespace NgenInstaller
{
    partial class frmMain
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.panMain = new System.Windows.Forms.Panel();
            this.rtbOutput = new System.Windows.Forms.RichTextBox();
            this.bgwExec = new System.ComponentModel.BackgroundWorker();
            this.cbKeepOpen = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panMain.Controls.Add(this.rtbOutput);
            this.panMain.Location = new System.Drawing.Point(12, 12);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(760, 416);
            this.panMain.TabIndex = 0;
            // 
            // rtbOutput
            // 
            this.rtbOutput.BackColor = System.Drawing.Color.Black;
            this.rtbOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rtbOutput.ForeColor = System.Drawing.Color.Lime;
            this.rtbOutput.Location = new System.Drawing.Point(0, 0);
            this.rtbOutput.Name = "rtbOutput";
            this.rtbOutput.Size = new System.Drawing.Size(760, 416);
            this.rtbOutput.TabIndex = 0;
            this.rtbOutput.Text = "";
            // 
            // bgwExec
            // 
            this.bgwExec.WorkerReportsProgress = true;
            this.bgwExec.WorkerSupportsCancellation = true;
            this.bgwExec.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExec_DoWork);
            this.bgwExec.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwExec_ProgressChanged);
            this.bgwExec.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExec_RunWorkerCompleted);
            // 
            // cbKeepOpen
            // 
            this.cbKeepOpen.AutoSize = true;
            this.cbKeepOpen.Checked = true;
            this.cbKeepOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKeepOpen.Location = new System.Drawing.Point(12, 438);
            this.cbKeepOpen.Name = "cbKeepOpen";
            this.cbKeepOpen.Size = new System.Drawing.Size(136, 17);
            this.cbKeepOpen.TabIndex = 1;
            this.cbKeepOpen.Text = "Zadrži prozor otvorenim";
            this.cbKeepOpen.UseVisualStyleBackColor = true;
            this.cbKeepOpen.CheckedChanged += new System.EventHandler(this.cbKeepOpen_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(673, 432);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Zatvori";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cbKeepOpen);
            this.Controls.Add(this.panMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zalnotec NGEN Installer";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.panMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.RichTextBox rtbOutput;
        private System.ComponentModel.BackgroundWorker bgwExec;
        private System.Windows.Forms.CheckBox cbKeepOpen;
        private System.Windows.Forms.Button btnClose;
    }
}
