/*
 * Runs an upgrade as a small window: it waits for a given process to end, asks UpgMgr for the
 * newest build, then downloads and unpacks one zip per build number into the target folder, and
 * finally relaunches the main program. FrmMain_Load parses the command line and starts bg1.
 * bg1_DoWork does all network and file work off the UI thread, and reaches controls only through
 * ReportProgress, BeginInvoke or Invoke. _cancelFlag and _isComplete are shared between the UI
 * handlers and the worker. bg1_RunWorkerCompleted reads them to decide whether to relaunch and
 * exit, or to stay open with the Retry link.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Ionic.Zip;
using belviVexUpgmgrLib;
using System.Reflection;
namespace belviVexUpgmgr
{
    public class FrmMain : Form
    {
        /// <summary>
        /// An archive entry with this name, compared without regard to case, is run from TargetDir
        /// once all entries of that archive are extracted.
        /// </summary>
        private const string CUSTOM_UPGRADER_EXE = "CustomUpgrade.exe";
        string _mainFilePath = null;
        /// <summary>
        /// E.g. "C:\ccNET"
        /// </summary>
        protected string TargetDir { get; set; }
        
        /// <summary>
        /// Built in FrmMain_Load from TargetDir and the installed version; bg1_DoWork reads the
        /// installed, available and URL-format values from it after CheckForUpgrades.
        /// </summary>
        protected UpgMgr UpgManager { get;set; }
        /// <summary>
        /// Is currently downloaded upgrade applied (unzipped)
        /// </summary>
        protected bool IsDownloadComplete { get; set; }
        
        /// <summary>
        /// Set by the worker when every build is applied or none is available; while false,
        /// bg1_RunWorkerCompleted leaves the form open unless _cancelFlag is set.
        /// </summary>
        bool _isComplete = false;
        /// <summary>
        /// Written on the UI thread by btnCancel_Click and read by the worker after each downloaded
        /// chunk; bg1_DoWork and the Retry link reset it to false.
        /// </summary>
        bool _cancelFlag = false;

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bg1;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.LinkLabel lnkRetry;
        private System.Windows.Forms.Label lblUpgrades;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInstalledVer;
        private System.Windows.Forms.Label lblAvailableVer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// E.g. ccnet.exe
        /// </summary>
        protected string MainFilePath
        {
            get
            {
                return _mainFilePath;
            }

            set
            {
                _mainFilePath = value;
            }
        }

        /// <summary>
        /// Parsed from the pid= argument; it stays 0 when that argument is absent.
        /// </summary>
        protected int ProcessId { get; set; }
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Arguments are matched by a lower-cased prefix, so "PID=12" also matches and the first
        /// match wins; the prefix length is then cut off, so "main=C:\app\ccnet.exe" gives
        /// "C:\app\ccnet.exe". A currentversion= argument must be present and hold a parsable
        /// version.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
                string[] args = Environment.GetCommandLineArgs();
                if (args == null || args.Length == 0)
                  System.Windows.Forms.Application.Exit();

                string target = args.FirstOrDefault(s => s.ToLower().StartsWith("target="));
                string main = args.FirstOrDefault(s => s.ToLower().StartsWith("main="));
                string pid = args.FirstOrDefault(s => s.ToLower().StartsWith("pid="));
                string currneVer = args.FirstOrDefault(s => s.ToLower().StartsWith("currentversion="));

                // Retrieve process PID and run upgrade only when target
                //  process is terminated 
                if (!String.IsNullOrEmpty(pid))
                {
                    ProcessId = Convert.ToInt32(pid.Substring("pid=".Length));
                }

                if (!String.IsNullOrEmpty(main))
                {
                    MainFilePath = main.Substring("main=".Length);
                }

                // Without target=, the folder holding this executable is upgraded.
                TargetDir = string.IsNullOrEmpty(target) ?
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) :
                    target.Substring("target=".Length);

                var installedVer = new Version(currneVer.Substring("currentversion=".Length));
                lblInstalledVer.Text = installedVer.ToString();
                UpgManager = new belviVexUpgmgrLib.UpgMgr(TargetDir, installedVer);
                
                // The bar shows a marquee until the worker knows how many builds to fetch and
                // switches it to a percentage.
                Switch2Marque();
                bg1.RunWorkerAsync();
        }

        private void Switch2Marque()
        {
            pbProgress.Style = ProgressBarStyle.Marquee;
        }
        private void Switch2Percentage(int value = 0)
        {
            pbProgress.Style = ProgressBarStyle.Continuous;
            pbProgress.Value = value;
        }

        /// <summary>
        /// Runs on the worker thread. Any exception that escapes, including a cancel, lands in the
        /// outer catch, which shows the message and the Retry link.
        /// </summary>
        private void bg1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                _cancelFlag = false;
                try
                {
                    // GetProcessById throws when no process has that id, and Kill throws once the
                    // process has exited; the empty catch absorbs both. The upgrade therefore goes
                    // on after the process ends, or after it is killed at the latest 120 seconds
                    // in.
                    bg1.ReportProgress(0, "Waiting for process to exit...");
                    var proc = System.Diagnostics.Process.GetProcessById(ProcessId);
                    if (proc != null)
                    {
                        proc.WaitForExit(120000);
                        proc.Kill();
                    }
                }
                catch (Exception)
                {
                }
                bg1.ReportProgress(0, "Checking upgrades...");
                UpgManager.CheckForUpgrades();
                if (UpgManager.IsUpgradeAvailable)
                {
                    var current = UpgManager.InstalledVersion.Build;
                    var available = UpgManager.AvailableVersion.Build;
                    UpgDownloadStart = current + 1;
                    UpgradesToDownload = available - current;

                    MethodInvoker upg2perform = () =>
                                          {
                                              lblAvailableVer.Text = UpgManager.AvailableVersion.ToString();
                                              lblUpgrades.Text = "0 of " + UpgradesToDownload;
                                              Switch2Percentage(0);
                                          };

                    this.BeginInvoke(upg2perform);
                    
                    bg1.ReportProgress(0, "Downloading...");

                    var fileFormat = UpgManager.UpgradesUrlFormat; 

                    int prog = 1;
                    // The lambda is created once, but it captures prog, so each BeginInvoke shows
                    // whatever prog holds when the UI thread runs it.
                    MethodInvoker upDate = null;
                    for (int upgNum = UpgDownloadStart; upgNum <= available; upgNum++)
                    {
                        if (upDate == null)
                        upDate = () =>
                                     {
                                         lblUpgrades.Text = prog + " of " + UpgradesToDownload;
                                         btnCancel.Enabled = true;
                                     };
                        this.BeginInvoke(upDate);
                        IsDownloadComplete = false;

                        var baseDir = Path.Combine(TargetDir, "upgrades");

                        if (!Directory.Exists(baseDir))
                            Directory.CreateDirectory(baseDir);

                        // String.Format puts the build number into the format from UpgMgr, and the
                        // local file takes the last segment of the resulting URL.
                        var fileInUrl = String.Format(fileFormat, upgNum);

                        var fileName = Path.Combine(baseDir, Path.GetFileName(fileInUrl));

                        // A leftover archive must be removed first; if it cannot be, the exception
                        // ends the whole run through the outer catch.
                        if (File.Exists(fileName))
                        {
                            try
                            {
                                File.Delete(fileName);
                            }
                            catch (Exception)
                            {
                                throw new Exception("Unable to replace '" + fileName + "'");
                            }
                        }

                        bg1.ReportProgress(0, "Downloading...");

                        var request = WebRequest.Create(fileInUrl);
                        request.Proxy = WebRequest.DefaultWebProxy;
                        Console.WriteLine(request.Timeout.ToString()); 
                        Uri uriActualPageName = new Uri(fileInUrl);

                        // This separate request only reads ContentLength, which is -1 when the
                        // server sends no length, and the response is closed before the real
                        // download starts.
                        HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uriActualPageName); 
                        HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        long fileSize = httpWebResponse.ContentLength;  
                        httpWebResponse.Close(); 

                        long total = 0;

                        using (WebClient client = new WebClient())
                        {
                            client.Proxy = WebRequest.DefaultWebProxy; 

                            using (Stream reader = client.OpenRead(new Uri(fileInUrl)))
                            {
                                // A read that stalls for 8 seconds throws and ends the run through
                                // the outer catch.
                                reader.ReadTimeout = 8000;
                                using (FileStream writer = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    int byteCount = 0;
                                    // A host that sends no length (-1) gets a fixed buffer and no percentage.
                                    byte[] barBuffer = new byte[fileSize > 0 ? fileSize : 81920];
                                    while ((byteCount = reader.Read(barBuffer, 0, barBuffer.Length)) > 0)
                                    {
                                        writer.Write(barBuffer, 0, byteCount);
                                        // Cancel is checked only between chunks. The partial
                                        // archive is deleted, and the exception keeps _isComplete
                                        // false, so bg1_RunWorkerCompleted relaunches and exits
                                        // because of the flag.
                                        if (_cancelFlag)
                                        {
                                            writer.Close();
                                            reader.Close();
                                            try
                                            {
                                                 System.IO.File.Delete(fileName);
                                            }
                                             catch
                                             {
                                                System.Console.WriteLine("error deleting canceled file");
                                                 }
                                            throw new OperationCanceledException("User canceled"); 
                                        }
                                        total += byteCount;

                                        // With fileSize 200000 and total 50000, the ratio is 0.25
                                        // and the bar gets 25; with an unknown length, the bar
                                        // stays at 0.
                                        double percentCompleted = (double)total / fileSize;
                                        int progressPercentage = fileSize > 0 ? (int)(percentCompleted*100) : 0;

                                        Action progressAction = () =>
                                            {
                                                pbProgress.Value = progressPercentage;
                                            };
                                        this.BeginInvoke(new MethodInvoker(progressAction));
                                        
                                    }

                                    writer.Close();
                                }
                                reader.Close(); 
                            }
                        }

                        // Cancel is switched off from here on, so a download can be cancelled but
                        // extraction cannot.
                        MethodInvoker unzip = () => { btnCancel.Enabled = false; };
                        this.BeginInvoke(unzip);
                        bg1.ReportProgress(0, "Applying...");
                        bool customUpg = false;
                        using (var zip = new ZipFile(fileName))
                        {
                            zip.UseUnicodeAsNecessary = true;
                            foreach (ZipEntry entry in zip.Entries)
                            {
                                // targ is the full path that this entry will overwrite, used both
                                // for the delete attempts and in the messages.
                                var targ = Path.Combine(TargetDir, entry.FileName);

                                if (entry.FileName.Equals(CUSTOM_UPGRADER_EXE, StringComparison.OrdinalIgnoreCase))
                                {
                                    customUpg = true;
                                }

                                bool extracted = false;
                                // Extraction is retried until it succeeds or throws. A locked
                                // Ionic.Zip.dll is deleted silently and retried. Any other failure
                                // asks the user; Retry deletes the file and loops back, while
                                // Cancel or a failed delete throws and aborts the run.
                                while (!extracted)
                                {
                                    try
                                    {
                                        entry.Extract(TargetDir, ExtractExistingFileAction.OverwriteSilently);
                                        extracted = true;
                                    }
                                    catch (Exception)
                                    {
                                        if (Path.GetFileName(targ).Equals("Ionic.Zip.dll"))
                                        {
                                            try
                                            {
                                                File.Delete(targ);
                                                continue;
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }

                                        var res = DialogResult.None;
                                        bool deleted = false;
                                        while (true)
                                        {
                                            res = DialogResult.Retry;
                                            // Invoke, unlike BeginInvoke, blocks until the dialog
                                            // closes, so res holds the user's choice before it is
                                            // tested.
                                            this.Invoke(new MethodInvoker(() =>
                                                {
                                                    res = MessageBox.Show(
                                                        "Unable to replace file \r\n" +
                                                        "'" + targ + "'" + System.Environment.NewLine
                                                        , "Upgrade Manager", MessageBoxButtons.RetryCancel
                                                        , MessageBoxIcon.Exclamation);
                                                }));

                                            if (res != DialogResult.Retry)
                                                break;

                                            try
                                            {
                                                File.Delete(targ);
                                                // The delete counts only if the file is really gone
                                                // afterwards.
                                                if (File.Exists(targ))
                                                    throw new Exception("Failed to delete");

                                                deleted = true;
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }

                                        if (!deleted)
                                            throw new Exception("Couldn't replace '" + targ + "'");
                                    }
                                }
                            }
                            // The custom upgrader runs after the whole archive is extracted, from
                            // TargetDir, with at most a 120-second wait; a failure to start it is
                            // ignored.
                            if (customUpg)
                            {
                                var exe = Path.Combine(TargetDir, CUSTOM_UPGRADER_EXE);
                                if (File.Exists(exe))
                                {
                                    try
                                    {
                                        var exeInfo = new System.Diagnostics.ProcessStartInfo(exe);
                                        exeInfo.WorkingDirectory = TargetDir;
                                        var upgExe = System.Diagnostics.Process.Start(exeInfo);
                                        upgExe.WaitForExit(120000);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                            }
                        }

                        // prog drives the "n of m" label. UpgDownloadStart only mirrors the next
                        // build number, since the loop itself is driven by upgNum.
                        prog++;

                        UpgDownloadStart += 1;

                        // The archive is removed after it is applied; if removal fails, the file
                        // stays and is deleted before the next download of the same name.
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // An archive may carry the zip library as _Ionic.Zip.dll_. It is moved into
                    // place only when no Ionic.Zip.dll exists; otherwise it is deleted, and any
                    // error is ignored.
                    try
                    {
                        var ionicSource = Path.Combine(TargetDir, "_Ionic.Zip.dll_");
                        if (File.Exists(ionicSource))
                        {
                            var ionicTarget = Path.Combine(TargetDir, "Ionic.Zip.dll");
                            if (File.Exists(ionicTarget))
                            {
                                try
                                {
                                    File.Delete(ionicSource);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                File.Move(ionicSource, ionicTarget);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    _isComplete = true;

                    bg1.ReportProgress(0, "Applied. Going back to main...");
                }
                else
                {
                    bg1.ReportProgress(0, "No upgrade available");
                    _isComplete = true;
                }

            }
            catch (Exception exc)
            {
                // _isComplete stays false here, so unless cancel was chosen the window stays open
                // with Retry offered and Cancel disabled.
                bg1.ReportProgress(0, "An error occured: " + exc.Message);
                MethodInvoker enRetry = () =>
                                            {
                                                lnkRetry.Visible = true;
                                                btnCancel.Enabled = false;
                                            };
                this.BeginInvoke(enRetry);
            }
        }

        /// <summary>
        /// Writes any download error message to the console.
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
                Console.WriteLine(e.Error.Message);
        }

        void client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
                Console.WriteLine(e.Error.Message);
        }
        void zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
            {

            }
        }
        /// <summary>
        /// Posts the reported percentage to the progress bar on the UI thread.
        /// </summary>
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() => { pbProgress.Value = e.ProgressPercentage; }));
        }
        protected int UpgDownloadStart { get; set; }
        protected int UpgradesToDownload { get; set; }
        /// <summary>
        /// Runs on the UI thread after DoWork returns. On success or cancel, it starts the main
        /// program and quits; after an error, it does nothing, leaving the Retry link as the only
        /// way on.
        /// </summary>
        private void bg1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_isComplete || _cancelFlag)
            {
                LaunchMain();
                lblStatus.Text = _cancelFlag ? "Canceled" : "Finished";
                Application.Exit();
            }
        }

        /// <summary>
        /// Starts MainFilePath with the argument "upgrade" in its own folder. An empty path does
        /// nothing, and start failures are ignored.
        /// </summary>
        private void LaunchMain()
        {
            try
            {
                if (String.IsNullOrEmpty(MainFilePath))
                    return;

                string args = "upgrade";

                ProcessStartInfo info = new ProcessStartInfo(MainFilePath, args);
                info.WorkingDirectory = Path.GetDirectoryName(MainFilePath);
                Process.Start(info);
            }
            catch (Exception)
            {
            }           
        }

        /// <summary>
        /// Every ReportProgress call in this form passes a status string as UserState.
        /// </summary>
        private void bg1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Text = e.UserState.ToString();
        }

        /// <summary>
        /// Clears the cancel state and bar, then reruns the whole sequence from the process wait
        /// onward.
        /// </summary>
        private void lnkRetry_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _cancelFlag = false;
            pbProgress.Value = 0;
            bg1.RunWorkerAsync();
            lnkRetry.Visible = false;
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// No is the default button; Yes only sets the flag, and the worker acts on it after its
        /// current chunk.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to cancel upgrade?", "belviVex UpgMgr",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                btnCancel.Enabled = false;
                _cancelFlag = true;
            }
        }

        /// <summary>
        /// While Cancel is enabled, closing the window goes through the cancel confirmation and
        /// keeps the form open; once extraction has disabled Cancel, the window closes normally.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && btnCancel.Enabled)
            {
                e.Cancel = true;
                btnCancel.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bg1 is set to report progress and allow cancellation, with its three events wired to
        /// this form; the Retry link starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.bg1 = new System.ComponentModel.BackgroundWorker();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lnkRetry = new System.Windows.Forms.LinkLabel();
            this.lblUpgrades = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInstalledVer = new System.Windows.Forms.Label();
            this.lblAvailableVer = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bg1
            // 
            this.bg1.WorkerReportsProgress = true;
            this.bg1.WorkerSupportsCancellation = true;
            this.bg1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bg1_DoWork);
            this.bg1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bg1_ProgressChanged);
            this.bg1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bg1_RunWorkerCompleted);
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.Location = new System.Drawing.Point(12, 30);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(313, 23);
            this.pbProgress.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.Location = new System.Drawing.Point(13, 60);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(312, 23);
            this.lblStatus.TabIndex = 1;
            // 
            // lnkRetry
            // 
            this.lnkRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRetry.AutoSize = true;
            this.lnkRetry.Location = new System.Drawing.Point(293, 14);
            this.lnkRetry.Name = "lnkRetry";
            this.lnkRetry.Size = new System.Drawing.Size(32, 13);
            this.lnkRetry.TabIndex = 2;
            this.lnkRetry.TabStop = true;
            this.lnkRetry.Text = "Retry";
            this.lnkRetry.Visible = false;
            this.lnkRetry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRetry_LinkClicked);
            // 
            // lblUpgrades
            // 
            this.lblUpgrades.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpgrades.AutoEllipsis = true;
            this.lblUpgrades.Location = new System.Drawing.Point(12, 4);
            this.lblUpgrades.Name = "lblUpgrades";
            this.lblUpgrades.Size = new System.Drawing.Size(275, 23);
            this.lblUpgrades.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Installed Version:";
            // 
            // lblInstalledVer
            // 
            this.lblInstalledVer.AutoSize = true;
            this.lblInstalledVer.Location = new System.Drawing.Point(109, 87);
            this.lblInstalledVer.Name = "lblInstalledVer";
            this.lblInstalledVer.Size = new System.Drawing.Size(40, 13);
            this.lblInstalledVer.TabIndex = 5;
            this.lblInstalledVer.Text = "1.0.0.0";
            // 
            // lblAvailableVer
            // 
            this.lblAvailableVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAvailableVer.AutoSize = true;
            this.lblAvailableVer.Location = new System.Drawing.Point(289, 87);
            this.lblAvailableVer.Name = "lblAvailableVer";
            this.lblAvailableVer.Size = new System.Drawing.Size(0, 13);
            this.lblAvailableVer.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(192, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Available Version:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(250, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(337, 150);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblAvailableVer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblInstalledVer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblUpgrades);
            this.Controls.Add(this.lnkRetry);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "belviVex Upgrade Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
