/*
 * Shows the files that every online server offers for download in one grid, with a side panel that
 * shows either the selected file's notes or the progress of its transfer. InitContents loads all
 * downloads from each online server on a background task and merges them into _dtAllDownloads,
 * which is bound to the grid. RefreshGrid later adds only newer rows, using per-server last-record
 * and last-refresh dates kept in two hashtables. Selecting a row runs SelectedFileChanged and then
 * LoadNotes, which enable the ribbon commands according to the row's status text and fill the side
 * panel. DownloadFile keeps one BackgroundWorker per file id in _htDWorkers, fetches a zip into a
 * temp file, extracts it into the chosen folder and sends status strings back to the row. Those
 * status strings ("Available to Download", "Downloading...", "Saved As ...") are the shared state
 * that the buttons, context menus and panels all read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using belviVexDataAccessLib.FTClient;
using DALTENIA.DAC;
using System.Linq;
using System.Threading.Tasks;
using Ionic.Zip;

namespace DALTENIA.KrypControls
{
    public partial class KrDownloadsPage : KrBasePanel
    {
        private const int DAYS_DIFF = 14;
        /// <summary>
        /// Set by other code. Showing consumes it: when the table is filled and the page is
        /// initialized, Showing clears the flag and runs a manual RefreshGrid.
        /// </summary>
        internal bool refreshRequired;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread. Interval and enabled state
        /// come only from ResetAutoDownloadTimer.
        /// </summary>
        private Timer timerAutoDownload;
        /// <summary>
        /// Becomes true once InitContents has adopted the first successful server's table.
        /// DownloadFile refuses to start while it is false, and Showing and InitContents choose
        /// between a full load and a refresh based on it.
        /// </summary>
        internal bool _dtAllDownloadsFilled = false;
        /// <summary>
        /// The merged rows of all online servers, bound to the grid through DefaultView. After
        /// InitContents replaces this empty instance, FileId is unique, so adding a row whose
        /// FileId already exists throws.
        /// </summary>
        private DataTable _dtAllDownloads = new DataTable();
        /// <summary>
        /// Maps a file id to the BackgroundWorker that is downloading it. A key being present stops
        /// DownloadFile from starting a second transfer for the same file. The key is removed when
        /// the worker completes or when a cancel is seen.
        /// </summary>
        private Hashtable _htDWorkers = new Hashtable();
        /// <summary>
        /// Per server IP, the UploadedOn value of the first row received from that server.
        /// RefreshGrid sends it to GetNewDownloads as UTC, and LogoutServer sets it back to null so
        /// the next refresh asks without a date.
        /// </summary>
        private Hashtable _htServersLastRecordDate= new Hashtable();
        /// <summary>
        /// Per server IP, the server's local date string from the last successful fetch. A server
        /// seen for the first time gets DateTime.MinValue formatted as yyyy-MM-dd, which is
        /// "0001-01-01".
        /// </summary>
        private Hashtable _htServersLastRefreshDate = new Hashtable();
        /// <summary>
        /// Checked first by LoadNotes. It is set false while rows are added or removed in bulk, so
        /// that the selection changes caused by that churn do not start a notes fetch for each row.
        /// </summary>
        private bool loadNotesAllowed = true;
        /// <summary>
        /// The expand button that currently maximizes one side of krSplt1, or null when neither
        /// side is collapsed. It is read by GetMaxModeSetting and by the Activate...Panel methods.
        /// </summary>
        private ExpandButton _activeExpandedButton;
        private bool _isMaximizedMode;
        /// <summary>
        /// Stays false until the first Showing call has finished. Showing only runs its
        /// load-or-refresh block on the calls after that.
        /// </summary>
        private bool isFirstTimeShowed;
        /// <summary>
        /// These ribbon commands are created in the constructor and bound to the main form's
        /// buttons in Showing. Their Enabled state is the only per-selection state the ribbon
        /// shows.
        /// </summary>
        private KryptonCommand cmdDownloadFile;
        private KryptonCommand cmdOpenFile;
        private KryptonCommand cmdFileProperties;
        private KryptonCommand cmdShareDownloadFile;
        private KryptonCommand cmdDownloadFilePin;
        private KryptonCommand cmdCancelDownload;
        private KryptonCommand cmdRefresh;

        #region LOG SECTION
        private DataSet _dsLog;
        private BindingSource _bsInvoices;
        private BindingSource _bsTransLog;
        private long? _selectedInvoiceId = null;

        private string _overDueInvoceIds;
        private string _outstandingInvoceIds;
        private decimal _totOutstandingAmount;
        private decimal _totOverDueAmount;
        #endregion

        /// <summary>
        /// Set to true by ActivateInvoicesPanel and to false by ActivateTransactionLogPanel.
        /// </summary>
        private bool _invoicingMode = true;

        /// <summary>
        /// Builds the designer controls, creates the ribbon commands with all of them disabled,
        /// starts the auto-download timer from the settings and hooks the grid events that are not
        /// wired in the designer.
        /// </summary>
        public KrDownloadsPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because krSplt1 only exists once the designer code
            // has run.
            KrBasePanel.SetSplitter(krSplt1);

            #region COMMANDS

            // Every command starts disabled. SetBtns..., SelectionClear, InitContents and
            // RefreshGrid turn them on once data exists and a row is selected.
            cmdDownloadFile = new KryptonCommand();
            cmdDownloadFile.TextLine1 = "Download";
            cmdDownloadFile.TextLine2 = "File";
            cmdDownloadFile.ImageLarge = Properties.Resources.download_file_wt;
            cmdDownloadFile.ImageSmall = Properties.Resources.download_file_wt;
            cmdDownloadFile.Execute += cmdDownloadFile_Execute;
            cmdDownloadFile.Enabled = false;

            cmdOpenFile = new KryptonCommand();
            cmdOpenFile.TextLine1 = "Open";
            cmdOpenFile.TextLine2 = "File";
            cmdOpenFile.ImageLarge = Properties.Resources.downloaded_file_open_wt;
            cmdOpenFile.ImageSmall = Properties.Resources.downloaded_file_open_wt;
            cmdOpenFile.Execute += cmdOpenFile_Execute;
            cmdOpenFile.Enabled = false;

            cmdFileProperties = new KryptonCommand();
            cmdFileProperties.TextLine1 = "File";
            cmdFileProperties.TextLine2 = "Properties";
            cmdFileProperties.ImageLarge = Properties.Resources.downloaded_file_properties_wt;
            cmdFileProperties.ImageSmall = Properties.Resources.downloaded_file_properties_wt;
            cmdFileProperties.Execute += cmdFileProperties_Execute;
            cmdFileProperties.Enabled = false;

            cmdShareDownloadFile = new KryptonCommand();
            cmdShareDownloadFile.TextLine1 = "Share";
            cmdShareDownloadFile.TextLine2 = "File";
            cmdShareDownloadFile.ImageLarge = Properties.Resources.share_file;
            cmdShareDownloadFile.ImageSmall = Properties.Resources.share_file;
            cmdShareDownloadFile.Execute += cmdShareDownloadFile_Execute;
            cmdShareDownloadFile.Enabled = false;

            cmdDownloadFilePin = new KryptonCommand();
            cmdDownloadFilePin.TextLine1 = "Download";
            cmdDownloadFilePin.TextLine2 = "With Pin";
            cmdDownloadFilePin.ImageLarge = Properties.Resources.download_file_pin_wt;
            cmdDownloadFilePin.ImageSmall = Properties.Resources.download_file_pin_wt;
            cmdDownloadFilePin.Execute += cmdDownloadFilePin_Execute;
            cmdDownloadFilePin.Enabled = false;

            cmdCancelDownload = new KryptonCommand();
            cmdCancelDownload.TextLine1 = "Cancel";
            cmdCancelDownload.TextLine2 = "Download";
            cmdCancelDownload.ImageLarge = DALTENIA.Properties.Resources.ActionCancel;
            cmdCancelDownload.ImageSmall = DALTENIA.Properties.Resources.ActionCancel;
            cmdCancelDownload.Execute += cmdCancelDownload_Execute;
            cmdCancelDownload.Enabled = false;

            // Refresh stays disabled until InitContents or RefreshGrid finishes a load.
            // RefreshGrid disables it again while a manual refresh runs.
            cmdRefresh = new KryptonCommand();
            cmdRefresh.TextLine1 = "Refresh";
            cmdRefresh.ImageLarge = Properties.Resources.RefreshAll;
            cmdRefresh.ImageSmall = Properties.Resources.RefreshAll;
            cmdRefresh.Enabled = false;


            #endregion

            #region TIMERS
                this.timerAutoDownload = new System.Windows.Forms.Timer();
                this.timerAutoDownload.Tick += new System.EventHandler(this.timerAutoDownload_Tick);
                // Applies the AutoDownloadCheck and AutoDownloadCheckMinutes settings straight
                // away, so the timer may already be running before the page is first shown.
                ResetAutoDownloadTimer();
            #endregion

            #region GRID PANELS
            // Without this, binding the DataTable would add a grid column for every table column.
            // With it, only the designer columns appear, matched to the data by DataPropertyName.
            this.DGViewFiles.AutoGenerateColumns = false;

            #region LOG SECTION
            this.DGVTransactionLog.AutoGenerateColumns = false;
            #endregion

            this.DGViewFiles.RowHeadersVisible = false;
            this.DGVTransactionLog.RowHeadersVisible = false;

            // RowsAdded, RowPostPaint and SelectionChanged are attached here rather than in the
            // designer. SelectionChanged is what drives the notes panel and the command states.
            this.DGViewFiles.RowsAdded += new DataGridViewRowsAddedEventHandler(DGViewFiles_RowsAdded);
            this.DGViewFiles.RowPostPaint += new DataGridViewRowPostPaintEventHandler(DGViewFiles_RowPostPaint);
            this.DGViewFiles.SelectionChanged += new EventHandler(DGViewFiles_SelectionChanged);

            #endregion
        }

      


        /// <summary>
        /// Does nothing until a load has marked the page initialized. Tick passes the
        /// AutoDownloadIfAvailable setting as the auto-start flag and false for manuallyRefreshed,
        /// so it adds new rows and may start downloads, but it does not remove deleted files or
        /// change the title.
        /// </summary>
        private void timerAutoDownload_Tick(object sender, EventArgs e)
        {
            if (IsInitilized)
            {
                var startDownloading = DALTENIA.Properties.Settings.Default.AutoDownloadIfAvailable;
                RefreshGrid(startDownloading, false);
            }
        }

        /// <summary>
        /// Cancels the selected file's download by looking up its worker. If the id has no worker,
        /// the cast yields null, worker.IsBusy throws, and the empty catch leaves things as they
        /// are.
        /// </summary>
        private void cmdCancelDownload_Execute(object sender, EventArgs e)
        {
            var fileId = GetSelectedFileId();
            if (fileId != "")
            {
                try
                {
                    // CancelAsync only sets CancellationPending. The progress callback and the
                    // check after ftClient.Download in DownloadFile are what act on it.
                    BackgroundWorker worker = (BackgroundWorker)this._htDWorkers[fileId];
                    if (worker.IsBusy)
                        worker.CancelAsync();
                }
                catch
                {
                 
                }
            }
        }

        private void cmdRefreshPage_Execute(object sender, EventArgs e)
        {
            MessageBox.Show("refresh downloads");
        }

     

        /// <summary>
        /// Opens the PIN dialog. OK carries the file's record plus a target folder, which is added
        /// to the table and then downloaded. No means the record is already listed, so the matching
        /// grid row is selected instead.
        /// </summary>
        private void cmdDownloadFilePin_Execute(object sender, EventArgs e)
        {
            using (Dialogs.frmDownloadFilePin dlg = new Dialogs.frmDownloadFilePin())
            {
                DialogResult result = dlg.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    var downloadFolder = dlg.DownloadFolder;
                    var fileOrFolderName = dlg.FileOrFolderName;
                    var showFile= dlg.ShowAfterDownload;

                    // RowFileRecord is the record the dialog returns. Its FileId both keys the
                    // download and finds the row again in _dtAllDownloads.
                    var fileId = dlg.RowFileRecord["FileId"].ToString();

                    try
                    {
                        // FileId is unique, so a record already in the table throws here. The
                        // exception is swallowed, and DownloadFile then finds and uses the row
                        // that already exists.
                        _dtAllDownloads.Rows.Add(dlg.RowFileRecord.ItemArray);
                    }
                    catch (Exception exx)
                    {
                        var err = exx.Message;
                    }
                    // The password starts empty. If the archive is encrypted, extraction raises
                    // BadPasswordException and DownloadFile asks the user for one.
                    DownloadFile(fileId, "", downloadFolder, fileOrFolderName, showFile, false);
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    KryptonMessageBox.Show(this, "This file is already added in list", Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    var fileId = dlg.RowFileRecord["FileId"].ToString();
                    selectGridRowByFileId(fileId);

                }
            }
        }

        /// <summary>
        /// Selects the first grid row whose FileId cell equals fileId. The scan is posted with
        /// BeginInvoke, so it runs after the current UI message has finished. If no row matches,
        /// nothing is selected.
        /// </summary>
        private void selectGridRowByFileId(string fileId)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                for (int i = 0; i < DGViewFiles.Rows.Count; i++)
                {
                   var curFileId = DGViewFiles.Rows[i].Cells["FileId"].Value.ToString();
                   if (curFileId == fileId)
                   {
                       DGViewFiles.Rows[i].Selected = true;
                       return;
                   }
                }
            }));
        }

        /// <summary>
        /// Shows the properties dialog for the selected file. It reads FullPath, FileName and
        /// FileExt from the DataTable row rather than from grid cells, because FullPath has no grid
        /// column. It only acts when exactly one row matches and FullPath is not empty.
        /// </summary>
        private void cmdFileProperties_Execute(object sender, EventArgs e)
        {
            var fileId = GetSelectedFileId();
            if (fileId != "")
            {
                var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                if (rowSearch.Count() == 1)
                {
                    string FullPath = rowSearch[0]["FullPath"].ToString();
                    var FileName= rowSearch[0]["FileName"].ToString();
                    var FileExt = rowSearch[0]["FileExt"].ToString();
                    if (FullPath != "")
                        using (Dialogs.frmFileProperties dlg = new Dialogs.frmFileProperties(FileName, FileExt, FullPath)) 
                        {
                            dlg.ShowDialog();
                        }
                }

            }
        }

        /// <summary>
        /// Opens the downloaded file or folder with its shell association. FileExt ".folder" marks
        /// a folder download and is checked with Directory.Exists, while any other extension is
        /// checked with File.Exists. When the path is gone, it offers to download again.
        /// </summary>
        private void cmdOpenFile_Execute(object sender, EventArgs e)
        {
            var fileId = GetSelectedFileId();
            if (fileId != "")
            {
                var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                if (rowSearch.Count() == 1)
                {
                    var FullPath = rowSearch[0]["FullPath"].ToString();
                    if (FullPath != "")
                    {
                        var FileExt = rowSearch[0]["FileExt"].ToString();
                        if (FileExt.ToLower() == ".folder")
                        {
                            if (System.IO.Directory.Exists(FullPath))
                            {
                                Process.Start(FullPath);
                            }
                            else
                            {

                                var errMsg = "Can't open folder, folder is moved or deleted. Do you want to download again?";
                                var result = KryptonMessageBox.Show(this, errMsg, Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Passing null arguments is safe here, because
                                    // cmdDownloadFile_Execute reads only the grid's selected row.
                                    cmdDownloadFile_Execute(null,null);
                                }
                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(FullPath))
                            {
                                Process.Start(FullPath);
                            }
                            else
                            {
                                var errMsg = "Can't open file, file is moved or deleted. Do you want to download again?";
                                var result = KryptonMessageBox.Show(this, errMsg, Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    cmdDownloadFile_Execute(null,null);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Shows the share dialog after asking the row's server which user ids already have access.
        /// That request runs synchronously on the UI thread.
        /// </summary>
        private void cmdShareDownloadFile_Execute(object sender, EventArgs e)
        {
            var fileId = GetSelectedFileId();
            if (fileId != "")
            {
                var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                if (rowSearch.Count() == 1)
                {

                    // The column is named "ServerIP". The indexer still resolves "ServerIp",
                    // because DataColumnCollection falls back to a case-insensitive match when no
                    // exact-case name exists.
                    var serverIP = rowSearch[0]["ServerIp"].ToString();
                    var fileName = rowSearch[0]["FileName"].ToString();
                    var fileExt = rowSearch[0]["FileExt"].ToString();

                    var fileAccessUserIDs = GetFileAccessUserIDs(serverIP, fileId);
                    using (Dialogs.frmShareFile dlg = new Dialogs.frmShareFile(fileId, fileName, fileExt, fileAccessUserIDs, serverIP)) 
                    {
                        dlg.ShowDialog();
                    }
                }
            }
        }


        /// <summary>
        /// Downloads the selected grid row's file after the user chooses a folder and a name.
        /// Nothing happens when no row is selected or when the dialog is not confirmed with OK.
        /// </summary>
        private void cmdDownloadFile_Execute(object sender, EventArgs e)
        { 
            if (DGViewFiles.SelectedRows.Count == 0)
                return;
            var fileName = DGViewFiles.SelectedRows[0].Cells[FileName.Name].Value.ToString();
            var fileExt = DGViewFiles.SelectedRows[0].Cells[FileExt.Name].Value.ToString();
            var fileId = DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString();

            using (Dialogs.frmDownloadFile dlg = new Dialogs.frmDownloadFile(fileName, fileExt)) 
            {
           
                DialogResult result = dlg.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    var downloadFolder = dlg.DownloadFolder;
                    var fileOrFolderName = dlg.FileOrFolderName;
                    var showFile = dlg.ShowAfterDownload;
                    DownloadFile(fileId, "", downloadFolder, fileOrFolderName, showFile, false);
                }
            }
        }

        /// <summary>
        /// Opens Explorer with the downloaded item highlighted. The "/select, path" argument makes
        /// explorer.exe open the containing folder and select the item. A missing path offers to
        /// download again, as cmdOpenFile_Execute does.
        /// </summary>
        private void ShowFileInFolderAndSelect()
        {

            var fileId = GetSelectedFileId();
            if (fileId != "")
            {
                var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                if (rowSearch.Count() == 1)
                {
                    string FullPath = rowSearch[0]["FullPath"].ToString();
                    if (FullPath != "")
                    {
                        var FileExt = rowSearch[0]["FileExt"].ToString();
                        if (FileExt.ToLower() == ".folder")
                        {

                            if (System.IO.Directory.Exists(FullPath))
                            {
                                var argument = "/select, " + FullPath;

                                System.Diagnostics.Process.Start("explorer.exe", argument);
                            }
                            else
                            {

                                var errMsg = "Can't open folder, folder is moved or deleted. Do you want to download again?";
                                var result = KryptonMessageBox.Show(this, errMsg, Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    cmdDownloadFile_Execute(null,null);
                                }
                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(FullPath))
                            {
                                var argument = "/select, " + FullPath;

                                System.Diagnostics.Process.Start("explorer.exe", argument);
                            }
                            else
                            {
                                var errMsg = "Can't open file, file is moved or deleted. Do you want to download again?";
                                var result = KryptonMessageBox.Show(this, errMsg, Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    cmdDownloadFile_Execute(null,null);
                                }
                            }
                        }
                    }
                }

            }
            
        }

        /// <summary>
        /// The button's Checked state has already flipped when Click fires. Checked collapses
        /// Panel2, the notes side, so the grid fills the page, and records the maximized state that
        /// GetMaxModeSetting saves. Unchecked restores both panels.
        /// </summary>
        private void expGrid_Click(object sender, EventArgs e)
        {
            if (expGrid.Checked)
            {
                krSplt1.Panel2Collapsed = true;
                _isMaximizedMode = true;
                _activeExpandedButton = expGrid;
            }
            else
            {
                _isMaximizedMode = false;
                _activeExpandedButton = null;
                krSplt1.Panel2Collapsed = false;
            }
        }

        /// <summary>
        /// The mirror of expGrid_Click. Checked collapses Panel1, the grids side, so the notes
        /// panel fills the page.
        /// </summary>
        private void expNotes_Click(object sender, EventArgs e)
        {
            if (expNotes.Checked)
            {
                krSplt1.Panel1Collapsed = true;
                _isMaximizedMode = true;
                _activeExpandedButton = expNotes;
            }
            else
            {
                _isMaximizedMode = false;
                _activeExpandedButton = null;
                krSplt1.Panel1Collapsed = false;
            }
        }



        #region LOG SECTION

        /// <summary>
        /// Switches Panel1 to the transaction log grid. If one side is maximized, clicking the
        /// active button first restores both panels, and then expTransLog is clicked.
        /// </summary>
        internal void ActivateTransactionLogPanel()
        {

            // The collapse changes made by the clicks below are batched until ResumeLayout(true).
            krSplt1.SuspendLayout();
            bool curExpMode = _isMaximizedMode;

            if (curExpMode)
            {
                _activeExpandedButton.PerformClick();
                expTransLog.PerformClick();
            }

            krSplt1.ResumeLayout(true);
            krSplt1.PerformLayout();
            // The files grid is about to be hidden, so its file commands are disabled.
            SelectionClear();
            _invoicingMode = false;
            // pnlUploads and pnlTransactionLog are both docked Fill in krSplt1.Panel1. Whichever
            // panel is at the front is the one the user sees.
            pnlTransactionLog.BringToFront();
            this.DGVTransactionLog.Focus();
        }

        #endregion


        #region INVOICES SECTION

        /// <summary>
        /// The counterpart of ActivateTransactionLogPanel. It brings the files grid back to the
        /// front, and when a side is maximized it restores both panels and then clicks expGrid.
        /// </summary>
        internal void ActivateInvoicesPanel()
        {
            krSplt1.SuspendLayout();
            bool curExpMode = _isMaximizedMode;

            if (curExpMode)
            {
                _activeExpandedButton.PerformClick();
                expGrid.PerformClick();
            }

            krSplt1.ResumeLayout(true);
            krSplt1.PerformLayout();
            _invoicingMode = true;
            pnlUploads.BringToFront();
            this.DGViewFiles.Focus();
        }

        private void DGViewFiles_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridViewRow row = DGViewFiles.Rows[e.RowIndex];
            ProcessRow(row);
        }

        private void DGViewFiles_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
           
        }

       

        private void ProcessRow(DataGridViewRow row)
        {
        }
        #endregion

        /// <summary>
        /// Binds the page's commands to the main form's ribbon buttons, shows the download ribbon
        /// groups and reapplies the saved layout. From the second call onward, it either runs a
        /// full load (table never filled) or a manual refresh (refreshRequired set).
        /// </summary>
        public override void Showing()
        {
            DALTENIA.frmMain.instance.rbBtnDownloadFile.KryptonCommand = cmdDownloadFile;
            DALTENIA.frmMain.instance.rbBtnOpenFile.KryptonCommand = cmdOpenFile;
            DALTENIA.frmMain.instance.rbBtnFileProperties.KryptonCommand = cmdFileProperties;
            DALTENIA.frmMain.instance.rbBtnShareDownloadFile.KryptonCommand = cmdShareDownloadFile;
            DALTENIA.frmMain.instance.rbBtnDownloadFilePin.KryptonCommand = cmdDownloadFilePin;
            DALTENIA.frmMain.instance.rbBtnCancelDownload.KryptonCommand = cmdCancelDownload;
            DALTENIA.frmMain.instance.rbtnRefreshPanel.KryptonCommand = cmdRefresh;

            // A chained assignment that makes both ribbon groups visible.
            DALTENIA.frmMain.instance.rbGrpDownloadTransfer.Visible = DALTENIA.frmMain.instance.rbGrpDownloadedFiles.Visible = true;
            
            // Runs on every Showing, so the saved splitter position, maximized side and column
            // widths are reapplied each time the page appears.
            SetDefaultSettings();

            if (isFirstTimeShowed)
            {
                if (!(_dtAllDownloadsFilled))
                {
                    ResetPanel();
                    InitContents();
                }
                else
                {
                    if (refreshRequired)
                    {
                        refreshRequired = false;
                        if (IsInitilized)
                        {
                           RefreshGrid(false, true);
                        }
                    }
                }
            }

            // Set after the check above, so the first Showing call skips both the load and the
            // refresh.
            isFirstTimeShowed = true;
            base.Showing();
        }

        /// <summary>
        /// Passes this page to the main form's SaveDefaultSetting, clears some ribbon bindings and
        /// hides the download ribbon groups before the base class hides the page.
        /// </summary>
        public override void Hiding()
        {
            DALTENIA.frmMain.instance.SaveDefaultSetting(this);

            // The payment buttons and the refresh button lose their commands. The download buttons
            // keep theirs, but their groups are hidden below.
            DALTENIA.frmMain.instance.rbtnPaymentFetchInvoice.KryptonCommand = null;
            DALTENIA.frmMain.instance.rbtnPmtMakePaymentFullAmt.KryptonCommand = null;
            DALTENIA.frmMain.instance.rbtnPmtMakePaymentOvrDueAmt.KryptonCommand = null;
            DALTENIA.frmMain.instance.rbtnPmtMakePaymentSelAmt.KryptonCommand = null;
            DALTENIA.frmMain.instance.rbtnRefreshPanel.KryptonCommand = null;

            DALTENIA.frmMain.instance.rbGrpDownloadTransfer.Visible = DALTENIA.frmMain.instance.rbGrpDownloadedFiles.Visible = false;
            base.Hiding();
        }


        /// <summary>
        /// Removes every row that came from serverIP and forgets its last record date, so that the
        /// next RefreshGrid asks that server without a newest date. Notes loading is paused while
        /// rows are removed.
        /// </summary>
        internal void LogoutServer(string serverIP)
        {
            if (IsInitilized)
            {
                
                loadNotesAllowed = false;
                //Delete rows
                var deletedRows = _dtAllDownloads.AsEnumerable().Where(r => r.Field<string>("ServerIP") == serverIP).ToList();
                deletedRows.ForEach(del => _dtAllDownloads.Rows.Remove(del));
                _dtAllDownloads.AcceptChanges();

                loadNotesAllowed = true;
                //remove last record info
                if (_htServersLastRecordDate[serverIP] != null)
                {
                    _htServersLastRecordDate[serverIP] = null;
                }

                // The selected row may have been one of the removed rows, so the notes panel and
                // the commands are recomputed for whatever is selected now.
                SelectedFileChanged();

            }
        }


        /// <summary>
        /// Syncs a row's status with the local download record. If the saved path still exists, the
        /// row becomes "Saved As &lt;name&gt;" at 100 percent with FullPath set. If the path is
        /// gone, the row becomes "Available to Download" at 0 with FullPath cleared. A file with no
        /// local record, or with more than one, is left as it is.
        /// </summary>
        private void CheckFileAlreadyDownloadedLocal(DataRow rw)
        {
            if (Common.TblDownloadsLocal == null)
            {
                // Before any local download has been recorded, the empty template table stands in,
                // so the Select call below has a table to search.
                Common.TblDownloadsLocal = Common._dtDownloadsLocalEmpty;
            }

            var curfileId = rw["FileId"].ToString();
            var rowSearch = Common.TblDownloadsLocal.Select("FileId='" + curfileId + "'");
            if (rowSearch.Count() == 1)
            {
                var FullPath = rowSearch[0]["FullPath"].ToString();
                var FileExt = rw["FileExt"].ToString();
                var fileFolderExist = false;
                if (FileExt.ToLower() == ".folder")
                {
                    fileFolderExist = System.IO.Directory.Exists(FullPath);
                }
                else
                {
                    fileFolderExist = System.IO.File.Exists(FullPath);
                }

                if (fileFolderExist)
                {
                    rw["DownloadStatus"] = "Saved As " + rowSearch[0]["FileName"].ToString();
                    rw["DownloadPercent"] = 100;
                    rw["FullPath"] = rowSearch[0]["FullPath"].ToString();
                }
                else
                {
                    rw["DownloadStatus"] = "Available to Download";
                    rw["DownloadPercent"] = 0;
                    rw["FullPath"] = "";
                }
            }
        }

        /// <summary>
        /// Adds new downloads from every online server to the table without rebuilding it. When
        /// manuallyRefreshed is true, it also removes files the server reports as deleted and shows
        /// "Refreshing..." in the title. When startfileDownloading is true, it starts a download
        /// for each new row that is still available.
        /// </summary>
        internal void RefreshGrid(bool startfileDownloading, bool manuallyRefreshed)
        {

            // Marked initialized up front, so that selection events and GetSelectedFileId work
            // while new rows arrive.
            IsInitilized = true;

            if (manuallyRefreshed)
            {
                cmdRefresh.Enabled = false;
                if (_dtAllDownloadsFilled)
                {
                    // Reapplies the newest-first sort, so that rows added by this refresh take
                    // their place by date.
                    _dtAllDownloads.DefaultView.Sort = "UploadedOn desc";
                }
              
                lblDownloadsTitle.Text = "Downloads (Refreshing...)";
            }


            // All server calls run on a thread-pool task. Every change to the bound table goes
            // through Invoke, so it happens on the UI thread.
            Task.Factory.StartNew(() =>
            {
                var onlineServers = Common.TblServers.Select("ServerStatus='" + Common.ServerStatus.Online.ToString() + "'");
                // Captured before any rows change and handed to CheckReloadNotesNeeded at the end.
                // With fromRrefreshPage set to true there, the id is not compared and the notes
                // always reload.
                var selectedFileId = GetSelectedFileId();
                loadNotesAllowed = false;
                foreach (DataRow rwServer in onlineServers)
                {
                    var curServerName = rwServer["ServerName"].ToString();
                    var curserverIP = rwServer["ServerIP"].ToString();
                    int curUserId = 0;
                    // If UserId is not numeric, TryParse leaves curUserId at 0.
                    int.TryParse(rwServer["UserId"].ToString(), out curUserId);

                    DateTime? newestDownloadDate = null;
                    if (_htServersLastRecordDate[curserverIP] != null)
                    {
                        // The stored value came from DateTime.Parse with Kind Unspecified, which
                        // ToUniversalTime treats as local time when it converts.
                        var lastRecod = ((DateTime)_htServersLastRecordDate[curserverIP]);
                        newestDownloadDate = lastRecod.ToUniversalTime();
                    }

                    var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[curserverIP];

                    if (_htServersLastRefreshDate[curserverIP] == null)
                    {
                        _htServersLastRefreshDate[curserverIP] = DateTime.MinValue.ToString("yyyy-MM-dd");
                    }

                    var lastRefreshDate = (String)_htServersLastRefreshDate[curserverIP];

                    // Asks for rows newer than the last record date, along with the date of the
                    // last refresh. Tables[0] holds the new rows and Tables[1] the deleted file
                    // ids used below.
                    var dsDownloads = oServer.GetNewDownloads(curUserId, newestDownloadDate, lastRefreshDate);
                    // An empty ErrorMessage is the success signal. A failing server is skipped,
                    // and its two dates stay unchanged.
                    if (oServer.ErrorMessage == "")
                    {
                        _htServersLastRefreshDate[curserverIP] = oServer.GetServerLocalDateOnly();


                        int dsDownloadsIndex = 0;
                        foreach (DataRow rowDownloads in dsDownloads.Tables[0].Rows)
                        {

                            // Invoke blocks until each row has been added on the UI thread, so
                            // dsDownloadsIndex is read and increased strictly in turn.
                            this.Invoke(new MethodInvoker(()=>
                                {
                                    try
                                    {
                                        // If the FileId is already in the table, this throws, the
                                        // catch swallows it, and the index is not increased. The
                                        // first row actually added is therefore the one that sets
                                        // the last record date.
                                        var newRow = _dtAllDownloads.Rows.Add(rowDownloads.ItemArray);
                                        if (dsDownloadsIndex == 0)
                                        {
                                            // The first row of each batch is taken as that
                                            // server's newest record, which relies on the order in
                                            // which the server returns rows.
                                            _htServersLastRecordDate[curserverIP] = DateTime.Parse(newRow["UploadedOn"].ToString());
                                        }
                                        

                                        newRow["ServerName"] = curServerName;
                                        newRow["ServerIP"] = curserverIP;
                                        CheckFileAlreadyDownloadedLocal(newRow);

                                        // & on two bools evaluates both sides and gives the same
                                        // result as &&.
                                        if (startfileDownloading & newRow["DownloadStatus"].ToString()== "Available to Download")
                                        {
                                            var rowFileName = newRow["FileName"].ToString();
                                            var rowFileExt = newRow["FileExt"].ToString();
                                            var rowFileId = newRow["FileId"].ToString();
                                            var downloadFolder = DALTENIA.Properties.Settings.Default.DefaultDownloadsFolder;
                                            // Auto-downloads go to the default downloads folder
                                            // under the file's own name. They do not open the file
                                            // afterwards, and they do not change the selection or
                                            // the side panel.
                                            DownloadFile(rowFileId, "", downloadFolder, rowFileName, false, true);
                                        }

                                        dsDownloadsIndex++;

                                    }
                                    catch (Exception)
                                    {
                                    }
                                }));
                            
                        }

                        dsDownloadsIndex = 0;
                        if (manuallyRefreshed)
                        {
                            // Collected on the background task and compared against every row in
                            // the table, not only this server's rows. A row is removed when its
                            // FileId appears in the server's deleted list in Tables[1].
                            var deletedRows = _dtAllDownloads.AsEnumerable().Where(r => dsDownloads.Tables[1].AsEnumerable().
                                FirstOrDefault(delRow=>delRow.Field<string>("FileId") == r.Field<string>("FileId"))  !=null).ToList();
                            this.Invoke(new MethodInvoker(() =>
                            {
                                deletedRows.ForEach(del => _dtAllDownloads.Rows.Remove(del));
                            }));
                        }
                    }
                }

                // Notes loading is turned back on before the reload below, which would otherwise
                // return at once.
                loadNotesAllowed = true;
                this.Invoke(new MethodInvoker(() =>
                    {
                        CheckReloadNotesNeeded(selectedFileId, true);
                        lblDownloadsTitle.Text = "Downloads";
                        cmdRefresh.Enabled = true;
                    }));


                // A file id set elsewhere at start-up asks for that file's row to be selected once
                // the data is in. It is cleared after one attempt, whether or not a row was
                // selected.
                if (DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart != "")
                {
                   
                    this.Invoke(new MethodInvoker(() =>
                        {
                            // The row is only changed when exactly one row is selected and it is a
                            // different file. First requires the requested id to be present in the
                            // grid.
                            if (DGViewFiles.SelectedRows.Count == 1 &&
                                DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() !=
                                DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart)
                            {
                                var rowIndex = -1;
                                var row = DGViewFiles.Rows.Cast<DataGridViewRow>().Where(
                                    r => r.Cells["FileId"].Value.ToString().Equals(DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart)).First();
                                rowIndex = row.Index;
                                DGViewFiles.Rows[rowIndex].Selected = true;
                            }

                            DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart = "";
                        }));
                }
            });
        }

        #region CommonFunctions

        /// <summary>
        /// Follows one of three paths. If the table is filled but the page is not initialized, it
        /// runs a manual refresh. If the page is already initialized, it returns. Otherwise it
        /// clears the table and loads every server's downloads on a background task, then binds the
        /// grid and applies any pending start-up selection.
        /// </summary>
        public override void InitContents()
        {
            if (this._dtAllDownloadsFilled && !IsInitilized)
            {
                RefreshGrid(false, true);
                return;
            }
            if (IsInitilized) return;
            if (_dtAllDownloads.Rows.Count > 0)
            {
                _dtAllDownloads.Rows.Clear();
            }

            base.InitContents();

            lblServerName.Text = "";
            this.pnlNotesList.BringToFront();
            Task.Factory.StartNew(() =>
            {
                try
                {

                    // While this is true, SelectionChanged and GetSelectedFileId ignore the grid,
                    // so binding and filling it does not start notes fetches.
                    IsInitilizing = true;

                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        lblDownloadsTitle.Text = "Downloads (Loading...)";
                    }));

                    
                    // Only servers whose status is Online are queried. The Select filter compares
                    // ServerStatus with the enum name.
                    var onlineServers = Common.TblServers.Select("ServerStatus='" + Common.ServerStatus.Online.ToString() + "'");
                    int currow = 0;
                    foreach (DataRow rwServer in onlineServers)
                    {
                        var curServerName = rwServer["ServerName"].ToString();
                        var curserverIP = rwServer["ServerIP"].ToString();

                        int curUserId = 0;
                        int.TryParse(rwServer["UserId"].ToString(), out curUserId);

                        var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[curserverIP];
                        // Runs synchronously on the background task. Tables[0] holds every
                        // download the user can see on that server.
                        var dsDownloads = oServer.GetAllDownloads(curUserId); 

                        if (oServer.ErrorMessage == "")
                        {


                            string curDate = oServer.GetServerLocalDateOnly();
                            _htServersLastRefreshDate[curserverIP] = curDate;

                            // currow only counts successful servers, so if the first server fails,
                            // the next successful one becomes the base table.
                            if (currow == 0)
                            {
                                // The server's own table replaces the field and becomes the grid's
                                // source. Later servers are appended with ItemArray, which relies
                                // on every server returning the same column layout.
                                _dtAllDownloads = dsDownloads.Tables[0];
                                // From here on, a second row with the same FileId is rejected. In
                                // this loop, nothing catches that, so the whole load ends in the
                                // catch below.
                                _dtAllDownloads.Columns["FileId"].Unique = true;
                                _dtAllDownloadsFilled = true;
                                foreach (DataRow row in _dtAllDownloads.Rows)
                                {
                                    if (_htServersLastRecordDate[curserverIP] == null)
                                    {
                                        // Only the first row of each server sets its last record
                                        // date, which is the date RefreshGrid later asks for newer
                                        // rows after.
                                        _htServersLastRecordDate[curserverIP] = DateTime.Parse(row["UploadedOn"].ToString());
                                    }

                                    row["ServerName"] = curServerName;
                                    row["ServerIP"] = curserverIP;
                                    // Each row gets its server name and IP, and then its status
                                    // from the local download records, before the grid is bound.
                                    CheckFileAlreadyDownloadedLocal(row);
                                }


                            }
                            else
                            {
                                foreach (DataRow row in dsDownloads.Tables[0].Rows)
                                {
                                    DataRow newRow = _dtAllDownloads.Rows.Add(row.ItemArray);
                                    if (_htServersLastRecordDate[curserverIP] == null)
                                    {
                                        _htServersLastRecordDate[curserverIP] = DateTime.Parse(newRow["UploadedOn"].ToString());
                                    }

                                    newRow["ServerName"] = curServerName;
                                    newRow["ServerIP"] = curserverIP;
                                    CheckFileAlreadyDownloadedLocal(newRow);
                                }
                            }

                            currow++;
                        }
                    }


                    this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (_dtAllDownloadsFilled)
                            {
                                // Binding happens on the UI thread, once all servers are merged.
                                // The sort newest-first by UploadedOn is set on the same view.
                                DGViewFiles.DataSource = _dtAllDownloads.DefaultView;
                                _dtAllDownloads.DefaultView.Sort = "UploadedOn desc";
                                cmdDownloadFilePin.Enabled = true;
                                cmdRefresh.Enabled = true;
                               
                            }
                        }));

                            // Marked initialized on the background task, after the binding has
                            // been queued.
                            IsInitilized = true;


                }
                catch (Exception ex)
                {
                    // From this task, InvokeRequired is true whenever the main form's handle
                    // exists. The error box is then shown on the main form's thread.
                    if (DALTENIA.frmMain.instance.InvokeRequired)
                    {
                        Form frm = DALTENIA.frmMain.instance;
                        frm.Invoke(new MethodInvoker(() =>
                        {
                            KryptonMessageBox.Show(DALTENIA.frmMain.instance, "Failed to load downloads module." + Environment.NewLine + ex.Message,
                                Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                }
                finally
                {
                    // Invoke waits, so IsInitilizing is already false when the selection code
                    // below runs. Otherwise, that code's SelectionChanged call would be ignored.
                    this.Invoke(new MethodInvoker(() =>
                        {
                            lblDownloadsTitle.Text = "Downloads";
                            picServerStatus.Visible = true;
                            IsInitilizing = false;
                        }));
                }


                if (DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart != "")
                {
                    this.Invoke(new MethodInvoker(() =>
                        {
                            if (DGViewFiles.SelectedRows.Count == 1 &&
                                DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() !=
                                DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart)
                            {
                                var rowIndex = -1;
                                var row = DGViewFiles.Rows.Cast<DataGridViewRow>().Where(
                                    r => r.Cells["FileId"].Value.ToString().Equals(DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart)).First();
                                rowIndex = row.Index;
                                DGViewFiles.Rows[rowIndex].Selected = true;
                            }
                            else
                            {
                                // Selection events were ignored during the load, so the handler is
                                // called once by hand to load notes for whichever row binding
                                // selected.
                                DGViewFiles_SelectionChanged(null, null);
                            }

                            DALTENIA.frmMain.instance._fileToBeSelectedInDownloadsOnAppStart = "";
                        }));
                }
                else
                {
                    this.Invoke(new MethodInvoker(() =>
                        {
                            DGViewFiles_SelectionChanged(null, null);
                        }));
                }
            });
        }

        public override void ResetPanel()
        {
            base.ResetPanel();
        }

        /// <summary>
        /// Binding and bulk row changes raise this event, so it only acts once a load has finished.
        /// </summary>
        private void DGViewFiles_SelectionChanged(object sender, EventArgs e)
        {
            if (IsInitilizing || !IsInitilized)
            {
                return;
            }
            SelectedFileChanged();
        }

        /// <summary>
        /// Disables the file commands first. With no selected row, it empties the notes panel and
        /// resets the labels. Otherwise LoadNotes re-enables the commands for the row's status.
        /// </summary>
        private void SelectedFileChanged()
        {
            SelectionClear();
            if (DGViewFiles.SelectedRows.Count == 0)
            {
                pnlNotesList.Controls.Clear();
                lblServerName.Text = "";
                lblFileNotes.Text = "File Notes";
                return;
            }

            LoadNotes();
        }

        /// <summary>
        /// Returns "" during a load, before initialization, when no row is selected, or when the
        /// FileId cell is null or DBNull. Callers treat "" as "no file".
        /// </summary>
        private string GetSelectedFileId()
        {
            if (IsInitilizing || !IsInitilized)
            {
                return "";
            }

            if (DGViewFiles.SelectedRows.Count == 0)
            {
                return "";
            }

            var selectedRow = DGViewFiles.SelectedRows[0];

            var selectedFileId = selectedRow.Cells["FileId"].Value;

            if (selectedFileId != null && selectedFileId != DBNull.Value)
            {
                return selectedFileId.ToString();
            }

            return "";
        }
        /// <summary>
        /// Asks the server which users can access the file and joins their ids with commas. For
        /// example, rows 3 and 7 first give "3,7," and then "3,7". A server error or any table
        /// count other than one gives "".
        /// </summary>
        internal string GetFileAccessUserIDs(string serverIP,string fileId)
        {
            var userIds = "";
            var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[serverIP];
            var dsFileAccessUserIDs = oServer.GetFileAccessUserIDs(fileId);
            if (oServer.ErrorMessage == "" && dsFileAccessUserIDs.Tables.Count == 1)
            {
                foreach (DataRow row in dsFileAccessUserIDs.Tables[0].Rows)
                {
                    userIds = userIds + row["UserId"].ToString() + ",";

                }
                if (userIds.Length > 0 && userIds.Last() == ',')
                {
                    userIds = userIds.Remove(userIds.LastIndexOf(','));
                }

                return userIds;
            }
            return "";
        }

        /// <summary>
        /// After a download, Open and Properties become available and Download does not. Share is
        /// on in all three states. Cancel is set separately, in SelectionClear.
        /// </summary>
        private void SetBtnsForDownloadedFile()
        {
            cmdDownloadFile.Enabled = false;
            cmdFileProperties.Enabled =true;
            cmdOpenFile.Enabled = true;
            cmdShareDownloadFile.Enabled =true;
        }

        /// <summary>
        /// While downloading, only Share stays on. Cancel is enabled by SelectionClear or
        /// DownloadFile, not here.
        /// </summary>
        private void SetBtnsForDownloadingFile()
        {
            cmdDownloadFile.Enabled = false;
            cmdFileProperties.Enabled = false;
            cmdOpenFile.Enabled = false;
            cmdShareDownloadFile.Enabled = true;
        }

        private void SetBtnsForNotDownloadedFile()
        {
            cmdDownloadFile.Enabled =true;
            cmdFileProperties.Enabled = false;
            cmdOpenFile.Enabled = false;
            cmdShareDownloadFile.Enabled = true;
        }

        /// <summary>
        /// When fromRrefreshPage is true, it always reloads the notes. Otherwise it only reloads
        /// when requestedFildId is still the selected file, so a finished background download
        /// refreshes the panel only if its row is still selected.
        /// </summary>
        internal void CheckReloadNotesNeeded(string requestedFildId, bool fromRrefreshPage)
        {
            var fileId = GetSelectedFileId();
            if (fromRrefreshPage)
            {
                LoadNotes();
                return;
            }

            if (requestedFildId == fileId)
            {
                LoadNotes();
            }
        }

        /// <summary>
        /// Rebuilds the side panel for the selected row. It sets the commands from the row's
        /// status. Rows that are available or saved show the notes list with the add-note box and
        /// fetch notes on a BackgroundWorker. Rows in any other status show the progress panel in
        /// the matching layout.
        /// </summary>
        private void LoadNotes()
        {
           

            if (!loadNotesAllowed)
            {
                return;
            }

            pnlNotesList.Controls.Clear();

            var fileId = GetSelectedFileId();

            if (fileId != "")
            {
                // The hidden colServerIP cell chooses which server is asked. An empty IP resets
                // the title and leaves the panel empty.
                var serverIP = DGViewFiles.SelectedRows[0].Cells["colServerIP"].Value.ToString();
                if (serverIP == "")
                {
                    lblFileNotes.Text = "File Notes";
                    return;
                }

                var fileDownloadPercent =
                    DGViewFiles.SelectedRows[0].Cells[colDownloadProgress.Name].Value.ToString();

                var fileDownloadStatus =
                    DGViewFiles.SelectedRows[0].Cells[colDownloadStatus.Name].Value.ToString();


                // The progress cell is compared as text, so only exactly "100" counts as
                // downloaded.
                if (fileDownloadPercent == "100")
                {
                    SetBtnsForDownloadedFile();
                }
                else if (fileDownloadStatus == "Downloading...")
                {
                    SetBtnsForDownloadingFile();
                }
                else
                {
                    SetBtnsForNotDownloadedFile();
                }


                // Created on the UI thread, so RunWorkerCompleted is raised back on the UI thread.
                // It is only started below when the row's status shows the notes list.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork +=
                    new DoWorkEventHandler(
                    delegate(object s, DoWorkEventArgs e)
                    {
                        var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[serverIP];
                        DataSet dsGetUploadNotes = oServer.GetUploadNotes(fileId);
                        if (oServer.ErrorMessage == "")
                        {
                            // Result stays null on a server error, and the completion handler then
                            // leaves the panel as it is.
                            e.Result = dsGetUploadNotes;
                        }
                        else
                        {
                            e.Result = null;
                        }
                    });
                worker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                    delegate(object s, RunWorkerCompletedEventArgs e)
                    {
                        // Notes for a file that is no longer selected are dropped.
                        if (e.Result != null && DGViewFiles.SelectedRows.Count == 1 &&
                            DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() == fileId)
                        {
                            // Cleared again here, because the list may have changed since
                            // LoadNotes cleared it before the fetch.
                            pnlNotesList.Controls.Clear();
                            DataSet dsGetUploadNotes = (DataSet)e.Result;
                            int i = 0;
                            foreach (DataRow row in dsGetUploadNotes.Tables[0].Rows)
                            {
                                cNoteListItem noteItem = new cNoteListItem();
                                noteItem.Name = "cNoteRow1_" + i;
                                noteItem.Dock = DockStyle.Top;
                                noteItem.AutoSize = true;
                                var curNoteDesc = row["Note"].ToString();
                                var curAddedBy = row["AddedBy"].ToString();
                                // The stored date is parsed and re-rendered as dd MMM yyyy HH:mm.
                                // GetNoteWithCorrectTime also uses this text to rewrite system
                                // notes.
                                var curDate = DateTime.Parse(row["DateAdded"].ToString()).ToString("dd MMM yyyy HH:mm");

                                var titleText = curAddedBy + "    " + curDate;
                                noteItem.lblNote.Text = GetNoteWithCorrectTime(curNoteDesc, curAddedBy, curDate) + Environment.NewLine + Environment.NewLine;
                                noteItem.lblNoteHeader.Text = titleText;
                                pnlNotesList.Controls.Add(noteItem);

                                i++;
                            }

                            lblFileNotes.Text = lblFileNotes.Text.Replace(" (Loading...)", "");

                            // An empty note list is taken to mean that the file has been removed
                            // on the server. Its row is deleted and the deletion committed.
                            if (dsGetUploadNotes.Tables[0].Rows.Count == 0)
                            {
                                KryptonMessageBox.Show(this, "This file is deleted.", Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                var deletedRow = _dtAllDownloads.AsEnumerable().Where(r => r.Field<string>("FileId") == fileId).ToList();
                                foreach (var r in deletedRow.ToList())
                                {
                                    r.Delete();
                                }
                                _dtAllDownloads.AcceptChanges();
                            }



                        }
                    });

                // Rows that are available or saved show the notes and the add-note box. Rows that
                // are downloading, uncompressing or failed show the progress panel instead, and no
                // notes are fetched.
                if (fileDownloadStatus == "Available to Download" || fileDownloadStatus.Contains("Saved As "))
                {
                    pnlNotesList.BringToFront();
                    pnlNotesTxtBox.Visible = true;
                    lblFileNotes.Text = DGViewFiles.SelectedRows[0].Cells[FileName.Name].Value.ToString() + " (Loading...)";
                    worker.RunWorkerAsync();
                }
                else
                {
                    lblFileNotes.Text = DGViewFiles.SelectedRows[0].Cells[FileName.Name].Value.ToString() ;
                    pnlProgress.BringToFront();
                    pnlNotesTxtBox.Visible = false;
                    if (fileDownloadStatus == "Downloading...")
                    {
                        // An empty start time is passed, so the started-at label stays blank until
                        // the next progress tick fills it in.
                        DoProgressPanelDownloading_Settings("");
                    }
                    else if (fileDownloadStatus == "Uncompressing...")
                    {
                        DoProgressPanelUncompressing_Settings();
                    }
                    else if (fileDownloadStatus == "Uncompress Error")
                    {
                        DoProgressPanelUncompressError_Settings();
                    }
                }

                lblServerName.Text = DGViewFiles.SelectedRows[0].Cells[colServerName.Name].Value.ToString();
            }
        }

        /// <summary>
        /// For "System" notes that begin with one of the three prefixes, keeps the text up to and
        /// including the last " on" and appends correctDate. For example, "Shared by X on T"
        /// becomes "Shared by X on " plus correctDate. All other notes are returned unchanged.
        /// </summary>
        private string GetNoteWithCorrectTime(string note, string addedBy, string correctDate)
        {
            var curNoteDesc = "";
            if (addedBy == "System")
            {
                if (note.StartsWith("Uploaded by") || note.StartsWith("Downloaded by") || note.StartsWith("Shared by"))
                {
                    var indx = note.LastIndexOf(" on "); //the one before the date
                    var curNoteWithoutDate = note.Substring(0, indx + 3);
                    curNoteDesc = curNoteWithoutDate + " " + correctDate;
                }
                else
                {
                    curNoteDesc = note;
                }
            }
            else
            {
                curNoteDesc = note;
            }
            return curNoteDesc;
        }

        #region FILE UPLOAD/DOWNLOAD PROGRESS
        /// <summary>
        /// Lays out the progress panel for a transfer. The uncompress labels and the second bar are
        /// hidden, lblProgressFileLbl is reused as the "Speed:" caption, and the main bar is set to
        /// 0 to 100 in block style. It runs on every progress tick for the selected file, so
        /// repeating it changes nothing.
        /// </summary>
        private void DoProgressPanelDownloading_Settings(string downloadStartTime)
        {
            lblProgressHeading.Text = "Downloading...";
            lblProgressFileLbl.Text = "Speed:";
            lblCompressTotalItemsLbl.Visible
                = lblCompressTotalItems.Visible 
                = lblCompressCurrentItemNumLbl.Visible 
                = lblCompressCurrentItemNum.Visible 
                = lblCompressItemsRemainingLbl.Visible 
                = lblCompressItemsRemaining.Visible 
                = lblCompressProgressFileName.Visible
                = progressBar2.Visible = false;

            lblProgressFileLbl.Visible
                = lblProgressComplateLbl.Visible
                = lblProgressCompleted.Visible
                = lblProgressStartedAtLbl.Visible
                = lblCompressProgressStartedAt.Visible = lblProgressPanelUploadSpeed.Visible = true;
          
            prgTransfer.Minimum = 0;
            prgTransfer.Step = 1;
            prgTransfer.Maximum = 100;
            lblCompressProgressStartedAt.Text = downloadStartTime;
            prgTransfer.Style = ProgressBarStyle.Blocks;
            pnlProgressErr.Visible = false;
            pnlProgressContent.Visible = true;
        }

        /// <summary>
        /// Lays out the panel for extraction, with every label shown except speed. progressBar2 is
        /// reset to a maximum of 1, which is the marker the bytes-written handler in DownloadFile
        /// uses to compute the real maximum for the next entry.
        /// </summary>
        private void DoProgressPanelUncompressing_Settings()
        {
            lblProgressHeading.Text = "Uncompressing...";
            lblProgressFileLbl.Text = "File:";
            lblProgressComplateLbl.Visible
                = lblProgressCompleted.Visible
                = lblProgressStartedAtLbl.Visible
                = lblCompressProgressStartedAt.Visible
                = lblProgressFileLbl.Visible
                = lblCompressTotalItemsLbl.Visible
                = lblCompressTotalItems.Visible
                = lblCompressCurrentItemNumLbl.Visible
                = lblCompressCurrentItemNum.Visible
                = lblCompressItemsRemainingLbl.Visible
                = lblCompressItemsRemaining.Visible
                = lblCompressProgressFileName.Visible
                = progressBar2.Visible = true;
            lblProgressPanelUploadSpeed.Visible = false;
            prgTransfer.Style = ProgressBarStyle.Blocks;
            pnlProgressErr.Visible = false;
            pnlProgressContent.Visible = true;
            progressBar2.Value = 0;
            progressBar2.Minimum = 0;
            progressBar2.Maximum = 1;
            progressBar2.Step = 1;
        }

        /// <summary>
        /// The state shown before the transfer starts: a marquee bar with every detail label
        /// hidden. The add-note box is also hidden, because the notes list is not in front.
        /// </summary>
        private void DoProgressPanelInitializing_Settings()
        {
            lblProgressHeading.Text = "Initializing...";
            prgTransfer.Style = ProgressBarStyle.Marquee;
            lblProgressComplateLbl.Visible
                = lblProgressCompleted.Visible
                = lblProgressStartedAtLbl.Visible
                = lblCompressProgressStartedAt.Visible
                = lblProgressFileLbl.Visible
                = lblCompressProgressFileName.Visible
                = lblCompressTotalItemsLbl.Visible
                = lblCompressTotalItems.Visible
                = lblCompressCurrentItemNumLbl.Visible
                = lblCompressCurrentItemNum.Visible
                = lblCompressItemsRemainingLbl.Visible
                = lblCompressItemsRemaining.Visible
                = lblProgressPanelUploadSpeed.Visible 
                = progressBar2.Visible = false;
            pnlProgressErr.Visible = pnlNotesTxtBox.Visible = false;
            pnlProgressContent.Visible = true;
            progressBar2.Value = 0;
            progressBar2.Minimum = 0;
            progressBar2.Maximum = 1;
            progressBar2.Step = 1;
        }

        /// <summary>
        /// Replaces the progress details with the error panel. The heading text is what LoadNotes
        /// compares against for this state.
        /// </summary>
        private void DoProgressPanelUncompressError_Settings()
        {
            lblProgressHeading.Text = "Uncompress Error";
            pnlProgressContent.Visible = false;
            pnlProgressErr.Visible = true;
            
        }
        #endregion

        /// <summary>
        /// Disables the four file commands. Cancel is enabled only when the selected row is
        /// "Downloading...". When no row is selected, the index throws, the catch swallows it, and
        /// Cancel keeps its previous state.
        /// </summary>
        private void SelectionClear()
        {
            cmdFileProperties.Enabled = false;
            cmdDownloadFile.Enabled = false;
            cmdOpenFile.Enabled = false;
            cmdShareDownloadFile.Enabled = false;
           
            try
            {
                var downloadStatus = DGViewFiles.SelectedRows[0].Cells[colDownloadStatus.Name].Value.ToString();
                if (downloadStatus == "Downloading...")
                {
                    cmdCancelDownload.Enabled = true;
                }
                else
                {
                    cmdCancelDownload.Enabled = false;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Blank or whitespace-only text is ignored. Otherwise the note is sent with the user name
        /// and id from the first server row matching the selected row's IP. Only on success are the
        /// notes reloaded and the box cleared, so a failed send leaves the text in place.
        /// </summary>
        private void btnAddNote_Click(object sender, EventArgs e)
        {
            if (txtAddNote.Text.Trim() != "")
            {
                var NoteText = txtAddNote.Text;
                int UserId = 0;
                string UserName = "";
                var serverIP= DGViewFiles.SelectedRows[0].Cells["colServerIP"].Value.ToString();
                var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[serverIP];

                var onlineServers = Common.TblServers.Select("ServerIP='" + serverIP + "'");
                foreach (DataRow rwServer in onlineServers)
                {
                    UserName = rwServer["Username"].ToString();
                    UserId = int.Parse(rwServer["UserId"].ToString());
                    break;
                }

                // A synchronous server call on the UI thread. Its ErrorMessage decides whether the
                // box is cleared.
                oServer.AddUploadNote(GetSelectedFileId(), UserName, UserId, NoteText);
                if (oServer.ErrorMessage == "")
                {
                    LoadNotes();
                    txtAddNote.Text = "";
                }
            }
        }

        /// <summary>
        /// Starts a background download of one file. The call runs on the UI thread up to
        /// RunWorkerAsync. User requests (reqFromAutoRefreshAndDownload false) also select the
        /// file's row, show the progress panel and show message boxes, which auto-downloads skip.
        /// Extraction writes into downloadFolder, or into a new subfolder for ".folder" files.
        /// </summary>
        private void DownloadFile(string fileId, string password, string downloadFolder, string fileOrFolderName, bool showFileOrFolderAfterDownload, bool reqFromAutoRefreshAndDownload)
        {
            // The chosen name is cleaned before it is used as a file or folder name.
            fileOrFolderName = Utils.RemoveIllegalCharsForFileFolderName(fileOrFolderName);

            long fileSize = 0;
            // A file whose download is still running is not started again.
            if (!_dtAllDownloadsFilled || _htDWorkers.ContainsKey(fileId))
            {
                return;
            }

            // The id must be in the table, because the code indexes the first match without a
            // check.
            var rows = _dtAllDownloads.Select("FileId = '" + fileId + "'");
            var row = rows[0];

            var serverIP = row["ServerIP"].ToString();
            var fileExt = row["FileExt"].ToString();
            long.TryParse(row["OrgSizeBytes"].ToString(), out fileSize);

            var oServer = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[serverIP];

            string downloadedBy = "";
            // The first server row with this IP supplies the user name that is recorded as the
            // downloader.
            var onlineServers = Common.TblServers.Select("ServerIP='" + serverIP + "'");
            foreach (DataRow rwServer in onlineServers)
            {
                downloadedBy = rwServer["Username"].ToString();
                break;
            }
            var port = oServer.Port;
            var passKey = oServer.PassKey;
            // The server stores each upload as its trimmed FileId followed by "._zip". For
            // example, FileId 42 is fetched as "42._zip".
            var serverFileName = row["FileId"].ToString().Trim() + "._zip";
            // The size in KB picks how many parallel connections the transfer uses, through
            // Common.GetNumberOfConnection.
            var zipSize = int.Parse(row["SizeKB"].ToString());
            var tempDownloadPath = Common.GetTempFile();



            //check if already file in grid is selected, show another one
            if (!reqFromAutoRefreshAndDownload && DGViewFiles.SelectedRows.Count == 1 &&
                DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() != fileId)
            {
                var gridRowIndex = -1;
                var gridRow = DGViewFiles.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["FileId"].Value.ToString().Equals(fileId)).First();
                gridRowIndex = gridRow.Index;
                this.Invoke(new MethodInvoker(() =>
                             {
                                 DGViewFiles.Rows[gridRowIndex].Selected = true;
                             }));
            }

            //Show Progress Panel
            if (!reqFromAutoRefreshAndDownload)
            {
                DoProgressPanelInitializing_Settings();
                pnlProgress.BringToFront();
            }

            // Checked synchronously before any worker exists. A file that is gone loses its row,
            // and only user requests get told about it.
            var isFileAvailable = oServer.CheckFileAvailable(fileId);
            if (!isFileAvailable)
            {
                if (!reqFromAutoRefreshAndDownload)
                {
                    KryptonMessageBox.Show(this, "This file is deleted.", Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                var deletedRow = _dtAllDownloads.AsEnumerable().Where(r => r.Field<string>("FileId") == fileId).ToList();
                foreach (var r in deletedRow.ToList())
                {
                    r.Delete();
                }
                _dtAllDownloads.AcceptChanges();
                return;
            }


            //Set Worker
            var downloadStartedAtTime = DateTime.Now.ToString("HH:mm:ss");
            BackgroundWorker worker = new BackgroundWorker();
            // DownloadFile returned at its start if fileId was present, so Add does not throw.
            _htDWorkers.Add(fileId, worker);
            // Cancellation must be on, or CancelAsync from cmdCancelDownload_Execute would throw.
            // Progress reporting must be on for every ReportProgress call in DoWork.
            worker.WorkerSupportsCancellation = true;
            worker.WorkerReportsProgress = true;
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
                (object ss, RunWorkerCompletedEventArgs eArg) =>
                {

                    // Only a cancelled run, or one whose transfer threw, deletes the temp archive
                    // here. A successful extraction deletes it itself, and a failed extraction
                    // leaves it in place. The row goes back to "Available to Download" at 0 so it
                    // can be started again.
                    if (eArg.Cancelled || eArg.Error != null)
                    {
                        try
                        {
                            System.IO.File.Delete(tempDownloadPath);
                        }
                        catch
                        {
                          
                        }
                        row["DownloadStatus"] = "Available to Download";
                        row["DownloadPercent"] = 0;
                        cmdDownloadFile.Enabled = true;
                        pnlNotesList.BringToFront();
                        pnlNotesTxtBox.Visible = true;
                        if (eArg.Error != null)
                            KryptonMessageBox.Show(this, eArg.Error.Message, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Runs for every outcome, so the file can be downloaded again.
                    // Hashtable.Remove does nothing if the progress callback already removed the
                    // key on cancel.
                    cmdCancelDownload.Enabled = false;
                    _htDWorkers.Remove(fileId);
                });


            worker.DoWork += new DoWorkEventHandler(
                (object ss, DoWorkEventArgs eArg) =>
                {
                    // The transfer uses the server's port plus one and its pass key. The client is
                    // disposed when DoWork leaves this block, including after errors.
                    using (FileTransferClient ftClient = new FileTransferClient(serverIP, port + 1, passKey))
                    {
                        // Each progress event is posted to the UI thread. The row's status and
                        // percent update there, and the side panel only updates while this file's
                        // row is selected.
                        ftClient.ReportProgress += new Action<FileTransferEventArgs>((t) =>
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                // A pending cancel is seen here on the next progress tick. The row
                                // goes back to available and the transfer client is told to
                                // cancel.
                                if (worker.CancellationPending)
                                {
                                    cmdCancelDownload.Enabled = false;
                                    _htDWorkers.Remove(fileId);

                                    row["DownloadStatus"] = "Available to Download";
                                    row["DownloadPercent"] = 0;
                                    ftClient.Cancel();
                                    eArg.Result = fileId;
                                    eArg.Cancel = true;

                                    worker.Dispose();
                                    return;
                                }

                                row["DownloadStatus"] = "Downloading...";
                                row["DownloadPercent"] = t.ProgressValue;

                                if (DGViewFiles.SelectedRows.Count == 1 &&
                                    DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() == fileId)
                                {
                                    DoProgressPanelDownloading_Settings(downloadStartedAtTime);
                                    prgTransfer.Value = t.ProgressValue;
                                    lblProgressCompleted.Text = t.ProgressValue.ToString() + " %";
                                    lblProgressPanelUploadSpeed.Text = t.GetTransferSpeedString() + "/Sec";
                                }
                            }));
                        });

                        ftClient.Disconnected += new EventHandler((s, ee) =>
                        {
                        });
                        ftClient.DownloadFailed += new Action<FileTransferClient, string>((s, error) =>
                        {
                        });
                        // When the client reports that it has completed, a download note is added
                        // on the server. Any error from that call is swallowed.
                        ftClient.DownloadCompleted += new Action<IFileTransfer, string>((s, file) =>
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (ftClient.IsCompleted)
                                {
                                    try
                                    {
                                        oServer.AddAutoDownloadNote(downloadedBy, fileId);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }));
                        });
                        ftClient.RenameFile += new EventHandler<RenameFileEventArgs>((s, ee) =>
                        {
                            // Every rename query from the client is answered with true.
                            ee.RenameFile = true;
                        });

                        int connectionsCount = Common.GetNumberOfConnection(zipSize);
                        // The code after this call treats the transfer as finished when it
                        // returns. It checks for a cancel first and then reads the temp file.
                        ftClient.Download(tempDownloadPath, serverFileName, connectionsCount, false);

                        // A cancel that arrived during the transfer skips extraction.
                        // RunWorkerCompleted then deletes the temp file.
                        if (worker.CancellationPending)
                        {
                            eArg.Result = fileId;
                            eArg.Cancel = true;
                            return;
                        }

                        var targetFolder = downloadFolder;
                        var folderReady = true;
                        // A folder download extracts into a new subfolder named after the chosen
                        // name. Because the name is reassigned each time it collides, suffixes
                        // pile up: "Docs", then "Docs(1)", then "Docs(1)(2)". A file download
                        // extracts straight into downloadFolder.
                        if (fileExt.ToLower() == ".folder")
                        {
                            targetFolder = Path.Combine(downloadFolder, fileOrFolderName);
                            int folderIndex = 1;
                            while (Directory.Exists(targetFolder))
                            {
                                fileOrFolderName = fileOrFolderName + "(" + folderIndex++ + ")";
                                targetFolder = Path.Combine(downloadFolder, fileOrFolderName);
                            }

                            try
                            {
                                Directory.CreateDirectory(targetFolder);
                            }
                            catch
                            {
                                folderReady = false;
                                // If the folder cannot be created, the row is marked "Uncompress
                                // Error" and extraction is skipped. The temp archive stays where
                                // it is.
                                worker.ReportProgress(100, "Uncompress Error");
                            }
                        }

                        var savedFileName = "";
                        if (folderReady)
                        {
                            // Posted to the UI thread, so the panel switches to the uncompress
                            // layout without blocking the worker.
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                DoProgressPanelUncompressing_Settings();
                                prgTransfer.Value = 0;
                            }));
                            // ReportProgress raises ProgressChanged on the UI thread, and the
                            // string becomes the row's status.
                            worker.ReportProgress(0, "Uncompressing...");

                            // Only a wrong password loops back to read the archive again, with a
                            // new password. Success, a cancelled password prompt and any other
                            // error all leave the loop.
                            while (true)
                            {
                                try
                                {
                                    int progressValue = 0;
                                    int progress2MaxFactor = 0;
                                    int totalEntriesToProcess = 0;

                                    using (ZipFile zip = ZipFile.Read(tempDownloadPath))
                                    {
                                        zip.UseUnicodeAsNecessary = true;
                                        // This count includes directory entries, and it is the
                                        // denominator for every percentage below.
                                        totalEntriesToProcess = zip.EntryFileNames.Count;
                                        zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>((s, epea) =>
                                        {
                                            // Counts finished entries and reports a floored
                                            // percentage, capped at 100. For example, 3 of 8
                                            // entries gives 0.375 and so 37.
                                            if (epea.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
                                            {
                                                try
                                                {
                                                    progressValue++;
                                                    decimal ratio = (decimal)progressValue / totalEntriesToProcess;
                                                    int percent = (int)(ratio * 100);
                                                    if (percent > 100)
                                                    {
                                                        percent = 100;
                                                    }
                                                    worker.ReportProgress(percent, "Uncompressing...");

                                                    this.BeginInvoke(new MethodInvoker(() =>
                                                    {
                                                        if (DGViewFiles.SelectedRows.Count == 1 &&
                                                            DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() == fileId)
                                                        {
                                                            // Sets progressBar2 back to the maximum-of-1 marker,
                                                            // so that the next entry's first bytes event sizes
                                                            // the bar for that entry.
                                                            progressBar2.Value = progressBar2.Maximum = 1;
                                                        }
                                                    }));
                                                }
                                                catch (Exception ex)
                                                {
                                                    string logText = DateTime.Now.ToString() + Environment.NewLine + "Error in Uncompress (Extracting_AfterExtractEntry), Error Message: " + ex.Message + Environment.NewLine
                                                        + "Stack Trace" + Environment.NewLine + ex.StackTrace;
                                                    Program.AddLog(logText);
                                                }
                                            }
                                            else if (epea.EventType == ZipProgressEventType.Extracting_EntryBytesWritten)
                                            {
                                                try
                                                {
                                                    this.BeginInvoke(new MethodInvoker(() =>
                                                    {
                                                        if (DGViewFiles.SelectedRows.Count == 1 &&
                                                            DGViewFiles.SelectedRows[0].Cells[FileId.Name].Value.ToString() == fileId)
                                                        {
                                                            prgTransfer.Minimum = 0;
                                                            prgTransfer.Step = 1;
                                                            prgTransfer.Maximum = totalEntriesToProcess;
                                                            prgTransfer.Value = progressValue;
                                                            decimal ratio = (decimal)progressValue / totalEntriesToProcess;
                                                            decimal percent = ratio * 100;
                                                            lblProgressHeading.Text = "Uncompressing...";
                                                            lblProgressCompleted.Text = ((int)percent).ToString() + " %";
                                                            lblCompressProgressFileName.Text = epea.CurrentEntry.FileName;
                                                            lblCompressTotalItems.Text = totalEntriesToProcess.ToString();
                                                            lblCompressCurrentItemNum.Text = (progressValue + 1).ToString();
                                                            lblCompressItemsRemaining.Text = (totalEntriesToProcess - (progressValue + 1)).ToString();
                                                            lblCompressProgressStartedAt.Text = downloadStartedAtTime;

                                                            // ProgressBar values are ints, so a large entry is
                                                            // halved until its size fits, and the number of
                                                            // halvings is kept as a shift. For example,
                                                            // 6,000,000,000 bytes becomes 3,000,000,000 and then
                                                            // 1,500,000,000 with a shift of 2. Then
                                                            // 3,000,000,000 bytes written shows as 750,000,000.
                                                            if (progressBar2.Maximum == 1)
                                                            {
                                                                long totalBytes = epea.TotalBytesToTransfer;
                                                                long maxValue = int.MaxValue;
                                                                progress2MaxFactor = 0;
                                                                while (totalBytes > maxValue)
                                                                {
                                                                    totalBytes /= 2;
                                                                    progress2MaxFactor++;
                                                                }
                                                                if ((int)totalBytes < 0)
                                                                {
                                                                    totalBytes *= -1;
                                                                }
                                                                progressBar2.Maximum = (int)totalBytes;
                                                            }

                                                            int bytesValue = (int)(epea.BytesTransferred >> progress2MaxFactor);
                                                            // Clamped to the maximum, because the bar throws
                                                            // when Value is above Maximum.
                                                            progressBar2.Value = bytesValue >= progressBar2.Maximum ? progressBar2.Maximum : bytesValue;
                                                        }
                                                    }));
                                                }
                                                catch (Exception ex)
                                                {
                                                    string logText = DateTime.Now.ToString() + Environment.NewLine + "Error in Uncompress (Extracting_EntryBytesWritten), Error Message: " + ex.Message + Environment.NewLine
                                                        + "Stack Trace" + Environment.NewLine + ex.StackTrace;
                                                    Program.AddLog(logText);
                                                }
                                            }
                                        });

                                        // On the first attempt the password is empty, and
                                        // encrypted entries then raise BadPasswordException.
                                        if (!string.IsNullOrEmpty(password))
                                        {
                                            zip.Password = password;
                                        }

                                        foreach (ZipEntry entry in zip.EntriesSorted)
                                        {
                                            if (entry.IsDirectory)
                                            {
                                                // Directory entries are checked against the target
                                                // folder before extraction. A path that leaves the
                                                // folder ends the run with an IOException, which the
                                                // general catch turns into "Uncompress Error".
                                                if (!IsPathInsideFolder(targetFolder, entry.FileName))
                                                {
                                                    throw new IOException("Archive entry '" + entry.FileName + "' points outside the target folder.");
                                                }
                                                entry.Extract(targetFolder);
                                            }
                                            else
                                            {
                                                var entryPath = Path.Combine(targetFolder, entry.FileName);
                                                var entryName = entry.FileName;
                                                // For a single-file download, every file entry is
                                                // renamed to the chosen name plus the stored
                                                // extension. For example, "Report" with ".pdf"
                                                // becomes "Report.pdf".
                                                if (fileExt.ToLower() != ".folder")
                                                {
                                                    entryName = fileOrFolderName + fileExt;
                                                    entry.FileName = entryName;
                                                    entryPath = Path.Combine(targetFolder, entryName);
                                                }

                                                int fileIndex = 1;
                                                // A name that collides gets a counter:
                                                // "Report(1).pdf", then "Report(2).pdf". The base is
                                                // always entry.FileName, so suffixes do not pile up.
                                                // For entries in subfolders, the entry's directory
                                                // part is kept.
                                                while (File.Exists(entryPath))
                                                {
                                                    var newName = Path.GetFileNameWithoutExtension(entry.FileName);
                                                    newName = newName + "(" + fileIndex++ + ")";
                                                    newName += Path.GetExtension(entry.FileName);
                                                    var entryDir = Path.GetDirectoryName(entry.FileName);
                                                    entryName = Path.Combine(entryDir, newName);
                                                    entryPath = Path.Combine(targetFolder, entryName);
                                                }

                                                // The containment check runs on the final name,
                                                // after renaming and collision handling, just before
                                                // extraction.
                                                if (!IsPathInsideFolder(targetFolder, entryName))
                                                {
                                                    throw new IOException("Archive entry '" + entryName + "' points outside the target folder.");
                                                }

                                                // Extract writes to the entry's FileName, so
                                                // assigning it here is what makes the renamed path
                                                // take effect.
                                                entry.FileName = entryName;
                                                entry.Extract(targetFolder);
                                                if (fileExt.ToLower() != ".folder")
                                                {
                                                    // For a single-file download, the last extracted
                                                    // file's name becomes the saved name sent back to
                                                    // the row.
                                                    savedFileName = entryName;
                                                }
                                            }
                                        }

                                        worker.ReportProgress(100, "Uncompressing...");
                                    }

                                    if (fileExt.ToLower() == ".folder")
                                    {
                                        // A string starting with "|" carries the result as
                                        // "|name|path". ProgressChanged splits it to mark the row
                                        // "Saved As name" and store the path.
                                        worker.ReportProgress(100, "|" + fileOrFolderName + "|" + targetFolder);
                                        if (showFileOrFolderAfterDownload)
                                        {
                                            // Opens the result with its shell association straight
                                            // from the worker thread, but only when the user asked
                                            // to see it after download.
                                            Process.Start(targetFolder);
                                        }
                                    }
                                    else
                                    {
                                        var savedFilePath = Path.Combine(targetFolder, savedFileName);
                                        worker.ReportProgress(100, "|" + savedFileName + "|" + savedFilePath);
                                        if (showFileOrFolderAfterDownload)
                                        {
                                            Process.Start(savedFilePath);
                                        }
                                    }

                                    try
                                    {
                                        // The temp archive is only deleted on this success path.
                                        // Failed extractions leave it in place.
                                        File.Delete(tempDownloadPath);
                                    }
                                    catch
                                    {
                                    }
                                    break;
                                }
                                catch (BadPasswordException)
                                {
                                    var passDialogueCanceled = false;
                                    // Invoke blocks the worker until the password dialog closes on
                                    // the UI thread. OK stores the new password for the next pass
                                    // through the loop.
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        using (Dialogs.frmAskUserPswd dlg = new Dialogs.frmAskUserPswd(this))
                                        {
                                            DialogResult result = dlg.ShowDialog(DALTENIA.frmMain.instance);
                                            if (result == System.Windows.Forms.DialogResult.OK)
                                            {
                                                password = dlg.Password;
                                            }
                                            else
                                            {
                                                passDialogueCanceled = true;
                                            }
                                        }
                                    }));

                                    if (!passDialogueCanceled)
                                    {
                                        continue;
                                    }

                                    // If the prompt is cancelled, the row ends as "Invalid
                                    // Password" and the loop stops.
                                    worker.ReportProgress(100, "Invalid Password");
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    // Any other error is logged, the row is marked "Uncompress
                                    // Error", and the error panel shows the message with its Retry
                                    // and Delete buttons hidden.
                                    string logText = DateTime.Now.ToString() + Environment.NewLine + "Error in Uncompress, Error Message: " + ex.Message + Environment.NewLine
                                        + "Stack Trace" + Environment.NewLine + ex.StackTrace;
                                    Program.AddLog(logText);
                                    var err = ex.Message;
                                    worker.ReportProgress(100, "Uncompress Error");
                                    this.BeginInvoke(new MethodInvoker(() =>
                                    {
                                        pnlProgressErr.Location = new Point(pnlProgressErr.Location.X, 40);
                                        txtProgressErr.Text = "Error Details:" + Environment.NewLine + err;
                                        pnlProgressContent.Visible = false;
                                        pnlProgressErr.Visible = true;
                                        lblProgressHeading.Text = "Uncompress Error";
                                        btnProgressErrDelete.Visible = btnProgressErrRetry.Visible = false;
                                    }));
                                    break;
                                }
                            }
                        }
                    }
                });


            // Raised on the UI thread for every ReportProgress call in DoWork. A "|name|path"
            // state records the finished download. Any other state is copied into the row as its
            // status along with the percentage.
            worker.ProgressChanged += new ProgressChangedEventHandler(
                (object ss, ProgressChangedEventArgs eArg) =>
                {
                   
                   try
                    {
                      
                        var userState = eArg.UserState.ToString();

                       


                        if (userState.StartsWith("|"))
                        {
                            // RemoveEmptyEntries drops the empty piece before the leading "|".
                            // "|Report.pdf|<folder>\Report.pdf" therefore gives the name at index
                            // 0 and the path at index 1.
                            var rowData = userState.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            var curFileName = rowData[0].ToString();
                            var curFullPath = rowData[1].ToString();
                            // DownloadPercent is not set here. The ReportProgress(100,
                            // "Uncompressing...") call just before has already left it at 100,
                            // which LoadNotes needs to treat the file as downloaded.
                            row["DownloadStatus"] = "Saved As " + curFileName;
                            row["FullPath"] = curFullPath;
                            // Recording the download locally lets CheckFileAlreadyDownloadedLocal
                            // restore this row's "Saved As" status on later loads.
                            Common.AddNewDownloadLocal(fileId, curFileName, curFullPath);
                            CheckReloadNotesNeeded(fileId, false);
                        }
                        else
                        {
                            row["DownloadStatus"] = userState;
                            row["DownloadPercent"] = eArg.ProgressPercentage;
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        string logText = DateTime.Now.ToString() + Environment.NewLine + "Error in (Downloads) worker.ProgressChanged, Error Message: " + ex.Message + Environment.NewLine
                            + "Stack Trace" + Environment.NewLine + ex.StackTrace;
                        Program.AddLog(logText);

                    }
                });


            #region Download
            // Only user requests switch the commands. Auto-downloads leave Cancel and Download to
            // the selection logic.
            if (!reqFromAutoRefreshAndDownload)
            {
                cmdCancelDownload.Enabled = true;
                cmdDownloadFile.Enabled = false;

            }

            worker.RunWorkerAsync();
            #endregion
        }

       
        #endregion

        /// <summary>
        /// Returns true only if relativePath, combined with folder, stays inside folder once ".."
        /// parts are resolved. For example, with folder "C:\D", "..\x" resolves to "C:\x" and
        /// fails. The trailing separator stops "C:\D2\x" from passing as inside "C:\D". An empty
        /// folder means the current directory.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string relativePath)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            // If relativePath is absolute, Path.Combine returns it unchanged, so it is still
            // compared against the base folder.
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            // The prefix check ignores case, to match how Windows paths compare.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The splitter position is saved to the settings on every move. SetDefaultSettings
        /// reapplies it on each Showing.
        /// </summary>
        private void krSplt1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            DALTENIA.Properties.Settings.Default.DownloadsPageSplitterDistance = krSplt1.SplitterDistance;
            DALTENIA.Properties.Settings.Default.Save();
        }

        private void DGViewFiles_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Joins eight column widths with ":", in the order server, name, ext, size, uploaded by,
        /// uploaded on, progress and status. The designer widths give
        /// "100:100:48:60:100:100:55:180".
        /// </summary>
        internal string GetGridColumnsWidth()
        {
            String gridColumnsWidth = "";
            gridColumnsWidth = colServerName.Width + ":" + FileName.Width + ":" + FileExt.Width + ":"
                + FileSize.Width + ":" + UploadedBy.Width + ":" +
                colUploadedOn.Width + ":" + colDownloadProgress.Width + ":" +
                colDownloadStatus.Width;
            return gridColumnsWidth;
        }

        /// <summary>
        /// Returns "True:" or "False:" followed by the active expand button's name, or by "none".
        /// For example, "True:expGrid". SetDefaultSettings parses this format back.
        /// </summary>
        internal string GetMaxModeSetting()
        {
            string maximizedMode = "";
            maximizedMode = _isMaximizedMode + ":";
            if (_activeExpandedButton != null)
            {
                maximizedMode += _activeExpandedButton.Name;
            }
            else
            {
                maximizedMode += "none";
            }
            return maximizedMode;
        }

        /// <summary>
        /// Reapplies the saved layout. A positive splitter distance is applied, a saved maximized
        /// side is re-created by checking its button and calling its click handler, and the first
        /// seven saved column widths are restored.
        /// </summary>
        private void SetDefaultSettings()
        {
            if (DALTENIA.Properties.Settings.Default.DownloadsPageSplitterDistance > 0)
            {
                krSplt1.SplitterDistance = DALTENIA.Properties.Settings.Default.DownloadsPageSplitterDistance;
            }

            String strMaximizedMode = DALTENIA.Properties.Settings.Default.DownloadsPageMaxMode;
            var strTransactionLogMaximizedMode = DALTENIA.Properties.Settings.Default.UploadsPageMaxMode;
           
            if (!String.IsNullOrEmpty(strMaximizedMode))
            {
                // The format is the one GetMaxModeSetting writes. bool.Parse reads the "True" or
                // "False" part, and the second part names the button to check.
                var maxSetting = strMaximizedMode.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                bool maxMode = bool.Parse(maxSetting[0]);
                var btnTag = maxSetting[1];

                if (maxMode)
                {
                    if (btnTag == expGrid.Name)
                    {
                        expGrid.Checked = true;
                        expGrid_Click(null, null);
                    }
                    else if (btnTag == expNotes.Name)
                    {
                        expNotes.Checked = true;
                        expNotes_Click(null, null);
                    }
                }
            }

          

            String gridColumnsWidth = DALTENIA.Properties.Settings.Default.DownloadsPageGridColumnsWidth;
            if (!String.IsNullOrEmpty(gridColumnsWidth))
            {
                // Only indexes 0 to 6 are applied. The status column at index 7 is sized by Fill,
                // so its saved width is skipped.
                var colWidthArr = gridColumnsWidth.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                colServerName.Width = int.Parse(colWidthArr[0]);
                FileName.Width =  int.Parse( colWidthArr[1]);
                FileExt.Width = int.Parse(colWidthArr[2]);
                FileSize.Width = int.Parse(colWidthArr[3]);
                UploadedBy.Width = int.Parse(colWidthArr[4]);
                colUploadedOn.Width = int.Parse(colWidthArr[5]);
                colDownloadProgress.Width = int.Parse(colWidthArr[6]);
            }
        }

        /// <summary>
        /// A double-click on an available row opens the download dialog, and one on a row saved at
        /// 100 percent opens its properties. A header double-click has row index -1, so reading its
        /// cells throws, and the catch just returns.
        /// </summary>
        private void DGViewFiles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var curStatus = "";
            var progressVal = 0;
            try
            {
                curStatus = DGViewFiles.Rows[e.RowIndex].Cells[colDownloadStatus.Name].Value.ToString();
                progressVal = 0;
                int.TryParse(DGViewFiles.Rows[e.RowIndex].Cells[colDownloadProgress.Name].Value.ToString(), out progressVal);
            }
            catch
            {
                return;
            }

            if (curStatus == "Available to Download")
            {
                var fileName = DGViewFiles.Rows[e.RowIndex].Cells[FileName.Name].Value.ToString();
                var fileExt = DGViewFiles.Rows[e.RowIndex].Cells[FileExt.Name].Value.ToString();
                var fileId = DGViewFiles.Rows[e.RowIndex].Cells[FileId.Name].Value.ToString();
                using (Dialogs.frmDownloadFile dlg = new Dialogs.frmDownloadFile(fileName, fileExt))
                {

                    DialogResult result = dlg.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        var downloadFolder = dlg.DownloadFolder;
                        var fileOrFolderName = dlg.FileOrFolderName;
                        var showFile = dlg.ShowAfterDownload;

                        DownloadFile(fileId, "", downloadFolder, fileOrFolderName, showFile, false);
                    }
                }
            }
            else if (curStatus.StartsWith("Saved As ") & progressVal == 100)
            {
                var fileId = DGViewFiles.Rows[e.RowIndex].Cells[FileId.Name].Value.ToString();
                if (fileId != "")
                {
                    var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                    if (rowSearch.Count() == 1)
                    {
                        string FullPath = rowSearch[0]["FullPath"].ToString();
                        var FileName = rowSearch[0]["FileName"].ToString();
                        var FileExt = rowSearch[0]["FileExt"].ToString();
                        if (FullPath != "")
                            using (Dialogs.frmFileProperties dlg = new Dialogs.frmFileProperties(FileName, FileExt, FullPath))
                            {
                                dlg.ShowDialog();
                            }
                    }

                }
            }
        }

        /// <summary>
        /// Builds a context menu for the row under the pointer. Available rows get a working
        /// Download item, and rows saved at 100 percent get Open, Show in Explorer and Properties.
        /// Rows in any other status, and clicks below the last row, get no menu.
        /// </summary>
        private void DGViewFiles_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu cm = new ContextMenu();
                var currentMouseOverRow = DGViewFiles.HitTest(e.X, e.Y).RowIndex;

                if (currentMouseOverRow >= 0)
                {
                    var curStatus = DGViewFiles.Rows[currentMouseOverRow].Cells[colDownloadStatus.Name].Value.ToString();
                    int progressVal = 0;
                    int.TryParse(DGViewFiles.Rows[currentMouseOverRow].Cells[colDownloadProgress.Name].Value.ToString(), out progressVal);
                    
                    if (curStatus == "Available to Download")
                    {
                        MenuItem menuItem1 = new MenuItem("Download");
                        menuItem1.Click += delegate(Object s, EventArgs ea)
                        {
                            var fileName = DGViewFiles.Rows[currentMouseOverRow].Cells[FileName.Name].Value.ToString(); 
                            var fileExt= DGViewFiles.Rows[currentMouseOverRow].Cells[FileExt.Name].Value.ToString(); 
                            var fileId = DGViewFiles.Rows[currentMouseOverRow].Cells[FileId.Name].Value.ToString(); 
                            using (Dialogs.frmDownloadFile dlg = new Dialogs.frmDownloadFile(fileName, fileExt)) 
                            {
                           
                                DialogResult result = dlg.ShowDialog();
                                if (result == System.Windows.Forms.DialogResult.OK)
                                {
                                    var downloadFolder = dlg.DownloadFolder;
                                    var fileOrFolderName = dlg.FileOrFolderName;
                                    var showFile = dlg.ShowAfterDownload;

                                    DownloadFile(fileId, "", downloadFolder, fileOrFolderName, showFile, false);
                                }
                            }
                        };

                        MenuItem menuItem2 = new MenuItem("-");
                        MenuItem menuItem3 = new MenuItem("Copy File Name");
                        menuItem3.Click += delegate(Object s, EventArgs ea)
                        {
                            string curText = DGViewFiles.Rows[currentMouseOverRow].Cells[FileName.Name].Value.ToString(); 
                            Clipboard.SetDataObject(curText,false);
                        };

                        MenuItem menuItem4 = new MenuItem("-");
                        MenuItem menuItem5 = new MenuItem("Open");
                        menuItem5.Enabled = false;
                        MenuItem menuItem6 = new MenuItem("Properties");
                        menuItem6.Enabled = false;

                        cm.MenuItems.Add(menuItem1);
                        cm.MenuItems.Add(menuItem2);
                        cm.MenuItems.Add(menuItem3);
                        cm.MenuItems.Add(menuItem4);
                        cm.MenuItems.Add(menuItem5);
                        cm.MenuItems.Add(menuItem6);


                        cm.Show(DGViewFiles, new Point(e.X, e.Y));

                    }
                    else if (curStatus.StartsWith("Saved As ") & progressVal == 100)
                    {
                        MenuItem menuItem1 = new MenuItem("Download");
                        menuItem1.Enabled = false;

                        MenuItem menuItem2 = new MenuItem("-");
                        MenuItem menuItem3 = new MenuItem("Copy File Name");
                        menuItem3.Click += delegate(Object s, EventArgs ea)
                        {
                            string curText = DGViewFiles.Rows[currentMouseOverRow].Cells[FileName.Name].Value.ToString();
                            Clipboard.SetDataObject(curText, false);
                        };

                        MenuItem menuItem4 = new MenuItem("-");
                        MenuItem menuItem5 = new MenuItem("Open");
                        menuItem5.Click += delegate(Object s, EventArgs ea)
                        {
                            // Open acts on the selected row. CellMouseDown has already selected
                            // the right-clicked row before this menu appears.
                            cmdOpenFile_Execute(null, null);
                        };

                        MenuItem menuItem6 = new MenuItem("Show in Explorer");
                        menuItem6.Click += delegate(Object s, EventArgs ea)
                        {
                            ShowFileInFolderAndSelect();
                        };

                        MenuItem menuItem7 = new MenuItem("Properties");
                        menuItem7.Click += delegate(Object s, EventArgs ea)
                        {
                            var fileId = DGViewFiles.Rows[currentMouseOverRow].Cells[FileId.Name].Value.ToString();
                            if (fileId != "")
                            {
                                var rowSearch = _dtAllDownloads.Select("FileId='" + fileId + "'");
                                if (rowSearch.Count() == 1)
                                {
                                    string FullPath = rowSearch[0]["FullPath"].ToString();
                                    var FileName = rowSearch[0]["FileName"].ToString();
                                    var FileExt = rowSearch[0]["FileExt"].ToString();
                                    if (FullPath != "")
                                        using (Dialogs.frmFileProperties dlg = new Dialogs.frmFileProperties(FileName, FileExt, FullPath))
                                        {
                                            dlg.ShowDialog();
                                        }
                                }

                            }
                        };

                        cm.MenuItems.Add(menuItem1);
                        cm.MenuItems.Add(menuItem2);
                        cm.MenuItems.Add(menuItem3);
                        cm.MenuItems.Add(menuItem4);
                        cm.MenuItems.Add(menuItem5);
                        cm.MenuItems.Add(menuItem6);
                        cm.MenuItems.Add(menuItem7);


                        cm.Show(DGViewFiles, new Point(e.X, e.Y));
                    }
                }

            }
        }

        /// <summary>
        /// Right-clicking a cell selects its row and makes it current, so the context menu and the
        /// ribbon commands act on the row under the pointer.
        /// </summary>
        private void DGViewFiles_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DGViewFiles.CurrentCell = DGViewFiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                DGViewFiles.Rows[e.RowIndex].Selected = true;
                DGViewFiles.Focus();
            }
        }

        /// <summary>
        /// When auto-download checking is on, the saved minutes are converted to milliseconds and
        /// the timer is started. For example, 5 minutes gives 300000. Otherwise the timer is
        /// stopped.
        /// </summary>
        internal void ResetAutoDownloadTimer()
        {

            if (DALTENIA.Properties.Settings.Default.AutoDownloadCheck)
            {
                int intervalAsMilSeconds = DALTENIA.Properties.Settings.Default.AutoDownloadCheckMinutes * 60 * 1000;
                this.timerAutoDownload.Interval = intervalAsMilSeconds;
                this.timerAutoDownload.Enabled = true;
                
            }
            else
            {
                this.timerAutoDownload.Enabled = false;
            }
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog. Each formatting
        /// or parsing failure is written to the log instead.
        /// </summary>
        private void DGViewFiles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            string logText = DateTime.Now.ToString() + Environment.NewLine + "Error in Downloads DGViewFiles_DataError, Error Message: " + e.Exception.Message + Environment.NewLine
                + "Stack Trace" + Environment.NewLine + e.Exception.StackTrace;
            Program.AddLog(logText);
        }

        /// <summary>
        /// Moving the splitter by -2 and then +2 ends at the same distance while making the split
        /// container lay out again after a resize. This is skipped while the main form is
        /// minimized.
        /// </summary>
        private void KrDownloadsPage_Resize(object sender, EventArgs e)
        {
            if (DALTENIA.frmMain.instance.WindowState != FormWindowState.Minimized)
            {
                this.krSplt1.SplitterDistance = this.krSplt1.SplitterDistance - 2;
                this.krSplt1.SplitterDistance = this.krSplt1.SplitterDistance + 2;
            }
        }
    }
}
