namespace TalreRo
{
    partial class Korisnici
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvKorisnici = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prezime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aplikacija = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cbo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.prava = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colMasterAdmin = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDodaj = new System.Windows.Forms.Button();
            this.btnUredi = new System.Windows.Forms.Button();
            this.btnBrisi = new System.Windows.Forms.Button();
            this.PostaviNovuLozinku = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKorisnici)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvKorisnici
            // 
            this.dgvKorisnici.AllowUserToAddRows = false;
            this.dgvKorisnici.AllowUserToDeleteRows = false;
            this.dgvKorisnici.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvKorisnici.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvKorisnici.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.ime,
            this.Prezime,
            this.Email,
            this.aplikacija,
            this.cbo,
            this.prava,
            this.colMasterAdmin,
            this.Column1});
            this.dgvKorisnici.Location = new System.Drawing.Point(12, 59);
            this.dgvKorisnici.Name = "dgvKorisnici";
            this.dgvKorisnici.ReadOnly = true;
            this.dgvKorisnici.Size = new System.Drawing.Size(916, 377);
            this.dgvKorisnici.TabIndex = 0;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "Id";
            this.ID.HeaderText = "OIB";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // ime
            // 
            this.ime.DataPropertyName = "Ime";
            this.ime.HeaderText = "Ime";
            this.ime.Name = "ime";
            this.ime.ReadOnly = true;
            // 
            // Prezime
            // 
            this.Prezime.DataPropertyName = "Prezime";
            this.Prezime.HeaderText = "Prezime";
            this.Prezime.Name = "Prezime";
            this.Prezime.ReadOnly = true;
            // 
            // Email
            // 
            this.Email.DataPropertyName = "Email";
            this.Email.HeaderText = "Email";
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Width = 150;
            // 
            // aplikacija
            // 
            this.aplikacija.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.aplikacija.HeaderText = "Aplikacija";
            this.aplikacija.Items.AddRange(new object[] {
            "Vizit-Financijsko"});
            this.aplikacija.Name = "aplikacija";
            this.aplikacija.ReadOnly = true;
            this.aplikacija.Width = 150;
            // 
            // cbo
            // 
            this.cbo.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.cbo.HeaderText = "Tvrtka";
            this.cbo.Name = "cbo";
            this.cbo.ReadOnly = true;
            this.cbo.Width = 180;
            // 
            // prava
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.prava.DefaultCellStyle = dataGridViewCellStyle1;
            this.prava.HeaderText = "Prava korisnika";
            this.prava.Name = "prava";
            this.prava.ReadOnly = true;
            this.prava.Text = "POSTAVI";
            this.prava.UseColumnTextForButtonValue = true;
            // 
            // colMasterAdmin
            // 
            this.colMasterAdmin.DataPropertyName = "MasterAdminExp";
            this.colMasterAdmin.HeaderText = "Master admin";
            this.colMasterAdmin.Name = "colMasterAdmin";
            this.colMasterAdmin.ReadOnly = true;
            this.colMasterAdmin.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMasterAdmin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colMasterAdmin.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // btnDodaj
            // 
            this.btnDodaj.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDodaj.FlatAppearance.BorderSize = 0;
            this.btnDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDodaj.ForeColor = System.Drawing.Color.White;
            this.btnDodaj.Location = new System.Drawing.Point(12, 12);
            this.btnDodaj.Name = "btnDodaj";
            this.btnDodaj.Size = new System.Drawing.Size(105, 25);
            this.btnDodaj.TabIndex = 1;
            this.btnDodaj.Text = "Dodaj";
            this.btnDodaj.UseVisualStyleBackColor = false;
            this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
            // 
            // btnUredi
            // 
            this.btnUredi.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnUredi.FlatAppearance.BorderSize = 0;
            this.btnUredi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUredi.ForeColor = System.Drawing.Color.White;
            this.btnUredi.Location = new System.Drawing.Point(120, 12);
            this.btnUredi.Name = "btnUredi";
            this.btnUredi.Size = new System.Drawing.Size(105, 25);
            this.btnUredi.TabIndex = 2;
            this.btnUredi.Text = "Uredi";
            this.btnUredi.UseVisualStyleBackColor = false;
            this.btnUredi.Click += new System.EventHandler(this.btnUredi_Click);
            // 
            // btnBrisi
            // 
            this.btnBrisi.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnBrisi.FlatAppearance.BorderSize = 0;
            this.btnBrisi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrisi.ForeColor = System.Drawing.Color.White;
            this.btnBrisi.Location = new System.Drawing.Point(229, 12);
            this.btnBrisi.Name = "btnBrisi";
            this.btnBrisi.Size = new System.Drawing.Size(105, 25);
            this.btnBrisi.TabIndex = 3;
            this.btnBrisi.Text = "Izbriši";
            this.btnBrisi.UseVisualStyleBackColor = false;
            this.btnBrisi.Click += new System.EventHandler(this.btnBrisi_Click);
            // 
            // PostaviNovuLozinku
            // 
            this.PostaviNovuLozinku.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.PostaviNovuLozinku.FlatAppearance.BorderSize = 0;
            this.PostaviNovuLozinku.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PostaviNovuLozinku.ForeColor = System.Drawing.Color.White;
            this.PostaviNovuLozinku.Location = new System.Drawing.Point(340, 12);
            this.PostaviNovuLozinku.Name = "PostaviNovuLozinku";
            this.PostaviNovuLozinku.Size = new System.Drawing.Size(179, 25);
            this.PostaviNovuLozinku.TabIndex = 4;
            this.PostaviNovuLozinku.Text = "Postavljanje nove lozinke";
            this.PostaviNovuLozinku.UseVisualStyleBackColor = false;
            this.PostaviNovuLozinku.Click += new System.EventHandler(this.PostaviNovuLozinku_Click);
            // 
            // Korisnici
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(952, 494);
            this.Controls.Add(this.PostaviNovuLozinku);
            this.Controls.Add(this.btnBrisi);
            this.Controls.Add(this.btnUredi);
            this.Controls.Add(this.btnDodaj);
            this.Controls.Add(this.dgvKorisnici);
            this.Name = "Korisnici";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Korisnici";
            ((System.ComponentModel.ISupportInitialize)(this.dgvKorisnici)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvKorisnici;
        private System.Windows.Forms.Button btnDodaj;
        private System.Windows.Forms.Button btnUredi;
        private System.Windows.Forms.Button btnBrisi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prezime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Email;
        private System.Windows.Forms.DataGridViewComboBoxColumn aplikacija;
        private System.Windows.Forms.DataGridViewComboBoxColumn cbo;
        private System.Windows.Forms.DataGridViewButtonColumn prava;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colMasterAdmin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Button PostaviNovuLozinku;
    }
}
