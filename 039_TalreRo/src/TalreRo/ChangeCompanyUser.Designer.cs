namespace TalreRo
{
    partial class ChangeCompanyUser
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
            this.lblPoslovniSubjekt = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.listBoxKorisnici = new System.Windows.Forms.ListBox();
            this.btnDodajTvrtku = new System.Windows.Forms.Button();
            this.btnDodajSve = new System.Windows.Forms.Button();
            this.listBoxOdabraniKorisnici = new System.Windows.Forms.ListBox();
            this.btnUkloniTvrtku = new System.Windows.Forms.Button();
            this.btnUkloniSve = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.listBoxSveTvrtke = new System.Windows.Forms.ListBox();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelHeader.BackColor = System.Drawing.Color.DodgerBlue;
            this.panelHeader.Controls.Add(this.lblPoslovniSubjekt);
            this.panelHeader.ForeColor = System.Drawing.Color.White;
            this.panelHeader.Location = new System.Drawing.Point(3, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(753, 38);
            this.panelHeader.TabIndex = 107;
            // 
            // lblPoslovniSubjekt
            // 
            this.lblPoslovniSubjekt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPoslovniSubjekt.AutoSize = true;
            this.lblPoslovniSubjekt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPoslovniSubjekt.Location = new System.Drawing.Point(616, 12);
            this.lblPoslovniSubjekt.Name = "lblPoslovniSubjekt";
            this.lblPoslovniSubjekt.Size = new System.Drawing.Size(123, 13);
            this.lblPoslovniSubjekt.TabIndex = 12;
            this.lblPoslovniSubjekt.Text = "TVRTKA, KORISNIK";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(489, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 16);
            this.label7.TabIndex = 112;
            this.label7.Text = "Korisnici:";
            // 
            // listBoxKorisnici
            // 
            this.listBoxKorisnici.FormattingEnabled = true;
            this.listBoxKorisnici.Location = new System.Drawing.Point(492, 62);
            this.listBoxKorisnici.Name = "listBoxKorisnici";
            this.listBoxKorisnici.Size = new System.Drawing.Size(250, 355);
            this.listBoxKorisnici.TabIndex = 113;
            // 
            // btnDodajTvrtku
            // 
            this.btnDodajTvrtku.Location = new System.Drawing.Point(380, 264);
            this.btnDodajTvrtku.Name = "btnDodajTvrtku";
            this.btnDodajTvrtku.Size = new System.Drawing.Size(106, 23);
            this.btnDodajTvrtku.TabIndex = 114;
            this.btnDodajTvrtku.Text = "<< Dodaj";
            this.btnDodajTvrtku.UseVisualStyleBackColor = true;
            this.btnDodajTvrtku.Click += new System.EventHandler(this.btnDodajTvrtku_Click);
            // 
            // btnDodajSve
            // 
            this.btnDodajSve.Location = new System.Drawing.Point(380, 293);
            this.btnDodajSve.Name = "btnDodajSve";
            this.btnDodajSve.Size = new System.Drawing.Size(106, 23);
            this.btnDodajSve.TabIndex = 115;
            this.btnDodajSve.Text = "<< Dodaj sve";
            this.btnDodajSve.UseVisualStyleBackColor = true;
            this.btnDodajSve.Click += new System.EventHandler(this.btnDodajSve_Click);
            // 
            // listBoxOdabraniKorisnici
            // 
            this.listBoxOdabraniKorisnici.FormattingEnabled = true;
            this.listBoxOdabraniKorisnici.Location = new System.Drawing.Point(15, 241);
            this.listBoxOdabraniKorisnici.Name = "listBoxOdabraniKorisnici";
            this.listBoxOdabraniKorisnici.Size = new System.Drawing.Size(362, 173);
            this.listBoxOdabraniKorisnici.TabIndex = 116;
            // 
            // btnUkloniTvrtku
            // 
            this.btnUkloniTvrtku.Location = new System.Drawing.Point(380, 322);
            this.btnUkloniTvrtku.Name = "btnUkloniTvrtku";
            this.btnUkloniTvrtku.Size = new System.Drawing.Size(106, 23);
            this.btnUkloniTvrtku.TabIndex = 117;
            this.btnUkloniTvrtku.Text = ">> Ukloni";
            this.btnUkloniTvrtku.UseVisualStyleBackColor = true;
            this.btnUkloniTvrtku.Click += new System.EventHandler(this.btnUkloniTvrtku_Click);
            // 
            // btnUkloniSve
            // 
            this.btnUkloniSve.Location = new System.Drawing.Point(381, 351);
            this.btnUkloniSve.Name = "btnUkloniSve";
            this.btnUkloniSve.Size = new System.Drawing.Size(105, 23);
            this.btnUkloniSve.TabIndex = 118;
            this.btnUkloniSve.Text = ">> Ukloni sve";
            this.btnUkloniSve.UseVisualStyleBackColor = true;
            this.btnUkloniSve.Click += new System.EventHandler(this.btnUkloniSve_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Location = new System.Drawing.Point(12, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(194, 16);
            this.label8.TabIndex = 119;
            this.label8.Text = "Odabrani korisnici za rad tvrtke:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(12, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 16);
            this.label10.TabIndex = 126;
            this.label10.Text = "Tvrtke";
            // 
            // listBoxSveTvrtke
            // 
            this.listBoxSveTvrtke.FormattingEnabled = true;
            this.listBoxSveTvrtke.Location = new System.Drawing.Point(15, 61);
            this.listBoxSveTvrtke.Name = "listBoxSveTvrtke";
            this.listBoxSveTvrtke.Size = new System.Drawing.Size(362, 147);
            this.listBoxSveTvrtke.TabIndex = 127;
            this.listBoxSveTvrtke.SelectedIndexChanged += new System.EventHandler(this.listBoxSveTvrtke_SelectedIndexChanged);
            // 
            // ChangeCompanyUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listBoxSveTvrtke);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnUkloniSve);
            this.Controls.Add(this.btnUkloniTvrtku);
            this.Controls.Add(this.listBoxOdabraniKorisnici);
            this.Controls.Add(this.btnDodajSve);
            this.Controls.Add(this.btnDodajTvrtku);
            this.Controls.Add(this.listBoxKorisnici);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panelHeader);
            this.Name = "ChangeCompanyUser";
            this.Size = new System.Drawing.Size(759, 432);
            this.Load += new System.EventHandler(this.ServerAndUser_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblPoslovniSubjekt;
        public System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox listBoxKorisnici;
        private System.Windows.Forms.Button btnDodajTvrtku;
        private System.Windows.Forms.Button btnDodajSve;
        private System.Windows.Forms.ListBox listBoxOdabraniKorisnici;
        private System.Windows.Forms.Button btnUkloniTvrtku;
        private System.Windows.Forms.Button btnUkloniSve;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListBox listBoxSveTvrtke;
    }
}
