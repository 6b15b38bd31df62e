namespace NXFirstRunWizard
{
    partial class KatalogUvoz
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblNaslov2 = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.panelHeader.Controls.Add(this.lblNaslov2);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.ForeColor = System.Drawing.Color.White;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(779, 75);
            this.panelHeader.TabIndex = 111;
            // 
            // lblNaslov2
            // 
            this.lblNaslov2.AutoSize = true;
            this.lblNaslov2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNaslov2.Location = new System.Drawing.Point(17, 29);
            this.lblNaslov2.Name = "lblNaslov2";
            this.lblNaslov2.Size = new System.Drawing.Size(265, 20);
            this.lblNaslov2.TabIndex = 2;
            this.lblNaslov2.Text = "Povlačenje kataloga kontnih planova";
            // 
            // panel
            // 
            this.panel.BackgroundImage = global::NXFirstRunWizard.Properties.Resources.zalnotecLogoTekst;
            this.panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel.Location = new System.Drawing.Point(612, 443);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(140, 66);
            this.panel.TabIndex = 110;
            // 
            // KatalogUvoz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panel);
            this.Name = "KatalogUvoz";
            this.Size = new System.Drawing.Size(779, 537);
            this.Load += new System.EventHandler(this.eRacunPodaci_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblNaslov2;
        private System.Windows.Forms.Panel panel;

    }
}
