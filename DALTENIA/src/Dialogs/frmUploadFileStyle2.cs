/*
 * Runs a modal upload dialog. The user picks files and folders, a target server that is online,
 * who may download, a pin, contacts, a note and a password, and the caller reads these back
 * through the internal properties after the dialog returns OK. The constructor clears the static
 * contact state, keeps the caller's path list and calls LoadDefaults. LoadDefaults scans the paths
 * on a background worker to fill the grid and byte total, fills the server combo, requests a pin
 * in the background, and seeds the selected-users table for the chosen server. The open-file
 * dialog, drag-drop, AddNewFiles and the Delete key change the path list, and each change is
 * followed by a full rescan. Accept closes only when IsValid passes, and every close clears the
 * main form's UploadsFormBeingShown flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using DALTENIA.DAC;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// DialogBase supplies kryptonPanel, which InitializeComponent fills, and ShowErrorMsg, which
    /// validation and scan errors use.
    /// </summary>
    public class frmUploadFileStyle2 : DialogBase
    {

        /// <summary>
        /// Shared by every instance of this dialog; the constructor resets it.
        /// </summary>
        internal static ListBox.ObjectCollection FrmSelGroups_Users;
        
        /// <summary>
        /// Set to 0 at the start of each MakeFilesGrid call. It takes the scanned total only when
        /// the current worker completes without error.
        /// </summary>
        private long sizeOfAllFilesInBytes = 0;
        /// <summary>
        /// Holds the most recently started scan worker. The progress and completion handlers
        /// compare their sender with it and drop results from older scans that are still running.
        /// </summary>
        private BackgroundWorker filesWorker;
        /// <summary>
        /// This is the caller's list object itself, not a copy, so paths added or removed here are
        /// also seen by whoever passed it in.
        /// </summary>
        internal List<string> _filesLst;
        /// <summary>
        /// Static, like FrmSelGroups_Users, so it is shared by every open instance.
        /// InitTblSelectedUsers rebuilds it with columns UserId and UserName for each server, and
        /// RefreshUsersList reads it.
        /// </summary>
        internal static System.Data.DataTable TblSelectedUsers;

        #region INTERNAL

        /// <summary>
        /// Stays 0 while a scan is still running or after a scan fails, so callers should read it
        /// only after the grid has loaded.
        /// </summary>
        internal long SizeOfAllFilesInBytes
        {
            get
            {
                return sizeOfAllFilesInBytes;
            }
        }
        /// <summary>
        /// The Value of each combo item is the ServerIP column that BindServersCmb stored.
        /// </summary>
        internal string  ServerIP
        {
            get
            {
                try
                {
                    // A null SelectedItem (no online server) or an item of another type throws
                    // here and yields "", which callers treat as "no server".
                    return ((frmListBase.ListItem)this.cmbServer.SelectedItem).Value.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Returns the ServerName text stored in the selected combo item, or "" under the same
        /// failure as ServerIP.
        /// </summary>
        internal string  ServerName
        {
            get
            {
                try 
                {
                    return ((frmListBase.ListItem)this.cmbServer.SelectedItem).Text.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Can be "" when no server is selected or the server reported an error. IsValid blocks
        /// Accept while it still shows the request placeholder.
        /// </summary>
        internal string  AccessPin
        {
            get
            {
                return this.lblPin.Text.Trim();
            }
        }
        /// <summary>
        /// IsValid refuses Accept while this is blank, so after OK it is never empty.
        /// </summary>
        internal string  FileName_DB
        {
            get
            {
                return this.txtUploadFileName.Text.Trim();
            }
        }
        /// <summary>
        /// txtUploadFileExt is disabled in the designer, so only MakeFilesGrid sets it: ".folder",
        /// a file's extension with its leading dot, or "" for a file without one.
        /// </summary>
        internal string  FileExt_DB
        {
            get
            {
                return this.txtUploadFileExt.Text.Trim();
            }
        }
        internal string  UploadPassword
        {
            get
            {
                return this.txtAdd_Password.Text.Trim();
            }
        }

	    /// <summary>
	    /// The checkbox is checked in the designer, so this starts out true.
	    /// </summary>
	    internal bool  SendEmailToContacts
	    {
            get
            {
                return this.chkAdd_SendEmailToContacts.Checked;
            }
	    }
	    internal bool  SendEmailOnNote
	    {
            get
            {
                return this.chkAdd_EmailMe.Checked;
            }
	    }
	    /// <summary>
	    /// pnlRdoGrp, which holds the three radio buttons, is hidden in the designer, and nothing
	    /// in this class shows it.
	    /// </summary>
	    internal Common.FileAccessTypes   AccessType
	    {
            get
            {
                // rdoSelContactsOnly is the remaining case, so it maps to Contacts.
                // rdoSelContactsOrPin is checked in the designer, so that is the starting value.
                if (this.rdoSelContactsOrPin.Checked)
                    return Common.FileAccessTypes.ContactsOrPin;
                else if (this.rdoJustMe.Checked)
                    return Common.FileAccessTypes.Owner;
                else
                    return Common.FileAccessTypes.Contacts;
            }
	    }
        internal string  UserNote
        {
            get 
            {
                // Whitespace-only notes come back as ""; any other note is returned untrimmed.
                if (this.txtNotes.Text.Trim() != "")
                    return this.txtNotes.Text;
                else
                    return "";
            }
        }
        #endregion INTERNAL
        /// <summary>
        /// InitializeComponent must run before LoadDefaults because every step of LoadDefaults uses
        /// the controls it creates.
        /// </summary>
        public frmUploadFileStyle2(List<string> filesLst)
        {
            InitializeComponent();

            //----------------------
            if (TblSelectedUsers != null)
            {
                TblSelectedUsers = null;
            }
            //-------------------
            if (FrmSelGroups_Users != null)
            {
                FrmSelGroups_Users = null;
            }
            // The total stays 0 until the first scan finishes.
            sizeOfAllFilesInBytes = 0;
            this._filesLst = filesLst;
            LoadDefaults();
        }
        /// <summary>
        /// The table is replaced with a new, empty one before the server check, so when no server
        /// is selected the old server's contacts are cleared and not kept.
        /// </summary>
        private void InitTblSelectedUsers()
        {
            //-------------------
            // Step 1 define new data tables and columns
            //-------------------
            DataColumn idCol = new DataColumn("UserId");
            // A second row with the same UserId throws a ConstraintException.
            idCol.Unique = true;

            DataColumn userNameCol = new DataColumn("UserName");

            TblSelectedUsers = new DataTable();
            TblSelectedUsers.Columns.Add(idCol);
            TblSelectedUsers.Columns.Add(userNameCol);
            //-------------------------------------
            // Step	2 get contacts on the selected server
            //-------------------------------------
            if (this.ServerIP == "")
                return;
            string userName = "";
            int userId = 0;

            DataRow[] rows;
            // The filter matches rows on IP alone. The combo lists only Online servers, but this
            // query does not check status.
            rows = Common.TblServers.Select("ServerIP='" + this.ServerIP + "'");

            // The table starts with at most one row: the loop stops after the first server row
            // with this IP.
            foreach (DataRow row in rows)
            {
                userName = row["Username"].ToString();
                // Throws a FormatException when the UserId text is not a whole number, for example
                // when it is empty.
                userId = int.Parse(row["UserId"].ToString());

                // The values go in column order: UserId, then UserName.
                TblSelectedUsers.Rows.Add(new object[] { userId, userName });

                new frmListBase.ListItem(userName, userId, true);
                // Stores a reference to the live Items collection of lstUsers, so later Clear and
                // Add calls in RefreshUsersList show through this field.
                FrmSelGroups_Users = this.lstUsers.Items;
                break;
            }
        }

        private void LoadDefaults()
        {
            // Order matters: BindServersCmb selects the first server and may disable
            // lnkAddContactsToList, and GetNewPin and InitTblSelectedUsers both read ServerIP and
            // that link's state.
            MakeFilesGrid();
            // Setting SelectedIndex inside BindServersCmb raises cmbServer_SelectedIndexChanged,
            // which already runs GetNewPin, InitTblSelectedUsers and RefreshUsersList once. The
            // calls below then run them a second time for the same server.
            BindServersCmb();
            GetNewPin();

            InitTblSelectedUsers();
            RefreshUsersList();
        }
        /// <summary>
        /// Asks the selected server's Servers object for a new pin on a worker thread. The
        /// completion handler writes the result into lblPin on the UI thread, where AccessPin and
        /// IsValid read it.
        /// </summary>
        private void GetNewPin()
        {
            // Leaving the using block after RunWorkerAsync does not stop the work that has
            // started. The DoWork and completion handlers still run when it finishes.
            using (BackgroundWorker workerBG = new BackgroundWorker())
            {
                workerBG.DoWork += new DoWorkEventHandler((object s, DoWorkEventArgs e) =>
                {
                    string serverIP = e.Argument.ToString();

                    // HT_Servers is keyed by the server IP string, the same value that the combo
                    // items carry.
                    Servers objSrv = ((Servers)(frmMain.instance.HT_Servers[serverIP]));

                    string pin = objSrv.GetNewPin();
                    if (objSrv.ErrorMessage == "")
                    {
                        e.Result = pin;
                    }
                    else
                    {
                        // A server error leaves the pin label empty instead of showing a message.
                        e.Result = "";
                    }
                });
                workerBG.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object s, RunWorkerCompletedEventArgs e) =>
                {
                    lblPin.Text = e.Result.ToString();
                });
                //---------------------
                if (this.lnkAddContactsToList.Enabled)
                {
                    string serverIP = this.ServerIP;
                    // IsValid compares lblPin.Text against this exact text to block saving while
                    // the request is running, so the two strings must stay identical.
                    lblPin.Text = "Getting pin..";
                    workerBG.RunWorkerAsync(serverIP);

                }
                else
                {
                    // With no server, the pin label is blank, and so is AccessPin.
                    lblPin.Text = "";
                }
                //---------------------
            }
        }
        private void MakeFilesGrid()
        {
            // Each call rebuilds the grid and the byte total from a copy of _filesLst alone; callers
            // change the list first, then call this. Only the latest call's worker fills the grid.
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                DataGridViewRow row;
                // The grid is emptied at once, so until the scan completes IsValid fails with the
                // "No file(s)" message.
                grdFiles.Rows.Clear();

                int index = 0;
                long filesSize = 0;
                // The scan works on this copy, so changes to _filesLst while the worker runs do
                // not affect it. The next rebuild picks them up.
                List<string> files = new List<string>(_filesLst);
                // Captured by the lambdas below: DoWork writes them and ProgressChanged reads
                // them.
                String dbFileNameWithoutExt = "", dbFileExt = "";
                txtUploadFileExt.Text = txtUploadFileName.Text = "";

                // SizeOfAllFilesInBytes is only complete once the worker has finished summing.
                sizeOfAllFilesInBytes = 0;

                // ReportProgress throws an InvalidOperationException unless this flag is set.
                worker.WorkerReportsProgress = true;

                worker.DoWork += new DoWorkEventHandler((object s, DoWorkEventArgs e) =>
                {
                    // Sized for every path, then trimmed after the loop once the skipped paths are
                    // known.
                    DataGridViewRow[] arr = new DataGridViewRow[files.Count];
                    foreach (string fileOrFolder in files)
                    {
                        //------------------
                        // determine if its a folder or file
                        //------------------
                        bool isDir;
                        bool isFile;

                        isDir = Directory.Exists(fileOrFolder);
                        isFile = System.IO.File.Exists(fileOrFolder);

                        // Paths that no longer exist on disk get no row and do not advance index.
                        if (isDir || isFile)
                        {
                            //------------------
                            // if its a file
                            //------------------
                            row = (DataGridViewRow)grdFiles.RowTemplate.Clone();
                            row.CreateCells(grdFiles);

                            if (isFile)
                            {
                                //------------------
                                FileInfo fileInfo = new FileInfo(fileOrFolder);
                                // The running total adds file lengths and folder totals in a long,
                                // so the sum goes beyond 2 GB without wrapping.
                                filesSize += fileInfo.Length;
                                //------------------

                                row.Cells[0].Value = DALTENIA.Properties.Resources.file4_16x16;
                                row.Cells[1].Value = fileInfo.Name;
                                row.Cells[2].Value = "File";
                                // Whole kilobytes rounded up: 1 to 1024 bytes shows 1 KB, 1500
                                // bytes shows 2 KB.
                                row.Cells[3].Value = Math.Ceiling((decimal)fileInfo.Length / 1024).ToString("###,###,###,###,###,###,###,##0") + " KB";
                                row.Cells[4].Value = fileInfo.LastWriteTime;
                                // The hidden FullPath cell keeps the exact path string from the
                                // list, and the Delete key handler reads it back.
                                row.Cells[5].Value = fileOrFolder;
                                // Only the first existing entry in list order supplies the default
                                // upload name.
                                if (index == 0)
                                {
                                    dbFileNameWithoutExt = Path.GetFileNameWithoutExtension(fileOrFolder);
                                    dbFileExt = Path.GetExtension(fileOrFolder);
                                }
                            }

                            //------------------
                            // if its a folder
                            //------------------
                            else
                            {
                                //------------------
                                DirectoryInfo di = new DirectoryInfo(fileOrFolder);
                                // Any IO exception from the recursive size walk ends DoWork, and
                                // the completion handler gets it as e.Error.
                                long folderSize = CalcFolderSize(di);
                                filesSize += folderSize;
                                //------------------
                                row.Cells[0].Value = DALTENIA.Properties.Resources.folder1_16x16;
                                row.Cells[1].Value = di.Name;
                                row.Cells[2].Value = "Folder";
                                row.Cells[3].Value = Math.Ceiling((decimal)folderSize / 1024).ToString("###,###,###,###,###,###,###,##0") + " KB";
                                row.Cells[4].Value = di.LastWriteTime;
                                row.Cells[5].Value = fileOrFolder;

                                if (index == 0)
                                {
                                    dbFileNameWithoutExt = di.Name;
                                    // Folders get ".folder" as their extension, since they have no
                                    // extension of their own.
                                    dbFileExt = ".folder";
                                }
                            }
                            //------------
                            arr[index] = row;
                            //------------
                            index++;

                        }

                    }

                    // Trims the slots left empty by skipped paths, so the array holds exactly
                    // index rows.
                    Array.Resize(ref arr, index);
                    // Posted to the UI thread ahead of RunWorkerCompleted, so the name boxes are
                    // filled before the grid rows appear.
                    worker.ReportProgress(0);
                    e.Result = arr;
                });

                worker.ProgressChanged += new ProgressChangedEventHandler((object s, ProgressChangedEventArgs e) =>
                {
                    if (s != filesWorker)
                        return;
                    // Runs on the UI thread after the scan finishes, reading index and the
                    // first-entry names captured from the worker. Several entries: the first
                    // entry's name with ".folder", e.g. "report.pdf" plus a folder gives "report"
                    // and ".folder". One entry: its own name and extension. None: both boxes stay
                    // blank from the reset above.
                    if (index > 1)
                    {
                        txtUploadFileName.Text = dbFileNameWithoutExt;
                        txtUploadFileExt.Text = ".folder";
                    }
                    else if (index == 1)
                    {
                        txtUploadFileName.Text = dbFileNameWithoutExt;
                        txtUploadFileExt.Text = dbFileExt;
                    }
                });
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object s, RunWorkerCompletedEventArgs e) =>
                {
                    if (s != filesWorker)
                        return;
                    // On failure the grid stays empty and SizeOfAllFilesInBytes stays 0, so Accept
                    // is refused until a later scan succeeds.
                    if (e.Error != null)
                    {
                        lblFilesGridTitle.Text = "Files to Upload:";
                        ShowErrorMsg(e.Error.Message);
                        return;
                    }
                    sizeOfAllFilesInBytes = filesSize;
                    DataGridViewRow[] arr = (DataGridViewRow[])e.Result;
                    if (arr.Count() > 0)
                    {
                        grdFiles.Rows.AddRange(arr);
                        // "Folder" sorts after "File" because 'o' follows 'i', so a descending
                        // sort on the type column lists folders above files. Sorting happens after
                        // AddRange, so grid order can differ from the order in _filesLst.
                        grdFiles.Sort((KryptonDataGridViewTextBoxColumn)this.FileType, System.ComponentModel.ListSortDirection.Descending);
                    }
                    lblFilesGridTitle.Text = "Files to Upload:";
                });


                // The field must be assigned before RunWorkerAsync so that the handlers' sender
                // check recognises this worker as the current one.
                filesWorker = worker;
                worker.RunWorkerAsync();
                lblFilesGridTitle.Text = "Files to Upload: (Loading...)";
            }

        }
        /// <summary>
        /// Adds items without clearing the combo first. LoadDefaults is the only caller, and it
        /// runs once from the constructor.
        /// </summary>
        private void BindServersCmb()
        {
            //--------------
            //Get only online servers so that user cant select offline servers
            //--------------
            DataRow[] rows;
            // Only servers with Online status are offered.
            rows = Common.TblServers.Select("ServerStatus='" + Common.ServerStatus.Online.ToString() + "'");
            int counter=0;
            foreach (DataRow row in rows)
            {
                // Each item's text is the server name and its value is the server IP, which the
                // ServerName and ServerIP properties read back.
                this.cmbServer.Items.Add(new frmListBase.ListItem(row["ServerName"].ToString(), row["ServerIP"].ToString(), true));
                counter++;
            }
            //--------------
            //select the first server by default, otherwise disable saving and adding contacts
            //--------------
            if (counter > 0)
            {
                this.cmbServer.SelectedIndex = 0;
            }
            else
            {
                // With no online server, Accept and contact selection are both disabled, and
                // GetNewPin then leaves the pin blank.
                this.btnSave.Enabled = this.lnkAddContactsToList.Enabled = false;
            }
            //--------------
            
        }

        /// <summary>
        /// Sums every file in all nested folders. A directory that cannot be listed throws, and the
        /// whole sum fails with it.
        /// </summary>
        private long CalcFolderSize(DirectoryInfo d)
        {
            // Example: a folder holding a.txt of 100 bytes and sub\b.txt of 50 bytes returns 100
            // from its own files plus 50 from the recursive call, 150 in total.
            long size = 0;
            // Add file sizes.
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                size += CalcFolderSize(di);
            }
            return size;
        }

        /// <summary>
        /// The caller reads the internal properties only after this OK result; a failed IsValid
        /// keeps the dialog open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (!IsValid)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Reading this property shows its error message as a side effect, so each read that fails
        /// shows a message again.
        /// </summary>
        private bool IsValid
        {
            get
            {
                // Checks run in this order and stop at the first failure. A missing contact counts
                // only for the Contacts access type, so pin-based and owner-only uploads may have
                // no contacts.
                if (grdFiles.Rows.Count == 0)
                {
                    ShowErrorMsg("No file(s) are added to the files list.");
                    return false;
                }
                else if (this.lstUsers.Items.Count == 0 && this.AccessType == Common.FileAccessTypes.Contacts)
                {
                    ShowErrorMsg("No contact(s) are added to the contacts list.");
                    return false;
                }
                else if (this.txtUploadFileName.Text.Trim() == "")
                {
                    ShowErrorMsg("Enter Upload file as");
                    this.txtUploadFileName.Focus();
                    return false;
                }
                else if (this.lblPin.Text== "Getting pin..")
                {
                    ShowErrorMsg("Wait for new Pin to be generated.");
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Runs after both Accept and Cancel, and after the window's close box too.
        /// </summary>
        override protected void OnClosed(EventArgs e)
        {
            // The main form's flag is cleared on every close path, Accept or Cancel.
            frmMain.instance.UploadsFormBeingShown = false;

            base.OnClosed(e);
        }

        /// <summary>
        /// The designer also gives btnCancel a DialogResult of Cancel, so this handler repeats that
        /// result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lnkNotes_LinkClicked(object sender, EventArgs e)
        {
            SetSelectedLink(lnkNotes);
            pnlNotes.BringToFront();
        }

        private void lnkMain_LinkClicked(object sender, EventArgs e)
        {
            SetSelectedLink(lnkMain);
            pnlMain.BringToFront();
        }

        private void lnkAdditional_LinkClicked(object sender, EventArgs e)
        {
            SetSelectedLink(lnkAdditional);
            pnlAdditional.BringToFront();
        }
        /// <summary>
        /// Resets all three tab links to regular, underlined text, then marks the chosen one bold
        /// and not underlined. lnkMain starts in that marked state from the designer.
        /// </summary>
        private void SetSelectedLink(ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnk)
        {
            this.lnkMain.LinkBehavior = this.lnkNotes.LinkBehavior = this.lnkAdditional.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.AlwaysUnderline;
            this.lnkMain.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            this.lnkNotes.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            this.lnkAdditional.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);

            lnk.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.NeverUnderline;
            lnk.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

        }

        /// <summary>
        /// Opens the contact picker for the current server IP, which is "" when none is selected.
        /// Only an OK result refreshes the list from TblSelectedUsers; a cancel leaves it
        /// unchanged.
        /// </summary>
        private void lnkAddContactsToList_LinkClicked(object sender, EventArgs e)
        {
            string serverIp = this.ServerIP;
            using (frmSelectContacts frm = new frmSelectContacts(serverIp))
            {
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    RefreshUsersList();
                }
            }
        }
        /// <summary>
        /// Rebuilds both the hidden list and the visible read-only text box from TblSelectedUsers;
        /// a null table leaves both empty.
        /// </summary>
        private void RefreshUsersList()
        {
            
            lstUsers.Items.Clear();
            txtUsers.Text = "";

            if (TblSelectedUsers != null)
            {
                foreach (DataRow row in TblSelectedUsers.Rows)
                {                    
                        // DataTable column lookup ignores case when the name is unambiguous, so
                        // "Username" matches the "UserName" column.
                        lstUsers.Items.Add(new frmListBase.ListItem(row["Username"].ToString(), row["UserId"].ToString(), true));
                        // Each name is followed by "; ", e.g. "ann; bob; ".
                        txtUsers.Text += row["Username"].ToString()+"; ";                    
                }
            }
        }

        private void lstUsers_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void lnkAddFiles_LinkClicked(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Multiselect lets one pick add several files. The dialog returns files only, so
                // folders arrive only through drag-drop or AddNewFiles.
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // '|' cannot occur in a Windows path, so splitting on it gives back the
                    // selected names, minus any empty ones.
                    string fileNames = String.Join("|", dialog.FileNames);  
                    string[] files = fileNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string file in files)
                    {
                        // Duplicates are found by exact, case-sensitive string comparison, so the
                        // same file typed in different case is added twice.
                        if (!_filesLst.Contains(file))
                        {
                            _filesLst.Add(file);
                        }
                    }
                    // The whole grid is rescanned, including paths that were already listed, and
                    // the upload name boxes are reset from the first entry.
                    MakeFilesGrid();

                    //-----------------------
                }
            }
        }

        private void grdFiles_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Delete converts to the text "Delete", so this branch runs only for the Delete
            // key.
            if (e.KeyCode.ToString().ToLower()=="delete")
            {
                if (grdFiles.SelectedRows.Count==0)
                    return;

                // The hidden FullPath cell holds the exact string from _filesLst, so Remove finds
                // it. MultiSelect is off, so at most one row is selected.
                string path=grdFiles.SelectedRows[0].Cells["FullPath"].Value.ToString();
                // List.Remove drops only the first matching entry and does nothing when the path
                // is not found.
                _filesLst.Remove(path);
                MakeFilesGrid();
            }
        }

        /// <summary>
        /// pnlPin is shown only for the contacts-or-pin option, where the pin is offered for
        /// download.
        /// </summary>
        private void rdoWhoDownload_CheckedChaanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler. It tests which button raised the event,
            // not its Checked state, and it fires both when a button is checked and when it is
            // unchecked.
            if ((ComponentFactory.Krypton.Toolkit.KryptonRadioButton)sender == rdoSelContactsOrPin)
            {
                pnlPin.Visible = true;
            }
            else
            {
                pnlPin.Visible = false;
            }
        }

        private void chkAdd_PassProtect_CheckedChanged(object sender, EventArgs e)
        {
            // The password box is enabled only while protection is checked; the designer starts it
            // disabled.
            if (chkAdd_PassProtect.Checked)
            {
                txtAdd_Password.Enabled = true;
            }
            else
            {
                // Clearing the text makes UploadPassword return "" whenever protection is off.
                txtAdd_Password.Enabled = false;
                txtAdd_Password.Text = "";
            }
        }

        /// <summary>
        /// The window handle exists by the time Load runs, so EnableDragDrop can be given this
        /// form's Handle.
        /// </summary>
        private void frmUploadFileStyle2_Load(object sender, EventArgs e)
        {

            // ENABLE DRAG DROP
            Utilities.ElevatedDragDropManager.Instance.EnableDragDrop(this.Handle);
            Utilities.ElevatedDragDropManager.Instance.ElevatedDragDrop += new EventHandler<Utilities.ElevatedDragDropArgs>(frmUploadFileStyle2_ElevatedDragDrop);

        }
        private void frmUploadFileStyle2_FormClosing(object sender, FormClosingEventArgs e)
        {

            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in Load.
            Utilities.ElevatedDragDropManager.Instance.ElevatedDragDrop -= new EventHandler<Utilities.ElevatedDragDropArgs>(frmUploadFileStyle2_ElevatedDragDrop);


        }
        /// <summary>
        /// Receives drops from the shared drag-drop manager and passes paths that reached this
        /// window to AddNewFiles.
        /// </summary>
        void frmUploadFileStyle2_ElevatedDragDrop(object sender, Utilities.ElevatedDragDropArgs e)
        {
            // Checking IsHandleCreated first stops reading Handle from creating a window handle.
            if (this.IsHandleCreated)
            {
                IntPtr thisHandle = this.Handle;
                // The drag-drop manager is a single shared instance, so drops aimed at other
                // windows arrive here too and are ignored.
                if (e.HWnd == thisHandle)
                {
                    if (e.Files.Count < 1)
                        return;
                    // The dropped paths can be files or folders; MakeFilesGrid handles both kinds.
                    string[] _files = e.Files.ToArray();


                    AddNewFiles(_files);
                }
            }
        }
        /// <summary>
        /// Appends paths that are not already in the list, compared by exact string, then rescans
        /// everything. Paths that do not exist are kept in the list but get no grid row.
        /// </summary>
        internal void AddNewFiles(string[] files)
        {
            foreach (string file in files)
            {
                if (!_filesLst.Contains(file))
                {
                    _filesLst.Add(file);
                }
            }
            MakeFilesGrid();
        }

        /// <summary>
        /// Contacts and the pin belong to one server, so changing server discards both and rebuilds
        /// them for the new one.
        /// </summary>
        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstUsers.Items.Clear();
            txtUsers.Text = "";
            GetNewPin();
            InitTblSelectedUsers();
            // RefreshUsersList must come after InitTblSelectedUsers because it reads the table
            // that call has just rebuilt for the new server.
            RefreshUsersList();

        }

        private void lstUsers_DoubleClick(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// btnTestSendEmail is hidden in the designer, and nothing in this class shows it.
        /// </summary>
        private void btnTestSendEmail_Click(object sender, EventArgs e)
        {
            // The lookup is outside the try block, so only exceptions thrown by SendTestEmail
            // itself reach the message box.
            Servers objSrv = ((Servers)(frmMain.instance.HT_Servers[this.ServerIP]));
            try
            {
                objSrv.SendTestEmail("Test User", "test.user@mail.example");
                // SendTestEmail reports failure through ErrorMessage, and exceptions it throws are
                // shown as well.
                if (objSrv.ErrorMessage == "")
                    MessageBox.Show("email sent");
                else
                    MessageBox.Show(objSrv.ErrorMessage);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }



        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose only passes through to the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. pnlMain, pnlNotes and pnlAdditional share one location and size and
        /// are stacked, and the Main, Notes and Additional links bring one of them to the front.
        /// pnlRdoGrp and lstUsers are hidden, and the chosen contacts appear in the read-only
        /// txtUsers box.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pnlMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtUsers = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lnkAddFiles = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.cmbServer = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlPin = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblPin = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lnkAddContactsToList = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lstUsers = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.pnlRdoGrp = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rdoJustMe = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rdoSelContactsOnly = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rdoSelContactsOrPin = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtUploadFileExt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtUploadFileName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblFilesGridTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.grdFiles = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.FileIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.FileName = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FileType = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FileSize = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.DateModified = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FullPath = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.pnlNotes = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.txtNotes = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.pnlAdditional = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chkAdd_PassProtectFile = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkAdd_EmailMe = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkAdd_SendEmailToContacts = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.txtAdd_Password = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkAdd_PassProtect = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lnkMain = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lnkNotes = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lnkAdditional = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnTestSendEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPin)).BeginInit();
            this.pnlPin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRdoGrp)).BeginInit();
            this.pnlRdoGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).BeginInit();
            this.pnlNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAdditional)).BeginInit();
            this.pnlAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnTestSendEmail);
            this.kryptonPanel.Controls.Add(this.lnkAdditional);
            this.kryptonPanel.Controls.Add(this.lnkNotes);
            this.kryptonPanel.Controls.Add(this.lnkMain);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.pnlMain);
            this.kryptonPanel.Controls.Add(this.pnlAdditional);
            this.kryptonPanel.Controls.Add(this.pnlNotes);
            this.kryptonPanel.Size = new System.Drawing.Size(639, 477);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(515, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(404, 440);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(105, 25);
            this.btnSave.TabIndex = 11;
            this.btnSave.Values.Text = "Accept";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.pictureBox2);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Controls.Add(this.txtUsers);
            this.pnlMain.Controls.Add(this.lnkAddFiles);
            this.pnlMain.Controls.Add(this.cmbServer);
            this.pnlMain.Controls.Add(this.kryptonLabel8);
            this.pnlMain.Controls.Add(this.pnlPin);
            this.pnlMain.Controls.Add(this.lnkAddContactsToList);
            this.pnlMain.Controls.Add(this.lstUsers);
            this.pnlMain.Controls.Add(this.pnlRdoGrp);
            this.pnlMain.Controls.Add(this.kryptonLabel4);
            this.pnlMain.Controls.Add(this.txtUploadFileExt);
            this.pnlMain.Controls.Add(this.kryptonLabel3);
            this.pnlMain.Controls.Add(this.txtUploadFileName);
            this.pnlMain.Controls.Add(this.kryptonLabel2);
            this.pnlMain.Controls.Add(this.lblFilesGridTitle);
            this.pnlMain.Controls.Add(this.grdFiles);
            this.pnlMain.Location = new System.Drawing.Point(0, 33);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(639, 401);
            this.pnlMain.TabIndex = 13;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::DALTENIA.Properties.Resources.blk_1;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(16, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 25);
            this.pictureBox2.TabIndex = 79;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::DALTENIA.Properties.Resources.blk_2;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(16, 238);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.TabIndex = 78;
            this.pictureBox1.TabStop = false;
            // 
            // txtUsers
            // 
            this.txtUsers.AlwaysActive = false;
            this.txtUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsers.Location = new System.Drawing.Point(18, 269);
            this.txtUsers.Multiline = true;
            this.txtUsers.Name = "txtUsers";
            this.txtUsers.ReadOnly = true;
            this.txtUsers.Size = new System.Drawing.Size(602, 62);
            this.txtUsers.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtUsers.TabIndex = 77;
            this.txtUsers.TabStop = false;
            // 
            // lnkAddFiles
            // 
            this.lnkAddFiles.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lnkAddFiles.Location = new System.Drawing.Point(539, 11);
            this.lnkAddFiles.Name = "lnkAddFiles";
            this.lnkAddFiles.Size = new System.Drawing.Size(85, 16);
            this.lnkAddFiles.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAddFiles.TabIndex = 76;
            this.lnkAddFiles.Values.Text = "Add File to List";
            this.lnkAddFiles.LinkClicked += new System.EventHandler(this.lnkAddFiles_LinkClicked);
            // 
            // cmbServer
            // 
            this.cmbServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.DropDownWidth = 121;
            this.cmbServer.Location = new System.Drawing.Point(476, 167);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(144, 21);
            this.cmbServer.TabIndex = 75;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(418, 167);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(64, 20);
            this.kryptonLabel8.TabIndex = 74;
            this.kryptonLabel8.Values.Text = "To Server:";
            // 
            // pnlPin
            // 
            this.pnlPin.Controls.Add(this.lblPin);
            this.pnlPin.Controls.Add(this.kryptonLabel5);
            this.pnlPin.Location = new System.Drawing.Point(18, 334);
            this.pnlPin.Name = "pnlPin";
            this.pnlPin.Size = new System.Drawing.Size(602, 23);
            this.pnlPin.TabIndex = 73;
            // 
            // lblPin
            // 
            this.lblPin.Location = new System.Drawing.Point(404, 3);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(77, 20);
            this.lblPin.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPin.TabIndex = 70;
            this.lblPin.Values.Text = "Getting pin..";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(-5, 3);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(425, 20);
            this.kryptonLabel5.TabIndex = 69;
            this.kryptonLabel5.Values.Text = "Alternatively distribute the following pin to allow staff to download with pin:";
            // 
            // lnkAddContactsToList
            // 
            this.lnkAddContactsToList.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lnkAddContactsToList.Location = new System.Drawing.Point(514, 243);
            this.lnkAddContactsToList.Name = "lnkAddContactsToList";
            this.lnkAddContactsToList.Size = new System.Drawing.Size(111, 16);
            this.lnkAddContactsToList.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAddContactsToList.TabIndex = 19;
            this.lnkAddContactsToList.Values.Text = "Add Contacts to List";
            this.lnkAddContactsToList.LinkClicked += new System.EventHandler(this.lnkAddContactsToList_LinkClicked);
            // 
            // lstUsers
            // 
            this.lstUsers.Location = new System.Drawing.Point(199, 193);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(43, 12);
            this.lstUsers.TabIndex = 72;
            this.lstUsers.Visible = false;
            this.lstUsers.DoubleClick += new System.EventHandler(this.lstUsers_DoubleClick);
            this.lstUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstUsers_KeyDown);
            // 
            // pnlRdoGrp
            // 
            this.pnlRdoGrp.Controls.Add(this.rdoJustMe);
            this.pnlRdoGrp.Controls.Add(this.rdoSelContactsOnly);
            this.pnlRdoGrp.Controls.Add(this.rdoSelContactsOrPin);
            this.pnlRdoGrp.Location = new System.Drawing.Point(154, 193);
            this.pnlRdoGrp.Name = "pnlRdoGrp";
            this.pnlRdoGrp.Size = new System.Drawing.Size(27, 18);
            this.pnlRdoGrp.TabIndex = 68;
            this.pnlRdoGrp.Visible = false;
            // 
            // rdoJustMe
            // 
            this.rdoJustMe.Location = new System.Drawing.Point(0, 58);
            this.rdoJustMe.Name = "rdoJustMe";
            this.rdoJustMe.Size = new System.Drawing.Size(64, 20);
            this.rdoJustMe.TabIndex = 2;
            this.rdoJustMe.Values.Text = "Just me";
            this.rdoJustMe.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
            // 
            // rdoSelContactsOnly
            // 
            this.rdoSelContactsOnly.Location = new System.Drawing.Point(0, 32);
            this.rdoSelContactsOnly.Name = "rdoSelContactsOnly";
            this.rdoSelContactsOnly.Size = new System.Drawing.Size(144, 20);
            this.rdoSelContactsOnly.TabIndex = 1;
            this.rdoSelContactsOnly.Values.Text = "Selected contacts only";
            this.rdoSelContactsOnly.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
            // 
            // rdoSelContactsOrPin
            // 
            this.rdoSelContactsOrPin.Checked = true;
            this.rdoSelContactsOrPin.Location = new System.Drawing.Point(0, 6);
            this.rdoSelContactsOrPin.Name = "rdoSelContactsOrPin";
            this.rdoSelContactsOrPin.Size = new System.Drawing.Size(244, 20);
            this.rdoSelContactsOrPin.TabIndex = 0;
            this.rdoSelContactsOrPin.Values.Text = "Selected contacts or anyone with the pin";
            this.rdoSelContactsOrPin.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(41, 243);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(119, 20);
            this.kryptonLabel4.TabIndex = 67;
            this.kryptonLabel4.Values.Text = "Who can download:";
            // 
            // txtUploadFileExt
            // 
            this.txtUploadFileExt.AlwaysActive = false;
            this.txtUploadFileExt.Enabled = false;
            this.txtUploadFileExt.Location = new System.Drawing.Point(357, 167);
            this.txtUploadFileExt.Name = "txtUploadFileExt";
            this.txtUploadFileExt.Size = new System.Drawing.Size(55, 20);
            this.txtUploadFileExt.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtUploadFileExt.TabIndex = 66;
            this.txtUploadFileExt.TabStop = false;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(332, 167);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(29, 20);
            this.kryptonLabel3.TabIndex = 65;
            this.kryptonLabel3.Values.Text = "Ext:";
            // 
            // txtUploadFileName
            // 
            this.txtUploadFileName.AlwaysActive = false;
            this.txtUploadFileName.Location = new System.Drawing.Point(102, 167);
            this.txtUploadFileName.Name = "txtUploadFileName";
            this.txtUploadFileName.Size = new System.Drawing.Size(232, 20);
            this.txtUploadFileName.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtUploadFileName.TabIndex = 64;
            this.txtUploadFileName.TabStop = false;
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(12, 167);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(87, 20);
            this.kryptonLabel2.TabIndex = 2;
            this.kryptonLabel2.Values.Text = "Upload file as:";
            // 
            // lblFilesGridTitle
            // 
            this.lblFilesGridTitle.Location = new System.Drawing.Point(41, 7);
            this.lblFilesGridTitle.Name = "lblFilesGridTitle";
            this.lblFilesGridTitle.Size = new System.Drawing.Size(95, 20);
            this.lblFilesGridTitle.TabIndex = 1;
            this.lblFilesGridTitle.Values.Text = "Files to Upload:";
            // 
            // grdFiles
            // 
            this.grdFiles.AllowUserToAddRows = false;
            this.grdFiles.AllowUserToDeleteRows = false;
            this.grdFiles.AllowUserToResizeRows = false;
            this.grdFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileIcon,
            this.FileName,
            this.FileType,
            this.FileSize,
            this.DateModified,
            this.FullPath});
            this.grdFiles.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
            this.grdFiles.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.grdFiles.Location = new System.Drawing.Point(18, 33);
            this.grdFiles.MultiSelect = false;
            this.grdFiles.Name = "grdFiles";
            this.grdFiles.RowHeadersVisible = false;
            this.grdFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFiles.Size = new System.Drawing.Size(602, 128);
            this.grdFiles.TabIndex = 0;
            this.grdFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdFiles_KeyDown);
            // 
            // FileIcon
            // 
            this.FileIcon.HeaderText = "";
            this.FileIcon.Image = global::DALTENIA.Properties.Resources.page_white14;
            this.FileIcon.Name = "FileIcon";
            this.FileIcon.ReadOnly = true;
            this.FileIcon.Width = 20;
            // 
            // FileName
            // 
            this.FileName.HeaderText = "Name";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 270;
            // 
            // FileType
            // 
            this.FileType.HeaderText = "Type";
            this.FileType.Name = "FileType";
            this.FileType.ReadOnly = true;
            this.FileType.Width = 60;
            // 
            // FileSize
            // 
            this.FileSize.HeaderText = "FileSize";
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            this.FileSize.Width = 100;
            // 
            // DateModified
            // 
            this.DateModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DateModified.HeaderText = "Date Modified";
            this.DateModified.Name = "DateModified";
            this.DateModified.ReadOnly = true;
            this.DateModified.Width = 151;
            // 
            // FullPath
            // 
            this.FullPath.HeaderText = "FullPath";
            this.FullPath.Name = "FullPath";
            this.FullPath.ReadOnly = true;
            this.FullPath.Visible = false;
            this.FullPath.Width = 100;
            // 
            // pnlNotes
            // 
            this.pnlNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNotes.Controls.Add(this.txtNotes);
            this.pnlNotes.Location = new System.Drawing.Point(0, 33);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(639, 401);
            this.pnlNotes.TabIndex = 14;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(18, 1);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(602, 398);
            this.txtNotes.TabIndex = 0;
            // 
            // pnlAdditional
            // 
            this.pnlAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdditional.Controls.Add(this.chkAdd_PassProtectFile);
            this.pnlAdditional.Controls.Add(this.chkAdd_EmailMe);
            this.pnlAdditional.Controls.Add(this.chkAdd_SendEmailToContacts);
            this.pnlAdditional.Controls.Add(this.txtAdd_Password);
            this.pnlAdditional.Controls.Add(this.kryptonLabel9);
            this.pnlAdditional.Controls.Add(this.chkAdd_PassProtect);
            this.pnlAdditional.Location = new System.Drawing.Point(0, 33);
            this.pnlAdditional.Name = "pnlAdditional";
            this.pnlAdditional.Size = new System.Drawing.Size(639, 401);
            this.pnlAdditional.TabIndex = 15;
            // 
            // chkAdd_PassProtectFile
            // 
            this.chkAdd_PassProtectFile.Location = new System.Drawing.Point(27, 37);
            this.chkAdd_PassProtectFile.Name = "chkAdd_PassProtectFile";
            this.chkAdd_PassProtectFile.Size = new System.Drawing.Size(164, 20);
            this.chkAdd_PassProtectFile.TabIndex = 67;
            this.chkAdd_PassProtectFile.Values.Text = "with the following password";
            // 
            // chkAdd_EmailMe
            // 
            this.chkAdd_EmailMe.Location = new System.Drawing.Point(12, 164);
            this.chkAdd_EmailMe.Name = "chkAdd_EmailMe";
            this.chkAdd_EmailMe.Size = new System.Drawing.Size(326, 20);
            this.chkAdd_EmailMe.TabIndex = 66;
            this.chkAdd_EmailMe.Values.Text = "Send me an email each time anyone downloads this file";
            // 
            // chkAdd_SendEmailToContacts
            // 
            this.chkAdd_SendEmailToContacts.Checked = true;
            this.chkAdd_SendEmailToContacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAdd_SendEmailToContacts.Location = new System.Drawing.Point(12, 123);
            this.chkAdd_SendEmailToContacts.Name = "chkAdd_SendEmailToContacts";
            this.chkAdd_SendEmailToContacts.Size = new System.Drawing.Size(488, 20);
            this.chkAdd_SendEmailToContacts.TabIndex = 65;
            this.chkAdd_SendEmailToContacts.Values.Text = "Send an email to the contacts in the contact list once the files are ready for download";
            // 
            // txtAdd_Password
            // 
            this.txtAdd_Password.AlwaysActive = false;
            this.txtAdd_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdd_Password.Enabled = false;
            this.txtAdd_Password.Location = new System.Drawing.Point(81, 66);
            this.txtAdd_Password.Name = "txtAdd_Password";
            this.txtAdd_Password.Size = new System.Drawing.Size(347, 20);
            this.txtAdd_Password.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtAdd_Password.TabIndex = 64;
            this.txtAdd_Password.TabStop = false;
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new System.Drawing.Point(12, 66);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(65, 20);
            this.kryptonLabel9.TabIndex = 1;
            this.kryptonLabel9.Values.Text = "Password:";
            // 
            // chkAdd_PassProtect
            // 
            this.chkAdd_PassProtect.Location = new System.Drawing.Point(12, 19);
            this.chkAdd_PassProtect.Name = "chkAdd_PassProtect";
            this.chkAdd_PassProtect.Size = new System.Drawing.Size(374, 20);
            this.chkAdd_PassProtect.TabIndex = 0;
            this.chkAdd_PassProtect.Values.Text = "Password protect this file so the recipient can only download file";
            this.chkAdd_PassProtect.CheckedChanged += new System.EventHandler(this.chkAdd_PassProtect_CheckedChanged);
            // 
            // lnkMain
            // 
            this.lnkMain.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lnkMain.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.NeverUnderline;
            this.lnkMain.Location = new System.Drawing.Point(12, 7);
            this.lnkMain.Name = "lnkMain";
            this.lnkMain.Size = new System.Drawing.Size(36, 16);
            this.lnkMain.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkMain.TabIndex = 16;
            this.lnkMain.Values.Text = "Main";
            this.lnkMain.LinkClicked += new System.EventHandler(this.lnkMain_LinkClicked);
            // 
            // lnkNotes
            // 
            this.lnkNotes.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lnkNotes.Location = new System.Drawing.Point(62, 7);
            this.lnkNotes.Name = "lnkNotes";
            this.lnkNotes.Size = new System.Drawing.Size(40, 16);
            this.lnkNotes.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkNotes.TabIndex = 17;
            this.lnkNotes.Values.Text = "Notes";
            this.lnkNotes.LinkClicked += new System.EventHandler(this.lnkNotes_LinkClicked);
            // 
            // lnkAdditional
            // 
            this.lnkAdditional.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lnkAdditional.Location = new System.Drawing.Point(121, 7);
            this.lnkAdditional.Name = "lnkAdditional";
            this.lnkAdditional.Size = new System.Drawing.Size(60, 16);
            this.lnkAdditional.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAdditional.TabIndex = 18;
            this.lnkAdditional.Values.Text = "Additional";
            this.lnkAdditional.LinkClicked += new System.EventHandler(this.lnkAdditional_LinkClicked);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::DALTENIA.Properties.Resources.page_white14;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 20;
            // 
            // btnTestSendEmail
            // 
            this.btnTestSendEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestSendEmail.Location = new System.Drawing.Point(229, 440);
            this.btnTestSendEmail.Name = "btnTestSendEmail";
            this.btnTestSendEmail.Size = new System.Drawing.Size(105, 25);
            this.btnTestSendEmail.TabIndex = 19;
            this.btnTestSendEmail.Values.Text = "SendTestMail";
            this.btnTestSendEmail.Visible = false;
            this.btnTestSendEmail.Click += new System.EventHandler(this.btnTestSendEmail_Click);
            // 
            // frmUploadFileStyle2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 477);
            this.Name = "frmUploadFileStyle2";
            this.Text = "Upload File(s)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadFileStyle2_FormClosing);
            this.Load += new System.EventHandler(this.frmUploadFileStyle2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPin)).EndInit();
            this.pnlPin.ResumeLayout(false);
            this.pnlPin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRdoGrp)).EndInit();
            this.pnlRdoGrp.ResumeLayout(false);
            this.pnlRdoGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).EndInit();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAdditional)).EndInit();
            this.pnlAdditional.ResumeLayout(false);
            this.pnlAdditional.PerformLayout();
            this.ResumeLayout(false);

        }

        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSave;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlAdditional;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkMain;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkAdditional;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblFilesGridTitle;
        /// <summary>
        /// Row selection is single and full-row, so the Delete key handler only ever deals with one
        /// selected row.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUploadFileName;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUploadFileExt;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlRdoGrp;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoJustMe;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoSelContactsOnly;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoSelContactsOrPin;
        /// <summary>
        /// The designer starts this label as "Getting pin..", the same text that IsValid checks
        /// for, until GetNewPin replaces it.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblPin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkAddContactsToList;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstUsers;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlPin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        /// <summary>
        /// The drop-down-list style stops free typing, so SelectedItem is always one of the
        /// ListItem entries or null.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbServer;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAdd_PassProtect;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAdd_SendEmailToContacts;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtAdd_Password;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAdd_EmailMe;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel chkAdd_PassProtectFile;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkAddFiles;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTestSendEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUsers;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.DataGridViewImageColumn FileIcon;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileName;
        /// <summary>
        /// MakeFilesGrid sorts on this column after each scan so that folders are listed above
        /// files.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileType;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileSize;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn DateModified;
        /// <summary>
        /// Hidden from the user; the Delete key handler reads it by its name, "FullPath".
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FullPath;

        #endregion

    }
}
