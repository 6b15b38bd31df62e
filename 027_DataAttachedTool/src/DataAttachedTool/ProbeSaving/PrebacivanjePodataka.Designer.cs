namespace DataServiceAttached
{
    partial class PrebacivanjePodataka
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
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarUlazni = new System.Windows.Forms.ProgressBar();
            this.btnPokreniPrijenosUlazni = new System.Windows.Forms.Button();
            this.btnPrijenosPoslani = new System.Windows.Forms.Button();
            this.progressBarPoslani = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.progressBarDostavljeni = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.progressBarNeuspjeli = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.lblUlazniStatus = new System.Windows.Forms.Label();
            this.lblPoslaniStatus = new System.Windows.Forms.Label();
            this.lblDotavljeniStatus = new System.Windows.Forms.Label();
            this.lblNeuspjeliStatus = new System.Windows.Forms.Label();
            this.txtLokacija = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.lblOtkazaniStatus = new System.Windows.Forms.Label();
            this.btnPrijenosOtkazanih = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(508, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ulazni računi";
            // 
            // progressBarUlazni
            // 
            this.progressBarUlazni.Location = new System.Drawing.Point(132, 119);
            this.progressBarUlazni.Name = "progressBarUlazni";
            this.progressBarUlazni.Size = new System.Drawing.Size(370, 23);
            this.progressBarUlazni.TabIndex = 1;
            // 
            // btnPokreniPrijenosUlazni
            // 
            this.btnPokreniPrijenosUlazni.BackColor = System.Drawing.Color.Gray;
            this.btnPokreniPrijenosUlazni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPokreniPrijenosUlazni.ForeColor = System.Drawing.Color.White;
            this.btnPokreniPrijenosUlazni.Location = new System.Drawing.Point(12, 119);
            this.btnPokreniPrijenosUlazni.Name = "btnPokreniPrijenosUlazni";
            this.btnPokreniPrijenosUlazni.Size = new System.Drawing.Size(114, 23);
            this.btnPokreniPrijenosUlazni.TabIndex = 2;
            this.btnPokreniPrijenosUlazni.Text = "Prijenos ulaznih";
            this.btnPokreniPrijenosUlazni.UseVisualStyleBackColor = false;
            this.btnPokreniPrijenosUlazni.Click += new System.EventHandler(this.btnPokreniPrijenosUlazni_Click);
            // 
            // btnPrijenosPoslani
            // 
            this.btnPrijenosPoslani.BackColor = System.Drawing.Color.Gray;
            this.btnPrijenosPoslani.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrijenosPoslani.ForeColor = System.Drawing.Color.White;
            this.btnPrijenosPoslani.Location = new System.Drawing.Point(12, 148);
            this.btnPrijenosPoslani.Name = "btnPrijenosPoslani";
            this.btnPrijenosPoslani.Size = new System.Drawing.Size(114, 23);
            this.btnPrijenosPoslani.TabIndex = 5;
            this.btnPrijenosPoslani.Text = "Prijenos poslanih";
            this.btnPrijenosPoslani.UseVisualStyleBackColor = false;
            this.btnPrijenosPoslani.Click += new System.EventHandler(this.btnPrijenosPoslani_Click);
            // 
            // progressBarPoslani
            // 
            this.progressBarPoslani.Location = new System.Drawing.Point(132, 148);
            this.progressBarPoslani.Name = "progressBarPoslani";
            this.progressBarPoslani.Size = new System.Drawing.Size(370, 23);
            this.progressBarPoslani.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(508, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Poslani računi";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Gray;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(12, 177);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(114, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Prijenos dostavljenih";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // progressBarDostavljeni
            // 
            this.progressBarDostavljeni.Location = new System.Drawing.Point(132, 177);
            this.progressBarDostavljeni.Name = "progressBarDostavljeni";
            this.progressBarDostavljeni.Size = new System.Drawing.Size(370, 23);
            this.progressBarDostavljeni.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(508, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Dostavljeni računi";
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Gray;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(12, 206);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(114, 23);
            this.button3.TabIndex = 11;
            this.button3.Text = "Prijenos neuspjelih";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // progressBarNeuspjeli
            // 
            this.progressBarNeuspjeli.Location = new System.Drawing.Point(132, 206);
            this.progressBarNeuspjeli.Name = "progressBarNeuspjeli";
            this.progressBarNeuspjeli.Size = new System.Drawing.Size(370, 23);
            this.progressBarNeuspjeli.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(508, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Neuspjeli računi";
            // 
            // lblUlazniStatus
            // 
            this.lblUlazniStatus.AutoSize = true;
            this.lblUlazniStatus.Location = new System.Drawing.Point(605, 124);
            this.lblUlazniStatus.Name = "lblUlazniStatus";
            this.lblUlazniStatus.Size = new System.Drawing.Size(18, 13);
            this.lblUlazniStatus.TabIndex = 12;
            this.lblUlazniStatus.Text = "-/-";
            // 
            // lblPoslaniStatus
            // 
            this.lblPoslaniStatus.AutoSize = true;
            this.lblPoslaniStatus.Location = new System.Drawing.Point(605, 153);
            this.lblPoslaniStatus.Name = "lblPoslaniStatus";
            this.lblPoslaniStatus.Size = new System.Drawing.Size(18, 13);
            this.lblPoslaniStatus.TabIndex = 13;
            this.lblPoslaniStatus.Text = "-/-";
            // 
            // lblDotavljeniStatus
            // 
            this.lblDotavljeniStatus.AutoSize = true;
            this.lblDotavljeniStatus.Location = new System.Drawing.Point(605, 182);
            this.lblDotavljeniStatus.Name = "lblDotavljeniStatus";
            this.lblDotavljeniStatus.Size = new System.Drawing.Size(18, 13);
            this.lblDotavljeniStatus.TabIndex = 14;
            this.lblDotavljeniStatus.Text = "-/-";
            // 
            // lblNeuspjeliStatus
            // 
            this.lblNeuspjeliStatus.AutoSize = true;
            this.lblNeuspjeliStatus.Location = new System.Drawing.Point(605, 211);
            this.lblNeuspjeliStatus.Name = "lblNeuspjeliStatus";
            this.lblNeuspjeliStatus.Size = new System.Drawing.Size(18, 13);
            this.lblNeuspjeliStatus.TabIndex = 15;
            this.lblNeuspjeliStatus.Text = "-/-";
            // 
            // txtLokacija
            // 
            this.txtLokacija.Enabled = false;
            this.txtLokacija.Location = new System.Drawing.Point(128, 51);
            this.txtLokacija.Multiline = true;
            this.txtLokacija.Name = "txtLokacija";
            this.txtLokacija.Size = new System.Drawing.Size(374, 53);
            this.txtLokacija.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Lokacija spremanja:";
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzlaz.BackColor = System.Drawing.Color.Gray;
            this.btnIzlaz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzlaz.ForeColor = System.Drawing.Color.White;
            this.btnIzlaz.Location = new System.Drawing.Point(728, 258);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(153, 31);
            this.btnIzlaz.TabIndex = 18;
            this.btnIzlaz.Text = "Izlaz";
            this.btnIzlaz.UseVisualStyleBackColor = false;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // lblOtkazaniStatus
            // 
            this.lblOtkazaniStatus.AutoSize = true;
            this.lblOtkazaniStatus.Location = new System.Drawing.Point(605, 240);
            this.lblOtkazaniStatus.Name = "lblOtkazaniStatus";
            this.lblOtkazaniStatus.Size = new System.Drawing.Size(18, 13);
            this.lblOtkazaniStatus.TabIndex = 22;
            this.lblOtkazaniStatus.Text = "-/-";
            // 
            // btnPrijenosOtkazanih
            // 
            this.btnPrijenosOtkazanih.BackColor = System.Drawing.Color.Gray;
            this.btnPrijenosOtkazanih.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrijenosOtkazanih.ForeColor = System.Drawing.Color.White;
            this.btnPrijenosOtkazanih.Location = new System.Drawing.Point(12, 235);
            this.btnPrijenosOtkazanih.Name = "btnPrijenosOtkazanih";
            this.btnPrijenosOtkazanih.Size = new System.Drawing.Size(114, 23);
            this.btnPrijenosOtkazanih.TabIndex = 21;
            this.btnPrijenosOtkazanih.Text = "Prijenos otkazanih";
            this.btnPrijenosOtkazanih.UseVisualStyleBackColor = false;
            this.btnPrijenosOtkazanih.Click += new System.EventHandler(this.btnPrijenosOtkazanih_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(132, 235);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(370, 23);
            this.progressBar1.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(508, 240);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Otkazani računi";
            // 
            // PrebacivanjePodataka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(893, 301);
            this.Controls.Add(this.lblOtkazaniStatus);
            this.Controls.Add(this.btnPrijenosOtkazanih);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnIzlaz);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtLokacija);
            this.Controls.Add(this.lblNeuspjeliStatus);
            this.Controls.Add(this.lblDotavljeniStatus);
            this.Controls.Add(this.lblPoslaniStatus);
            this.Controls.Add(this.lblUlazniStatus);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.progressBarNeuspjeli);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.progressBarDostavljeni);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPrijenosPoslani);
            this.Controls.Add(this.progressBarPoslani);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnPokreniPrijenosUlazni);
            this.Controls.Add(this.progressBarUlazni);
            this.Controls.Add(this.label1);
            this.Name = "PrebacivanjePodataka";
            this.Text = "Prebacivanje XML računa na file system";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBarUlazni;
        private System.Windows.Forms.Button btnPokreniPrijenosUlazni;
        private System.Windows.Forms.Button btnPrijenosPoslani;
        private System.Windows.Forms.ProgressBar progressBarPoslani;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ProgressBar progressBarDostavljeni;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ProgressBar progressBarNeuspjeli;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblUlazniStatus;
        private System.Windows.Forms.Label lblPoslaniStatus;
        private System.Windows.Forms.Label lblDotavljeniStatus;
        private System.Windows.Forms.Label lblNeuspjeliStatus;
        private System.Windows.Forms.TextBox txtLokacija;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnIzlaz;
        private System.Windows.Forms.Label lblOtkazaniStatus;
        private System.Windows.Forms.Button btnPrijenosOtkazanih;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label7;
    }
}
