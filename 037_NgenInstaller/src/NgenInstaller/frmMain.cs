/*
 * Runs ngen.exe for a target assembly on a background worker and streams its output into a
 * console-style text box. On first show, the form reads the installed framework release, bundles
 * it with the constructor's command, path and flag, and starts bgwExec. DoWork either runs ngen or
 * reports two notice lines, then returns the path and flag. On completion the form writes a banner
 * and generates install and uninstall batch scripts. It then exits, waits for the close button, or
 * exits after a pause, depending on the flag and the check box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace NgenInstaller
{
    public partial class frmMain : Form
    {
        private int lineCounter = 0;
        private readonly string command, pathToExe, arg;
        /// <summary>
        /// Lets HandleAutoClose uncheck the keep-open box. It turns false on any change of that
        /// box, including the change HandleAutoClose itself makes.
        /// </summary>
        private bool lineAutoHandler = true;

        public frmMain(string command, string pathToExe, string arg)
        {
            InitializeComponent();

            this.command = command;
            this.pathToExe = pathToExe;
            this.arg = arg;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            DotNet dotNet = new DotNet();
            DotNetObject dotNetVersion = new DotNetObject();
            dotNetVersion = dotNet.GetInstalledDotNetVersionFromRegistry();

            WorkerArgs args = new WorkerArgs();

            args.Command = command;
            args.ExePath = pathToExe;
            args.arg = arg;
            args.DotNetVersion = dotNetVersion;

            // IsBusy guards against a second start, since RunWorkerAsync throws while the worker
            // is running.
            if (!bgwExec.IsBusy)
            {
                bgwExec.RunWorkerAsync(args);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }
        
        private void cbKeepOpen_CheckedChanged(object sender, EventArgs e)
        {
            lineAutoHandler = false;
        }

        private void bgwExec_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerArgs wArgs = new WorkerArgs();
            wArgs = e.Argument as WorkerArgs;

            // 379893 is the threshold that CheckFor45PlusVersion maps to 4.5.2. A missing registry
            // key yields 0 and takes the else branch.
            if (wArgs.DotNetVersion.ReleaseKey >= 379893)
            {
                using (Process p = new Process())
                {
                    string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                    p.StartInfo.FileName = windows + @"\Microsoft.NET\Framework\v4.0.30319\ngen.exe";
                    // Arguments are the command followed by the quoted target path, e.g. install
                    // "C:\App\a.exe".
                    p.StartInfo.Arguments = wArgs.Command + " " + "\"" + wArgs.ExePath + "\"";
                    // Redirection requires UseShellExecute to be false. Only standard output is
                    // captured.
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;

                    p.Start();

                    // Each line is forwarded with percentage 0, the only value ProgressChanged
                    // acts on. The loop ends when ngen closes its output.
                    while (!p.StandardOutput.EndOfStream)
                    {
                        string line = p.StandardOutput.ReadLine();
                        bgwExec.ReportProgress(0, line);
                    }

                    p.WaitForExit();
                }
            }
            else
            {
                bgwExec.ReportProgress(0, "Nije detektiran .NET Framework verzije 4.5.2 ili noviji na ovom računalu...");
                bgwExec.ReportProgress(0, "Molimo instalirajte odgovarajući .NET Framework!");
            }

            // Copies the path and flag so RunWorkerCompleted can decide what to do from the result
            // alone.
            WorkerResult wResult = new WorkerResult();
            wResult.arg = wArgs.arg;
            wResult.ExePath = wArgs.ExePath;
            e.Result = wResult;
        }

        private void bgwExec_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                // Runs on the UI thread, so the text box is updated directly, and scrolling keeps
                // the newest line visible.
                rtbOutput.AppendText(e.UserState as string + Environment.NewLine);
                rtbOutput.ScrollToCaret();

                lineCounter++;
                HandleAutoClose();
            }
        }

        private void bgwExec_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rtbOutput.AppendText(Environment.NewLine);
            rtbOutput.AppendText("=========================================================================================================" + 
                Environment.NewLine);
            rtbOutput.AppendText("============================================ Z A V R Š E N O ============================================" + 
                Environment.NewLine);
            rtbOutput.AppendText("=========================================================================================================" + 
                Environment.NewLine);
            rtbOutput.ScrollToCaret();

            WorkerResult wResult = new WorkerResult();
            wResult = e.Result as WorkerResult;

            try
            {
                // Script errors are swallowed here and inside GenerateCommandScripts, so they
                // never block the exit logic below.
                GenerateCommandScripts(wResult.ExePath);
            }
            catch
            { }

            // --silent exits at once. --force-verbose keeps the window and shows the close button.
            // Any other flag exits after two seconds unless the keep-open box is still checked.
            if (wResult.arg == "--silent")
            {
                Environment.Exit(0);
            }
            else
            {
                if (wResult.arg == "--force-verbose")
                {
                    lineAutoHandler = false;
                    cbKeepOpen.Visible = false;
                    btnClose.Visible = true;
                }
                else
                {
                    if (cbKeepOpen.Checked == false)
                    {
                        // The sleep blocks the UI thread, leaving the final output visible before
                        // exit.
                        Thread.Sleep(2000);
                        Environment.Exit(0);
                    }
                    else
                    {
                        btnClose.Visible = true;
                    }
                }
            }
        }

        private void GenerateCommandScripts(string exePath)
        {
            try
            {
                string numberedExePath = Assembly.GetEntryAssembly().Location;
                string exeName = Assembly.GetExecutingAssembly().GetName().Name + ".exe";
                string pathToExe = AppDomain.CurrentDomain.BaseDirectory;

                // The result of Extensions.TruncateLongString with length 2 becomes the first
                // batch line, ahead of the cd into the base directory.
                string driveLetter = Extensions.TruncateLongString(numberedExePath, 2);
                
                // Both scripts rerun this executable with --force-verbose, so their runs keep the
                // window open with a close button.
                string commandInstall = driveLetter + Environment.NewLine + "cd " + pathToExe + Environment.NewLine + exeName + " install " + "\"" + exePath + "\"" + " --force-verbose";
                string commandUninstall = driveLetter + Environment.NewLine + "cd " + pathToExe + Environment.NewLine + exeName + " uninstall " + "\"" + exePath + "\"" + " --force-verbose";

                // CreateDirectory succeeds if the folder already exists, and WriteAllText replaces
                // earlier scripts.
                Directory.CreateDirectory(pathToExe + "scripts");
                File.WriteAllText(pathToExe + "scripts" + @"\" + "InstallNgenComponents.bat", commandInstall, Encoding.ASCII);
                File.WriteAllText(pathToExe + "scripts" + @"\" + "UninstallNgenComponents.bat", commandUninstall, Encoding.ASCII);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void HandleAutoClose()
        {
            // From the ninth line on, this unchecks the box so a default run closes itself. The
            // resulting CheckedChanged event clears lineAutoHandler, so this fires at most once. A
            // user toggle before then disables it.
            if (lineCounter > 8 && lineAutoHandler)
            {
                cbKeepOpen.Checked = false;
            }
        }
    }
}
