/*
 * Shows a dialog that edits one report's custom title and visibility flag, keyed by codeApp,
 * codeModule and codeNr plus Settings.KorisnikId. In edit mode the constructor loads values from
 * DSReportSettingsMaster and DSReportSettings, and the DSReportSettings record overrides the
 * master one. The same codes are kept in fields for btnSpremi_Click, where txtSpremiZaSveTvrtke
 * picks the target. When it is checked, the master record is added or updated and an existing
 * DSReportSettings record is updated as well; otherwise only the DSReportSettings record is added
 * or updated. The dialog closes with OK only when the add or update that decides the outcome
 * succeeds.
 */
namespace DataEvvarenReports {
    using DataEvvarenMain;
    using DataEvvarenMaster;
    using NXControlLibrary.UserControls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ReportSettingsForm : Form {
        /// <summary>
        /// Set only in edit mode and read only by the constructor; btnSpremi_Click fetches a fresh
        /// copy.
        /// </summary>
        private DataEvvarenMain.ReportSettings reportSettings;
        private DataEvvarenMaster.ReportSettings reportSettingsMaster;
        private IContainer components;
        private Label lblOriginalniNaziv;
        private Label label2;
        private TextBox txtPrilagodjeniNaziv;
        private Label label4;
        private CheckBox txtSakrijIspis;
        private Label lblNazivIspisa;
        private Button button3;
        private Button btnSpremi;
        /// <summary>
        /// Stored so that btnSpremi_Click looks up and writes records with the same keys the
        /// constructor used.
        /// </summary>
        private string codeApp = "";
        private string codeModule = "";
        private string codeNr = "";
        /// <summary>
        /// The constructor checks this whenever a master record exists; although
        /// InitializeComponent hides it, its Checked state still chooses the save path.
        /// </summary>
        private CheckBox txtSpremiZaSveTvrtke;

        /// <summary>
        /// When uredi is false nothing is loaded and the custom title starts as nazivIspisa; when
        /// true, master values are applied first and the DSReportSettings record, if any,
        /// overwrites them.
        /// </summary>
        public ReportSettingsForm(string nazivIspisa, string codeApp, string codeModule, string codeNr, bool uredi) {
            this.InitializeComponent();
            this.lblNazivIspisa.Text = nazivIspisa;
            this.codeApp = codeApp;
            this.codeModule = codeModule;
            this.codeNr = codeNr;

            if (uredi) {
                this.reportSettings = DSReportSettings.GetAllReportSettingsByCodes(codeApp, codeModule, codeNr, Settings.KorisnikId, true);
                this.reportSettingsMaster = DSReportSettingsMaster.GetAllReportSettingsByCodes(codeApp, codeModule, codeNr, Settings.KorisnikId, true);

                if(this.reportSettingsMaster != null) {
                    if(this.reportSettingsMaster.Title != null) {
                        this.txtPrilagodjeniNaziv.Text = this.reportSettingsMaster.Title;
                    }

                    // Prikazi is shown inverted in txtSakrijIspis: null or true leaves the box
                    // unchecked, and false checks it.
                    this.txtSakrijIspis.Checked = this.reportSettingsMaster.Prikazi == null ? false : !(bool)this.reportSettingsMaster.Prikazi;
                    this.txtSpremiZaSveTvrtke.Checked = true;

                    // These values take precedence over the master values set just above, even
                    // when Title is null.
                    if (this.reportSettings != null) {
                        this.txtPrilagodjeniNaziv.Text = this.reportSettings.Title;
                        this.txtSakrijIspis.Checked = this.reportSettings.Prikazi == null ? false : !(bool)this.reportSettings.Prikazi;
                    }
                } else {
                    if (this.reportSettings != null) {
                        this.txtPrilagodjeniNaziv.Text = this.reportSettings.Title;
                        this.txtSakrijIspis.Checked = this.reportSettings.Prikazi == null ? false : !(bool)this.reportSettings.Prikazi;
                    }
                }

            } else {
                // The text box gets the passed name, so saving without edits stores nazivIspisa as
                // the title.
                this.lblNazivIspisa.Text = nazivIspisa;
                this.txtPrilagodjeniNaziv.Text = nazivIspisa;
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it without writing anything.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// flag records whether the deciding add or update succeeded, and it alone decides whether
        /// the dialog closes with OK; a caught exception shows an error and leaves the dialog open.
        /// </summary>
        private void btnSpremi_Click(object sender, EventArgs e) {
            try {
                bool flag = true;

                if (this.txtSpremiZaSveTvrtke.Checked) {
                    DataEvvarenMaster.ReportSettings rsforsvetvrtke = null;
                    // A null result means no master record exists for these codes and this user,
                    // so a new one is built and flag1 routes it to AddReportSettings instead of
                    // UpdateReportSettings.
                    rsforsvetvrtke = DSReportSettingsMaster.GetAllReportSettingsByCodes(this.codeApp, this.codeModule, this.codeNr, Settings.KorisnikId, true);

                    bool flag1 = false;

                    if (rsforsvetvrtke == null) {
                        rsforsvetvrtke = new DataEvvarenMaster.ReportSettings();
                        flag1 = true;
                    }

                    // Every field is overwritten on both new and existing records, and Prikazi is
                    // the inverse of the checkbox: an unchecked txtSakrijIspis stores Prikazi =
                    // true.
                    rsforsvetvrtke.Aktivan = true;
                    rsforsvetvrtke.CodeApp = this.codeApp;
                    rsforsvetvrtke.CodeModule = this.codeModule;
                    rsforsvetvrtke.CodeNr = this.codeNr;
                    rsforsvetvrtke.Grupa = false;
                    rsforsvetvrtke.GrupaOriginalniNaziv = null;
                    rsforsvetvrtke.KorisnikId = Settings.KorisnikId;
                    rsforsvetvrtke.NemaPrava = false;
                    rsforsvetvrtke.Prikazi = !this.txtSakrijIspis.Checked;
                    rsforsvetvrtke.Title = this.txtPrilagodjeniNaziv.Text;

                    if (flag1) {
                        if (DSReportSettingsMaster.AddReportSettings(rsforsvetvrtke)) {
                            NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Uspjeh.", 1);
                        } else {
                            NXMsgBox.ShowError("Promjene nisu uspješno spremljene. Pokušajte ponovo.", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                            flag = false;
                        }
                    } else if (DSReportSettingsMaster.UpdateReportSettings(rsforsvetvrtke)) {
                        NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Uspjeh.", 1);
                    } else {
                        NXMsgBox.ShowError("Promjene nisu uspješno spremljene. Pokušajte ponovo.", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        flag = false;
                    }

                    // A matching DSReportSettings record gets the same values so that its
                    // precedence in the constructor does not hide the master values; none is
                    // created when it is missing, and this update leaves flag unchanged.
                    DataEvvarenMain.ReportSettings rsfortvrtka = null;
                    rsfortvrtka = DSReportSettings.GetAllReportSettingsByCodes(this.codeApp, this.codeModule, this.codeNr, Settings.KorisnikId, true);

                    if (rsfortvrtka != null) {
                        rsfortvrtka.Aktivan = true;
                        rsfortvrtka.CodeApp = this.codeApp;
                        rsfortvrtka.CodeModule = this.codeModule;
                        rsfortvrtka.CodeNr = this.codeNr;
                        rsfortvrtka.Grupa = false;
                        rsfortvrtka.GrupaOriginalniNaziv = null;
                        rsfortvrtka.KorisnikId = Settings.KorisnikId;
                        rsfortvrtka.NemaPrava = false;
                        rsfortvrtka.Prikazi = !this.txtSakrijIspis.Checked;
                        rsfortvrtka.Title = this.txtPrilagodjeniNaziv.Text;
                        DSReportSettings.UpdateReportSettings(rsfortvrtka);
                    }
                } else {
                    // This branch uses the same add-or-update pattern, applied to the
                    // DSReportSettings record only.
                    bool flagforreports = false;
                    DataEvvarenMain.ReportSettings rs = null;
                    rs = DSReportSettings.GetAllReportSettingsByCodes(this.codeApp, this.codeModule, this.codeNr, Settings.KorisnikId, true);

                    if (rs == null) {
                        rs = new DataEvvarenMain.ReportSettings();
                        flagforreports = true;
                    }

                    rs.Aktivan = true;
                    rs.CodeApp = this.codeApp;
                    rs.CodeModule = this.codeModule;
                    rs.CodeNr = this.codeNr;
                    rs.Grupa = false;
                    rs.GrupaOriginalniNaziv = null;
                    rs.KorisnikId = Settings.KorisnikId;
                    rs.NemaPrava = false;
                    rs.Prikazi = !this.txtSakrijIspis.Checked;
                    rs.Title = this.txtPrilagodjeniNaziv.Text;

                    if (flagforreports) {
                        if (DSReportSettings.AddReportSettings(rs)) {
                            NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Uspjeh.", 1);
                        } else {
                            NXMsgBox.ShowError("Promjene nisu uspješno spremljene. Pokušajte ponovo.", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                            flag = false;
                        }
                    } else if (DSReportSettings.UpdateReportSettings(rs)) {
                        NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Uspjeh.", 1);
                    } else {
                        NXMsgBox.ShowError("Promjene nisu uspješno spremljene. Pokušajte ponovo.", "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        flag = false;
                    }
                }

                // On failure the dialog stays open, so the user can retry after the error message.
                if (flag) {
                    this.DialogResult = DialogResult.OK;
                }
            } catch (Exception e2) {
                Console.WriteLine("Greška:" + e2.Message);
                NXMsgBox.ShowError("Promjene nisu uspješno spremljene. Pokušajte ponovo.\n" + e2.Message, "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtSpremiZaSveTvrtke is created with Visible = false, and both buttons are wired to
        /// their click handlers here.
        /// </summary>
        private void InitializeComponent() {
            this.lblOriginalniNaziv = new Label();
            this.label2 = new Label();
            this.txtPrilagodjeniNaziv = new TextBox();
            this.label4 = new Label();
            this.txtSakrijIspis = new CheckBox();
            this.lblNazivIspisa = new Label();
            this.button3 = new Button();
            this.btnSpremi = new Button();
            this.txtSpremiZaSveTvrtke = new CheckBox();
            base.SuspendLayout();
            this.lblOriginalniNaziv.AutoSize = true;
            this.lblOriginalniNaziv.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.lblOriginalniNaziv.Location = new Point(0x21, 0x11);
            this.lblOriginalniNaziv.Name = "lblOriginalniNaziv";
            this.lblOriginalniNaziv.Size = new Size(0x33, 20);
            this.lblOriginalniNaziv.TabIndex = 1;
            this.lblOriginalniNaziv.Text = "Naziv:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 0x35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x5b, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Prilagođeni naziv:";
            this.txtPrilagodjeniNaziv.Location = new Point(0x6d, 50);
            this.txtPrilagodjeniNaziv.Multiline = true;
            this.txtPrilagodjeniNaziv.Name = "txtPrilagodjeniNaziv";
            this.txtPrilagodjeniNaziv.Size = new Size(0x10a, 0x37);
            this.txtPrilagodjeniNaziv.TabIndex = 5;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 238);
            this.label4.Location = new Point(0x17d, 0x35);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "(opcionalno)";
            this.txtSakrijIspis.AutoSize = true;
            this.txtSakrijIspis.Location = new Point(0x6e, 0x6f);
            this.txtSakrijIspis.Name = "txtSakrijIspis";
            this.txtSakrijIspis.Size = new Size(0x8e, 0x11);
            this.txtSakrijIspis.TabIndex = 7;
            this.txtSakrijIspis.Text = "nemoj prikazati ovaj ispis";
            this.txtSakrijIspis.UseVisualStyleBackColor = true;
            this.lblNazivIspisa.AutoSize = true;
            this.lblNazivIspisa.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.lblNazivIspisa.Location = new Point(90, 0x11);
            this.lblNazivIspisa.Name = "lblNazivIspisa";
            this.lblNazivIspisa.Size = new Size(14, 20);
            this.lblNazivIspisa.TabIndex = 8;
            this.lblNazivIspisa.Text = "-";
            this.button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button3.BackColor = Color.DimGray;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(0xc5, 170);
            this.button3.Name = "button3";
            this.button3.Size = new Size(0x76, 0x23);
            this.button3.TabIndex = 0x12;
            this.button3.Text = "Odustani";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.btnSpremi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSpremi.BackColor = Color.DimGray;
            this.btnSpremi.FlatAppearance.BorderSize = 0;
            this.btnSpremi.FlatStyle = FlatStyle.Flat;
            this.btnSpremi.ForeColor = Color.White;
            this.btnSpremi.Location = new Point(0x141, 170);
            this.btnSpremi.Name = "btnSpremi";
            this.btnSpremi.Size = new Size(0x76, 0x23);
            this.btnSpremi.TabIndex = 0x13;
            this.btnSpremi.Text = "Spremi promjene";
            this.btnSpremi.UseVisualStyleBackColor = false;
            this.btnSpremi.Click += new EventHandler(this.btnSpremi_Click);
            this.txtSpremiZaSveTvrtke.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtSpremiZaSveTvrtke.AutoSize = true;
            this.txtSpremiZaSveTvrtke.Location = new Point(0x6d, 0x86);
            this.txtSpremiZaSveTvrtke.Name = "txtSpremiZaSveTvrtke";
            this.txtSpremiZaSveTvrtke.Size = new Size(0xc1, 0x11);
            this.txtSpremiZaSveTvrtke.TabIndex = 20;
            this.txtSpremiZaSveTvrtke.Text = "Spremi promjene za sve moje tvrtke";
            this.txtSpremiZaSveTvrtke.UseVisualStyleBackColor = true;
            this.txtSpremiZaSveTvrtke.Visible = false;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1c3, 0xd9);
            base.Controls.Add(this.txtSpremiZaSveTvrtke);
            base.Controls.Add(this.btnSpremi);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.lblNazivIspisa);
            base.Controls.Add(this.txtSakrijIspis);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtPrilagodjeniNaziv);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblOriginalniNaziv);
            base.Name = "ReportSettingsForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ReportSettings";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
