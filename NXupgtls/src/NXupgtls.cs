/*
 * Shows a WinForms dialog with the installed and current version texts from UpdateArgs. In update
 * mode the button downloads the upgrade package and an updater zip into a temp folder. It then
 * extracts the updater, starts the first .exe found with three quoted arguments, closes the dialog
 * and raises CloseApp so the host can exit. Simulation mode only lists the two URLs and the temp
 * folder. Any exception in the click is shown in a message box, and CloseApp is not raised then.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace NXupgtls
{
    /// <summary>Podaci za nadogradnju programa (biblioteka za nadogradnju nije sačuvana; napisana prema pozivateljima u GarveVex).</summary>
    public class UpdateArgs
    {
        public string ApplicationStartPath { get; set; }
        public string TempDirectoryNameForDownloadedFiles { get; set; }
        public string UrlForUpgradePackage { get; set; }
        public string UrlForUpdaterPackage { get; set; }
        public string PackageName { get; set; }
        public string ExePathToRunAfterFinish { get; set; }
        public string ApplicationName { get; set; }
        public string CurrentVersionText { get; set; }
        public string CurrentVersionValue { get; set; }
        public string InstalledVersionText { get; set; }
        public string InstalledVersionValue { get; set; }
        public string FooterText { get; set; }
        public string HeaderTitle { get; set; }
        /// <summary>
        /// This is raised only after the updater process has been started and the dialog closed.
        /// </summary>
        public event EventHandler CloseApp;

        /// <summary>
        /// With no subscribers this does nothing.
        /// </summary>
        internal void OnCloseApp() { CloseApp?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>
    /// Nadogradnja: preuzima paket programa i paket alata za nadogradnju u privremenu mapu, raspakira alat i pokreće ga
    /// (paket, mapa programa, program za pokretanje), zatim zatvara program da se datoteke mogu zamijeniti.
    /// </summary>
    public class UpdateClass
    {
        private readonly UpdateArgs args;

        public UpdateClass(UpdateArgs args)
        {
            this.args = args;
        }

        /// <summary>
        /// This is recomputed on every use. A null folder name falls back to "VizitTemp" under the
        /// user's temp path.
        /// </summary>
        private string TempDirectory => Path.Combine(Path.GetTempPath(), args.TempDirectoryNameForDownloadedFiles ?? "VizitTemp");

        public void ShowUpdateForm() { PrikaziFormu(false); }

        public void ShowSimulateForm() { PrikaziFormu(true); }

        private void PrikaziFormu(bool simulacija)
        {
            // ShowDialog blocks until the form closes, and the using block then disposes it.
            using (Form f = new Form())
            {
                f.Text = args.HeaderTitle + " - " + args.ApplicationName + (simulacija ? " (simulacija)" : "");
                f.Width = 420;
                f.Height = 220;
                f.StartPosition = FormStartPosition.CenterScreen;
                Label lbl = new Label { Dock = DockStyle.Top, Height = 90 };
                lbl.Text = args.InstalledVersionText + " " + args.InstalledVersionValue + Environment.NewLine
                    + args.CurrentVersionText + " " + args.CurrentVersionValue + Environment.NewLine + Environment.NewLine + args.FooterText;
                Button btn = new Button { Text = simulacija ? "Provjeri" : "Nadogradi", Dock = DockStyle.Bottom };
                btn.Click += (s, e) =>
                {
                    try
                    {
                        if (simulacija)
                        {
                            lbl.Text = "Paket: " + args.UrlForUpgradePackage + Environment.NewLine + "Alat: " + args.UrlForUpdaterPackage + Environment.NewLine + "Privremena mapa: " + TempDirectory;
                            return;
                        }
                        // The order matters here: the updater must already be running before the
                        // dialog closes and the host is told to exit. If Nadogradi throws, neither
                        // step happens.
                        Nadogradi();
                        f.Close();
                        args.OnCloseApp();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Nadogradnja nije uspjela: " + ex.Message, args.HeaderTitle);
                    }
                };
                f.Controls.Add(lbl);
                f.Controls.Add(btn);
                f.ShowDialog();
            }
        }

        private void Nadogradi()
        {
            Directory.CreateDirectory(TempDirectory);
            // A null PackageName makes Path.Combine throw, and the click handler reports that.
            string paket = Path.Combine(TempDirectory, args.PackageName);
            // The zip's name comes from the URL path without its query. For example,
            // ".../upd/Alat.zip?v=2" is saved as "Alat.zip".
            string alatZip = Path.Combine(TempDirectory, Path.GetFileName(new Uri(args.UrlForUpdaterPackage).LocalPath));
            string alatMapa = Path.Combine(TempDirectory, "Updater");
            // The downloads run one after the other, and a failure throws before anything is
            // extracted.
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(args.UrlForUpgradePackage, paket);
                wc.DownloadFile(args.UrlForUpdaterPackage, alatZip);
            }
            // The old updater folder is removed first, because ZipFile.ExtractToDirectory refuses
            // to overwrite existing files.
            if (Directory.Exists(alatMapa))
                Directory.Delete(alatMapa, true);
            ZipFile.ExtractToDirectory(alatZip, alatMapa);
            // This searches subfolders as well. With more than one .exe, the one taken depends on
            // the order Directory.GetFiles returns.
            string alatExe = Directory.GetFiles(alatMapa, "*.exe", SearchOption.AllDirectories).FirstOrDefault();
            if (alatExe == null)
                throw new FileNotFoundException("Alat za nadogradnju nije pronađen u paketu.", alatZip);
            // Each path is wrapped in quotes so that paths with spaces arrive as single arguments.
            // Process.Start returns without waiting for the updater.
            Process.Start(alatExe, "\"" + paket + "\" \"" + args.ApplicationStartPath + "\" \"" + args.ExePathToRunAfterFinish + "\"");
        }
    }
}
