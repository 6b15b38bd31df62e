namespace GarleNix
{
    internal partial class Mbox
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
            this.panMsg = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panButtons = new System.Windows.Forms.Panel();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panDistance5 = new System.Windows.Forms.Panel();
            this.panDistance4 = new System.Windows.Forms.Panel();
            this.panDistance1 = new System.Windows.Forms.Panel();
            this.panDistance3 = new System.Windows.Forms.Panel();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.panImage = new System.Windows.Forms.Panel();
            this.panDistance2 = new System.Windows.Forms.Panel();
            this.panMsg.SuspendLayout();
            this.panButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.panImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMsg
            // 
            this.panMsg.AutoSize = true;
            this.panMsg.Controls.Add(this.lblMsg);
            this.panMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMsg.Location = new System.Drawing.Point(117, 14);
            this.panMsg.Name = "panMsg";
            this.panMsg.Size = new System.Drawing.Size(472, 144);
            this.panMsg.TabIndex = 11;
            // 
            // lblMsg
            // 
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMsg.Location = new System.Drawing.Point(0, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(472, 144);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "-- message --";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Paint += new System.Windows.Forms.PaintEventHandler(this.lblMsg_Paint);
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnRetry);
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Controls.Add(this.btnOK);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Location = new System.Drawing.Point(117, 158);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(483, 42);
            this.panButtons.TabIndex = 12;
            // 
            // btnRetry
            // 
            this.btnRetry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetry.Location = new System.Drawing.Point(84, 9);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(120, 25);
            this.btnRetry.TabIndex = 2;
            this.btnRetry.Text = "Pokušaj ponovno";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(210, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Odustani";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(336, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "U redu";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panDistance5
            // 
            this.panDistance5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panDistance5.Location = new System.Drawing.Point(589, 14);
            this.panDistance5.Name = "panDistance5";
            this.panDistance5.Size = new System.Drawing.Size(11, 144);
            this.panDistance5.TabIndex = 14;
            // 
            // panDistance4
            // 
            this.panDistance4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDistance4.Location = new System.Drawing.Point(117, 0);
            this.panDistance4.Name = "panDistance4";
            this.panDistance4.Size = new System.Drawing.Size(483, 14);
            this.panDistance4.TabIndex = 13;
            // 
            // panDistance1
            // 
            this.panDistance1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDistance1.Location = new System.Drawing.Point(0, 0);
            this.panDistance1.Name = "panDistance1";
            this.panDistance1.Size = new System.Drawing.Size(11, 200);
            this.panDistance1.TabIndex = 8;
            // 
            // panDistance3
            // 
            this.panDistance3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDistance3.Location = new System.Drawing.Point(0, 0);
            this.panDistance3.Name = "panDistance3";
            this.panDistance3.Size = new System.Drawing.Size(86, 26);
            this.panDistance3.TabIndex = 0;
            // 
            // pbIcon
            // 
            this.pbIcon.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbIcon.Image = global::GarleNix.Properties.Resources.if_message;
            this.pbIcon.Location = new System.Drawing.Point(0, 26);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(86, 100);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            // 
            // panImage
            // 
            this.panImage.Controls.Add(this.pbIcon);
            this.panImage.Controls.Add(this.panDistance3);
            this.panImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.panImage.Location = new System.Drawing.Point(11, 0);
            this.panImage.Name = "panImage";
            this.panImage.Size = new System.Drawing.Size(86, 200);
            this.panImage.TabIndex = 9;
            // 
            // panDistance2
            // 
            this.panDistance2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDistance2.Location = new System.Drawing.Point(97, 0);
            this.panDistance2.Name = "panDistance2";
            this.panDistance2.Size = new System.Drawing.Size(20, 200);
            this.panDistance2.TabIndex = 10;
            // 
            // Mbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 200);
            this.Controls.Add(this.panMsg);
            this.Controls.Add(this.panDistance5);
            this.Controls.Add(this.panDistance4);
            this.Controls.Add(this.panButtons);
            this.Controls.Add(this.panDistance2);
            this.Controls.Add(this.panImage);
            this.Controls.Add(this.panDistance1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 200);
            this.Name = "Mbox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Poruka!";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Mbox_Load);
            this.panMsg.ResumeLayout(false);
            this.panButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.panImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panMsg;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Panel panButtons;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panDistance5;
        private System.Windows.Forms.Panel panDistance4;
        private System.Windows.Forms.Panel panDistance1;
        private System.Windows.Forms.Panel panDistance3;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Panel panImage;
        private System.Windows.Forms.Panel panDistance2;
    }
}
