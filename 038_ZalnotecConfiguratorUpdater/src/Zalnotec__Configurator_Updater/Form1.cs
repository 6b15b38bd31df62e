/*
 * Runs a one-shot update of another program when started from that program with a download link
 * and a version value. Load hands off to a BackgroundWorker that downloads a zip package into the
 * working directory, kills running processes of the target program, extracts the package over that
 * directory, deletes the package, starts the program again and exits. Each step reports a fixed
 * progress value (0, 5, 10 … 30), which ProgressChanged maps to status lines. The destroyer flag
 * is shared by every exit path: while it is false, FormClosing blocks closing unless Shift is
 * held, so it is set to true before each Application.Exit.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.IO.Compression;

namespace SyviVia
{
    public partial class frmUpdater : Form
    {
        //------------------------------------------------------------------------------
        //---     Declarations                                                       ---
        //------------------------------------------------------------------------------

        bool destroyer = false;
        /// <summary>
        /// When true, Load refuses to run the update and exits at once.
        /// </summary>
        bool isManual;
        /// <summary>
        /// Parsed as an absolute Uri only when the download starts; a malformed value throws inside
        /// the worker and ends in the outer catch.
        /// </summary>
        string updateLink;
        /// <summary>
        /// Only displayed: it travels as UserState with the step-5 report into the version label.
        /// </summary>
        int scn;

        //------------------------------------------------------------------------------
        //---     Constructors                                                       ---
        //------------------------------------------------------------------------------

        public frmUpdater(bool _isManual, string _updateLink, int _scn)
        {
            isManual = _isManual;
            updateLink = _updateLink;
            scn = _scn;
            InitializeComponent();
        }

        //------------------------------------------------------------------------------
        //---     Events                                                             ---
        //------------------------------------------------------------------------------

        #region Events

        private void frmUpdater_Load(object sender, EventArgs e)
        {
            if (isManual)
            {
                MessageBox.Show("Updater se ne može pokrenuti osim iz programa!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Set before Exit so the FormClosing guard lets the form close.
                destroyer = true;
                Application.Exit();
            }

            else
                StartUpdate();
        }

        private void frmUpdater_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Programmatic exits set destroyer, so they skip the user-close guard.
            if (destroyer)
            {
                e.Cancel = false;
                return;
            }

            // Holding Shift lets the user force-close during an update.
            if (Control.ModifierKeys == Keys.Shift)
                e.Cancel = false;

            else
            {
                e.Cancel = true;

                // A repeated close attempt while the timer runs does not restart it, so the
                // warning hides one second after the first attempt.
                if (!tWarn.Enabled)
                {
                    lblWarn.Visible = true;
                    tWarn.Enabled = true;
                    tWarn.Start();
                }
            }
        }

        /// <summary>
        /// With a 1000 ms interval this fires once per warning and stops the timer, hiding the
        /// label.
        /// </summary>
        private void tWarn_Tick(object sender, EventArgs e)
        {
            lblWarn.Visible = false;
            tWarn.Stop();
            tWarn.Enabled = false;
        }

        #endregion

        #region BGWorker Events

        private void bgwDoWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The short sleeps between steps keep each status line on screen long enough to
                // read.
                bgwDoWork.ReportProgress(0);
                System.Threading.Thread.Sleep(250);

                // scn is boxed as UserState; the case-5 branch of ProgressChanged turns it back
                // into text.
                bgwDoWork.ReportProgress(5, scn);
                System.Threading.Thread.Sleep(250);

                using (WebClient client = new WebClient())
                {
                    // The relative file name lands in the current directory, the same place the
                    // full path below points to as long as that directory does not change.
                    client.DownloadFile(new Uri(updateLink), "ZalnotecConfiguratorUpdate.zip");
                }

                bgwDoWork.ReportProgress(10);
                System.Threading.Thread.Sleep(250);

                // Running instances are killed before extraction, presumably because their files
                // could otherwise be locked during overwrite.
                foreach (var process in System.Diagnostics.Process.GetProcessesByName("ZalnotecConfigurator"))
                {
                    process.Kill();
                }

                bgwDoWork.ReportProgress(15);
                System.Threading.Thread.Sleep(250);

                string path = Directory.GetCurrentDirectory();

                try
                {
                    // FileMode.Open throws if the download did not produce the file.
                    using (FileStream fs = new FileStream(path + "\\ZalnotecConfiguratorUpdate.zip", FileMode.Open))
                    {
                        using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Read))
                        {
                            // Passing true selects the overwrite extension below rather than the
                            // library overload.
                            archive.ExtractToDirectory(path, true);

                            bgwDoWork.ReportProgress(20);
                            System.Threading.Thread.Sleep(250);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nadogradnja nije uspjela: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Rethrowing skips the package deletion and reaches the outer catch, which
                    // ends the updater.
                    throw;
                }
                
                // Reached only after a successful extraction.
                if (File.Exists(path + "\\ZalnotecConfiguratorUpdate.zip"))
                    File.Delete(path + "\\ZalnotecConfiguratorUpdate.zip");

                bgwDoWork.ReportProgress(25);
                System.Threading.Thread.Sleep(250);

                try
                {
                    // A failure to relaunch is ignored; the updater still reports step 30 and
                    // closes.
                    System.Diagnostics.Process.Start("ZalnotecConfigurator.exe");
                }
                catch { }

                bgwDoWork.ReportProgress(30);
                // The longer pause keeps the final line visible before RunWorkerCompleted exits.
                System.Threading.Thread.Sleep(1000);

            }
            catch
            {
                // Any failure in the sequence ends the updater; without setting destroyer first,
                // FormClosing would cancel the exit.
                destroyer = true;
                Application.Exit();
            }
        }

        private void bgwDoWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int i = e.ProgressPercentage;
            string uStrTMP = string.Empty;

            switch (i)
            {
                case 0:
                    tbStatus.AppendText("Pokrećem sustav nadogradnje..." + Environment.NewLine);
                    break;
                case 5:
                    // UserState is read only for step 5, the one report that carries it.
                    uStrTMP = Convert.ToString(e.UserState);
                    lblVersionNumber.Text = uStrTMP;
                    tbStatus.AppendText("Preuzimam paket za nadogradnju..." + Environment.NewLine);
                    break;
                case 10:
                    tbStatus.AppendText("Paket preuzet..." + Environment.NewLine);
                    tbStatus.AppendText("Zaustavljam aktivne procese..." + Environment.NewLine);
                    break;
                case 15:
                    tbStatus.AppendText("Nadograđujem softver..." + Environment.NewLine);
                    break;
                case 20:
                    tbStatus.AppendText("Nadogradnja završena..." + Environment.NewLine);
                    tbStatus.AppendText("Brišem paket..." + Environment.NewLine);
                    break;
                case 25:
                    tbStatus.AppendText("Izbrisano..." + Environment.NewLine);
                    tbStatus.AppendText("Startam softver..." + Environment.NewLine);
                    break;
                case 30:
                    tbStatus.AppendText("Zatvaram updater..." + Environment.NewLine);
                    break;
            }
        }

        /// <summary>
        /// Runs after DoWork returns, whether the sequence finished or its catch ran.
        /// </summary>
        private void bgwDoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            destroyer = true;
            Application.Exit();
        }

        #endregion

        //------------------------------------------------------------------------------
        //---     Methods   (Private)                                                ---
        //------------------------------------------------------------------------------

        private void StartUpdate()
        {
            // RunWorkerAsync throws if the worker is already running, so the IsBusy check guards
            // it.
            if (!bgwDoWork.IsBusy)
                bgwDoWork.RunWorkerAsync();
        }
    }

    public static class ZipArchiveExtensions
    {
        //
        // Summary:
        //     Extracts all the files in the specified zip archive to a directory on the file
        //     system.
        //
        // Parameters:
        //   destinationDirectoryName:
        //     The path to the directory that the files will be extracted to.
        //
        //   overwrite:
        //     True to overwrite existing files, otherwise false.
        public static void ExtractToDirectory(this ZipArchive archive, string destinationDirectoryName, bool overwrite)
        {
            // Without overwrite, the library overload is used, which fails on existing files.
            if (!overwrite)
            {
                archive.ExtractToDirectory(destinationDirectoryName);
                return;
            }

            // A trailing separator keeps the prefix test exact: with root C:\app\, an entry
            // resolving to C:\app2\x does not match.
            string destRoot = System.IO.Path.GetFullPath(destinationDirectoryName);
            if (!destRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                destRoot += System.IO.Path.DirectorySeparatorChar;

            foreach (ZipArchiveEntry file in archive.Entries)
            {
                string completeFileName = System.IO.Path.GetFullPath(System.IO.Path.Combine(destinationDirectoryName, file.FullName));
                // Entries that resolve outside the root, such as ../x, abort extraction with an
                // IOException; entries already written stay on disk.
                if (!completeFileName.StartsWith(destRoot, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Entry is outside the target directory: " + file.FullName);
                // Each entry's parent directory is created first, since archives need not list
                // directory entries.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(completeFileName));
                // An empty Name marks a directory entry such as bin/, whose FullName ends in a
                // separator; GetDirectoryName of …\bin\ yields …\bin.
                if (file.Name == "")
                {// Assuming Empty for Directory
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(completeFileName));
                    continue;
                }
                // true replaces any existing file at that path.
                file.ExtractToFile(completeFileName, true);
            }
        }
    }
}
