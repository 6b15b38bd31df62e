namespace NXFirstRunWizard
{
    partial class VizitTvrtkaPostavkePrijeInstalacijePN
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblNaslov2 = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.chkUvozMjesta = new System.Windows.Forms.CheckBox();
            this.chkUvozDrzava = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMjesto = new System.Windows.Forms.ComboBox();
            this.chkPreskociKataloge = new System.Windows.Forms.CheckBox();
            this.lblSelectTvrtka = new System.Windows.Forms.Label();
            this.cboTvrtka = new System.Windows.Forms.ComboBox();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.panelHeader.SuspendLayout();
            this.grpBox.SuspendLayout();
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
            this.panelHeader.Size = new System.Drawing.Size(779, 55);
            this.panelHeader.TabIndex = 111;
            // 
            // lblNaslov2
            // 
            this.lblNaslov2.AutoSize = true;
            this.lblNaslov2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNaslov2.Location = new System.Drawing.Point(28, 13);
            this.lblNaslov2.Name = "lblNaslov2";
            this.lblNaslov2.Size = new System.Drawing.Size(211, 29);
            this.lblNaslov2.TabIndex = 2;
            this.lblNaslov2.Text = "Osnovne postavke";
            // 
            // panel
            // 
            this.panel.BackgroundImage = global::NXFirstRunWizard.Properties.Resources.vizitLogoTekst;
            this.panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel.Location = new System.Drawing.Point(597, 388);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(140, 66);
            this.panel.TabIndex = 110;
            // 
            // chkUvozMjesta
            // 
            this.chkUvozMjesta.AutoSize = true;
            this.chkUvozMjesta.Checked = true;
            this.chkUvozMjesta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUvozMjesta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkUvozMjesta.Location = new System.Drawing.Point(31, 73);
            this.chkUvozMjesta.Name = "chkUvozMjesta";
            this.chkUvozMjesta.Size = new System.Drawing.Size(237, 24);
            this.chkUvozMjesta.TabIndex = 116;
            this.chkUvozMjesta.Text = "Uvoz mjesta iz infos kataloga ";
            this.chkUvozMjesta.UseVisualStyleBackColor = true;
            this.chkUvozMjesta.CheckedChanged += new System.EventHandler(this.chkUvozMjesta_CheckedChanged);
            // 
            // chkUvozDrzava
            // 
            this.chkUvozDrzava.AutoSize = true;
            this.chkUvozDrzava.Checked = true;
            this.chkUvozDrzava.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUvozDrzava.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkUvozDrzava.Location = new System.Drawing.Point(31, 43);
            this.chkUvozDrzava.Name = "chkUvozDrzava";
            this.chkUvozDrzava.Size = new System.Drawing.Size(233, 24);
            this.chkUvozDrzava.TabIndex = 117;
            this.chkUvozDrzava.Text = "Uvoz država iz infos kataloga";
            this.chkUvozDrzava.UseVisualStyleBackColor = true;
            this.chkUvozDrzava.CheckedChanged += new System.EventHandler(this.chkUvozDrzava_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(27, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(175, 20);
            this.label4.TabIndex = 124;
            this.label4.Text = "Osnovno mjesto troška:";
            // 
            // txtMjesto
            // 
            this.txtMjesto.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMjesto.FormattingEnabled = true;
            this.txtMjesto.Location = new System.Drawing.Point(31, 133);
            this.txtMjesto.Name = "txtMjesto";
            this.txtMjesto.Size = new System.Drawing.Size(387, 26);
            this.txtMjesto.TabIndex = 123;
            // 
            // chkPreskociKataloge
            // 
            this.chkPreskociKataloge.AutoSize = true;
            this.chkPreskociKataloge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkPreskociKataloge.Location = new System.Drawing.Point(32, 365);
            this.chkPreskociKataloge.Name = "chkPreskociKataloge";
            this.chkPreskociKataloge.Size = new System.Drawing.Size(190, 24);
            this.chkPreskociKataloge.TabIndex = 125;
            this.chkPreskociKataloge.Text = "Preskoči uvoz kataloga";
            this.chkPreskociKataloge.UseVisualStyleBackColor = true;
            this.chkPreskociKataloge.CheckedChanged += new System.EventHandler(this.chkPreskociKataloge_CheckedChanged);
            // 
            // lblSelectTvrtka
            // 
            this.lblSelectTvrtka.AutoSize = true;
            this.lblSelectTvrtka.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSelectTvrtka.Location = new System.Drawing.Point(29, 57);
            this.lblSelectTvrtka.Name = "lblSelectTvrtka";
            this.lblSelectTvrtka.Size = new System.Drawing.Size(316, 16);
            this.lblSelectTvrtka.TabIndex = 126;
            this.lblSelectTvrtka.Text = "Molimo odaberite tvrtku za koju želite uvoz kataloga:";
            // 
            // cboTvrtka
            // 
            this.cboTvrtka.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cboTvrtka.FormattingEnabled = true;
            this.cboTvrtka.Location = new System.Drawing.Point(33, 76);
            this.cboTvrtka.Name = "cboTvrtka";
            this.cboTvrtka.Size = new System.Drawing.Size(387, 23);
            this.cboTvrtka.TabIndex = 125;
            this.cboTvrtka.SelectedIndexChanged += new System.EventHandler(this.cboTvrtka_SelectedIndexChanged);
            // 
            // grpBox
            // 
            this.grpBox.Controls.Add(this.chkUvozDrzava);
            this.grpBox.Controls.Add(this.label4);
            this.grpBox.Controls.Add(this.txtMjesto);
            this.grpBox.Controls.Add(this.chkUvozMjesta);
            this.grpBox.Location = new System.Drawing.Point(33, 105);
            this.grpBox.Name = "grpBox";
            this.grpBox.Size = new System.Drawing.Size(508, 254);
            this.grpBox.TabIndex = 126;
            this.grpBox.TabStop = false;
            this.grpBox.Text = "Uvoz kataloga";
            // 
            // VizitTvrtkaPostavkePrijeInstalacijePN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cboTvrtka);
            this.Controls.Add(this.lblSelectTvrtka);
            this.Controls.Add(this.grpBox);
            this.Controls.Add(this.chkPreskociKataloge);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panel);
            this.Name = "VizitTvrtkaPostavkePrijeInstalacijePN";
            this.Size = new System.Drawing.Size(779, 468);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.grpBox.ResumeLayout(false);
            this.grpBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblNaslov2;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.CheckBox chkUvozMjesta;
        private System.Windows.Forms.CheckBox chkUvozDrzava;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox txtMjesto;
        private System.Windows.Forms.GroupBox grpBox;
        public System.Windows.Forms.CheckBox chkPreskociKataloge;
        private System.Windows.Forms.Label lblSelectTvrtka;
        public System.Windows.Forms.ComboBox cboTvrtka;
    }
}
