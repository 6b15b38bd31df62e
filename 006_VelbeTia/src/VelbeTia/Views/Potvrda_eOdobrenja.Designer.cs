namespace VelbeTia.Views
{
    partial class Potvrda_eOdobrenja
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
            this.btnPotvrdi = new System.Windows.Forms.Button();
            this.btnOdbij = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEOdobrenjePotvrda = new System.Windows.Forms.Label();
            this.numericTextBox1 = new NXControlLibrary.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.txtRazlogOdbijanja = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDatum = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnPotvrdi
            // 
            this.btnPotvrdi.BackColor = System.Drawing.Color.Green;
            this.btnPotvrdi.FlatAppearance.BorderSize = 0;
            this.btnPotvrdi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPotvrdi.ForeColor = System.Drawing.Color.White;
            this.btnPotvrdi.Location = new System.Drawing.Point(15, 108);
            this.btnPotvrdi.Name = "btnPotvrdi";
            this.btnPotvrdi.Size = new System.Drawing.Size(413, 45);
            this.btnPotvrdi.TabIndex = 8;
            this.btnPotvrdi.Text = "Potvrdi";
            this.btnPotvrdi.UseVisualStyleBackColor = false;
            this.btnPotvrdi.Click += new System.EventHandler(this.btnPrihvati_Click);
            // 
            // btnOdbij
            // 
            this.btnOdbij.BackColor = System.Drawing.Color.Crimson;
            this.btnOdbij.FlatAppearance.BorderSize = 0;
            this.btnOdbij.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOdbij.ForeColor = System.Drawing.Color.White;
            this.btnOdbij.Location = new System.Drawing.Point(12, 237);
            this.btnOdbij.Name = "btnOdbij";
            this.btnOdbij.Size = new System.Drawing.Size(413, 46);
            this.btnOdbij.TabIndex = 7;
            this.btnOdbij.Text = "Odbij";
            this.btnOdbij.UseVisualStyleBackColor = false;
            this.btnOdbij.Click += new System.EventHandler(this.btnOdustani_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "eOdobrenje broj:";
            // 
            // lblEOdobrenjePotvrda
            // 
            this.lblEOdobrenjePotvrda.AutoSize = true;
            this.lblEOdobrenjePotvrda.Location = new System.Drawing.Point(124, 20);
            this.lblEOdobrenjePotvrda.Name = "lblEOdobrenjePotvrda";
            this.lblEOdobrenjePotvrda.Size = new System.Drawing.Size(10, 13);
            this.lblEOdobrenjePotvrda.TabIndex = 11;
            this.lblEOdobrenjePotvrda.Text = "-";
            // 
            // numericTextBox1
            // 
            this.numericTextBox1.Decimals = 2;
            this.numericTextBox1.Location = new System.Drawing.Point(140, 82);
            this.numericTextBox1.Name = "numericTextBox1";
            this.numericTextBox1.Size = new System.Drawing.Size(100, 20);
            this.numericTextBox1.TabIndex = 12;
            this.numericTextBox1.Text = "0,00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Upišite iznos pretporeza:";
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.BackColor = System.Drawing.Color.DimGray;
            this.btnIzlaz.FlatAppearance.BorderSize = 0;
            this.btnIzlaz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzlaz.ForeColor = System.Drawing.Color.White;
            this.btnIzlaz.Location = new System.Drawing.Point(308, 298);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(117, 28);
            this.btnIzlaz.TabIndex = 14;
            this.btnIzlaz.Text = "Izlaz";
            this.btnIzlaz.UseVisualStyleBackColor = false;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // txtRazlogOdbijanja
            // 
            this.txtRazlogOdbijanja.Location = new System.Drawing.Point(11, 190);
            this.txtRazlogOdbijanja.Multiline = true;
            this.txtRazlogOdbijanja.Name = "txtRazlogOdbijanja";
            this.txtRazlogOdbijanja.Size = new System.Drawing.Size(414, 41);
            this.txtRazlogOdbijanja.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Upišite razlog odbijanja odobrenja:";
            // 
            // txtDatum
            // 
            this.txtDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDatum.Location = new System.Drawing.Point(140, 56);
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Size = new System.Drawing.Size(100, 20);
            this.txtDatum.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(93, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Datum:";
            // 
            // Potvrda_eOdobrenja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(437, 338);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDatum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtRazlogOdbijanja);
            this.Controls.Add(this.btnIzlaz);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericTextBox1);
            this.Controls.Add(this.lblEOdobrenjePotvrda);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPotvrdi);
            this.Controls.Add(this.btnOdbij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Potvrda_eOdobrenja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Potvrda/odbijanje eOdobrenja";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnPotvrdi;
        private System.Windows.Forms.Button btnOdbij;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblEOdobrenjePotvrda;
        private NXControlLibrary.NumericTextBox numericTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnIzlaz;
        private System.Windows.Forms.TextBox txtRazlogOdbijanja;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker txtDatum;
        private System.Windows.Forms.Label label4;
    }
}
