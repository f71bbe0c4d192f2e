/*
 * Runs a three-page upload wizard that gathers the files and folders to send, an online target
 * server, the contacts allowed to download and an optional note, then passes itself to the uploads
 * page. File paths sit in _filesLst, and each change rebuilds the grid on a background worker that
 * also sums sizes and proposes a name and extension. Choosing a server seeds the logged-in user
 * into the static TblSelectedUsers and starts a contact-loading worker with retries, which fills
 * the left list and its search snapshot allItems1. Contacts move between the left and right lists
 * by buttons and double-clicks, and the right list is copied into TblSelectedUsers when page 3
 * opens. The constructor must build the controls before LoadDefaults binds servers and starts both
 * workers. Load then wires drag-drop and the list mouse handlers, and FormClosing clears the
 * shared name and notes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DALTENIA.DAC;
using System.IO;

using WaterMarkedKryptonTextBox;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// This is a three-page wizard with currentPageIndex running from 1 to 3. Each page is a panel
    /// brought to the front: files and server, then contacts, then notes.
    /// </summary>
    public class frmUploadFile : DialogBase
    {
        #region class vars

        /// <summary>
        /// This field is static, so it would outlive a single dialog. The constructor nulls it
        /// before anything else reads it.
        /// </summary>
        internal static System.Windows.Forms.ListBox.ObjectCollection FrmSelGroups_Users;
        /// <summary>
        /// This counts consecutive failed contact loads for the current server.
        /// </summary>
        int getContactsAttemptCount = 0;
        /// <summary>
        /// This gates the Next button on page 2 and is set only after a successful contact load.
        /// </summary>
        bool contactsAvailable = false;
        #endregion class vars

        #region props
        /// <summary>
        /// Reads 0 while a files rebuild is still running, because MakeFilesGrid zeroes the field
        /// and only the completed handler stores the new total.
        /// </summary>
        internal long SizeOfAllFilesInBytes { get { return sizeOfAllFilesInBytes; } }
        /// <summary>
        /// Returns "" when nothing is selected: the cast of a null SelectedItem succeeds, and the
        /// member access that follows throws and is caught.
        /// </summary>
        internal string ServerIP
        {
            get
            {
                try
                {
                    // Value holds the IP as a string, put into the item by BindServersCmb, so
                    // ToString just returns it.
                    return ((frmListBase.ListItem)cmbServer.SelectedItem).Value.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Same pattern as ServerIP but reads the item's Text, which BindServersCmb fills with the
        /// server name, and yields "" when nothing is selected.
        /// </summary>
        internal string ServerName
        {
            get
            {
                try
                {
                    return ((frmListBase.ListItem)cmbServer.SelectedItem).Text.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Always yields an empty string, whatever pin lblPin may be showing.
        /// </summary>
        internal string AccessPin
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Trimmed, so spaces typed around the name are not passed on, and validatePage rejects a
        /// name that trims to nothing on page 1.
        /// </summary>
        internal string FileName_DB
        {
            get
            {
                return txtUploadFileName.Text.Trim();
            }
        }
        /// <summary>
        /// The extension box is disabled, so its text comes only from MakeFilesGrid: the first
        /// item's extension with its leading dot, "" for a name without one, or ".folder".
        /// </summary>
        internal string FileExt_DB
        {
            get
            {
                return txtUploadFileExt.Text.Trim();
            }
        }
        /// <summary>
        /// This never returns null.
        /// </summary>
        internal string UploadPassword
        {
            get
            {
                // FilePassword is a shared static that resetDefaultOptions sets to "", and any
                // null stored there later is turned into an empty string here.
                if (FilePassword != null)
                    return FilePassword;
                return string.Empty;
            }
        }
        /// <summary>
        /// Reads the shared static option, which resetDefaultOptions turns on for every new dialog.
        /// </summary>
        internal bool SendEmailToContacts
        {
            get
            {
                return EmailToContacts;
            }
        }
        /// <summary>
        /// Reads the shared EmailToMe option, which also starts as true for each new dialog.
        /// </summary>
        internal bool SendEmailOnNote
        {
            get
            {
                return EmailToMe;
            }
        }

        /// <summary>
        /// The designer starts rdoSelContactsOrPin checked, and pnlRdoGrp is hidden, so the other
        /// choices cannot be clicked.
        /// </summary>
        internal Common.FileAccessTypes AccessType
        {
            get
            {
                // The checks run in this order, so rdoSelContactsOrPin wins when it is checked.
                // rdoSelContactsOnly is never tested itself and maps to Contacts only through the
                // final else, when neither of the other two is checked.
                if (rdoSelContactsOrPin.Checked)
                    return Common.FileAccessTypes.ContactsOrPin;
                else if (rdoJustMe.Checked)
                    return Common.FileAccessTypes.Owner;
                else
                    return Common.FileAccessTypes.Contacts;
            }
        }
     
        /// <summary>
        /// A whitespace-only note yields "". Any other note is returned untrimmed.
        /// </summary>
        internal string UserNote
        {
            get
            {
                // Trimming is used only for the emptiness test, so leading blank lines in a real
                // note are kept in the returned text.
                if (txtNotes.Text.Trim() != "")
                    return txtNotes.Text;
                else
                    return "";
            }
        }

        /// <summary>
        /// These options are static and shared by every instance. resetDefaultOptions restores them
        /// for each new dialog.
        /// </summary>
        internal static bool PasswordProtected
        {
            get;
            set;
        }
        /// <summary>
        /// Shared by all instances; UploadPassword turns a null here into an empty string for its
        /// readers.
        /// </summary>
        internal static string FilePassword
        {
            get;
            set;
        }
        internal static bool EmailToContacts
        {
            get;
            set;
        }
        internal static bool EmailToMe
        {
            get;
            set;
        }

        /// <summary>
        /// The defaults are no password, with email to contacts and email to me both on.
        /// </summary>
        private void resetDefaultOptions()
        {
            PasswordProtected = false;
            // Set to empty rather than null, so the password starts blank for each new dialog.
            FilePassword = "";
            EmailToContacts = true;
            EmailToMe = true;
        }
        #endregion //props

        #region class vars

            /// <summary>
            /// Holds the contact-loading worker. LoadContacts replaces it on each load, its
            /// completed handler compares the sender with this field to drop stale runs, and
            /// OnClosed cancels and disposes it.
            /// </summary>
            private BackgroundWorker worker;
            /// <summary>
            /// Points at the newest files worker. ProgressChanged and RunWorkerCompleted ignore
            /// events from any other worker, so a rebuild that finishes late cannot overwrite the
            /// grid or name boxes filled by a newer one.
            /// </summary>
            private BackgroundWorker filesWorker;
            /// <summary>
            /// Total bytes of all listed files plus the recursive size of listed folders. It stays
            /// 0 when the files worker fails, because the error branch returns before the total is
            /// stored.
            /// </summary>
            private long sizeOfAllFilesInBytes;
            /// <summary>
            /// Keeps the list passed to the constructor as the same object, so file adds and
            /// deletes made in this dialog also show in the caller's list.
            /// </summary>
            internal List<string> _filesLst;
            /// <summary>
            /// Static table of UserId and UserName rows for the upload. It is not cleared on close,
            /// so it keeps the last dialog's choices until the next constructor nulls it.
            /// </summary>
            internal static DataTable TblSelectedUsers;

        #endregion //class vars
            /// <summary>
            /// 1 is files and server, 2 is contacts and 3 is notes. btnBack and btnSave clamp it to
            /// the range 1 to 3.
            /// </summary>
            int currentPageIndex = 1;
            /// <summary>
            /// Holds every contact that belongs in the left list and is the base for searching.
            /// Items moved right are removed from it, and items moved left are added back.
            /// </summary>
            List<frmListBase.ListItem> allItems1 = new List<frmListBase.ListItem>();
            /// <summary>
            /// True from a completed search until the clear button is pressed.
            /// txtSearch1_TextChanged reads it to decide which button to show once the box is
            /// emptied.
            /// </summary>
            private bool _isSearchMode1 = false;
            /// <summary>
            /// Set by CheckForGuestSettings and used only to choose which default info text
            /// DefaultTextUserInfo returns.
            /// </summary>
            private bool _isGuestUser = false;
            /// <summary>
            /// Maps contact id strings to the descriptive line shown in lblUserInfo on hover. It is
            /// cleared and refilled on every current completed contact load.
            /// </summary>
            private Hashtable _htAllContacts = new Hashtable();
            /// <summary>
            /// Default hover text for non-guest users; the guest variant below adds a line break
            /// before its last word.
            /// </summary>
            private string _defaultTextStaffInfo = "Click on New Guest to send file to someone not in the contacts list.";
            private string _defaultTextUserInfo_Guest = "Click on New Guest for more info on getting your own server and adding " + Environment.NewLine + "guests.";
            /// <summary>
            /// InitializeComponent must run first, because LoadDefaults reads and fills the
            /// controls. The static selection state is cleared so that a previous dialog's choices
            /// do not carry over.
            /// </summary>
            public frmUploadFile(List<string> filesLst)
            {
                this.InitializeComponent();
                resetDefaultOptions();
                if(TblSelectedUsers!=null)
                    TblSelectedUsers = null;
                if (FrmSelGroups_Users != null)
                    FrmSelGroups_Users = null;

                sizeOfAllFilesInBytes = 0;
                // The same list object is later changed by the add-files link, drag-drop and the
                // Delete key, each followed by a grid rebuild.
                _filesLst = filesLst;
                LoadDefaults();
            }

            /// <summary>
            /// The UserId column is unique. The table is seeded with the logged-in user of the
            /// selected server, taken from the first matching TblServers row only. An empty
            /// ServerIP leaves the table with no rows.
            /// </summary>
            private void InitTblSelectedUsers()
            {
                 var _UserId = new DataColumn("UserId");
                _UserId.Unique = true;
                var _UserName = new DataColumn("UserName");
                         
                TblSelectedUsers = new DataTable();
                TblSelectedUsers.Columns.Add(_UserId);
                TblSelectedUsers.Columns.Add(_UserName);
                // Returning here still leaves a newly created but empty table, and
                // FrmSelGroups_Users keeps whatever the constructor left in it.
                if (ServerIP == "")
                    return;
                string userName = "";
                int _userId = 0;
                foreach (DataRow dr1 in Common.TblServers.Select("ServerIP='" + ServerIP + "'"))
                {
                    userName = dr1["Username"].ToString();
                    // int.Parse throws a FormatException if the stored UserId is not a whole
                    // number. Rows.Add takes values in column order, UserId first and then
                    // UserName.
                    _userId = int.Parse(dr1["UserId"].ToString());
                    TblSelectedUsers.Rows.Add(_userId,userName);
                    new frmListBase.ListItem(userName, _userId, true);
                    // This stores a reference to lstUsers.Items itself, which is a live
                    // collection. RefreshUsersList fills lstUsers right after this, so
                    // FrmSelGroups_Users ends up holding the logged-in user. When contacts load,
                    // that user is moved into the selected list.
                    FrmSelGroups_Users = lstUsers.Items;
                    return;
                }
            }

            /// <summary>
            /// Servers must be bound before InitTblSelectedUsers, because it reads ServerIP from
            /// cmbServer.
            /// </summary>
            private void LoadDefaults()
            {
                // Starts the files grid build without waiting for it, so the grid can still be
                // loading while the servers are bound below.
                MakeFilesGrid();
                // Binding the first online server triggers the server-change handler, which seeds
                // the logged-in user and starts the contact load.
                BindServersCmb();
                // Setting SelectedIndex inside BindServersCmb already raises
                // cmbServer_SelectedIndexChanged, which runs these two calls as well. Running them
                // again here means TblSelectedUsers exists even when no server is online and
                // ServerIP is empty.
                InitTblSelectedUsers();
                // Fills the hidden lstUsers from the table just built, which also fills
                // FrmSelGroups_Users because it refers to the same collection.
                RefreshUsersList();
            }
            /// <summary>
            /// The pin is fetched off the UI thread, and a server error yields an empty pin.
            /// Nothing is requested while btnSave is disabled, which is the case when no server is
            /// online.
            /// </summary>
            private void GetNewPin()
            {
                using(BackgroundWorker bw = new BackgroundWorker())
            {
                bw.DoWork += (s, e) =>
                {
                    // The IP is read on the UI thread at call time and passed in as the argument,
                    // so a later change of server does not alter this request.
                    string serverIP = e.Argument.ToString();
                    // HT_Servers is a Hashtable keyed by server IP, and its indexer returns null
                    // for an IP it does not hold.
                    Servers oServer = (Servers)frmMain.instance.HT_Servers[serverIP];
                    string pin = oServer.GetNewPin();
                    // Success is judged by the server object's ErrorMessage being empty, not by an
                    // exception, and any error message turns into an empty pin.
                    if (oServer.ErrorMessage == "")
                        e.Result = pin;
                    else
                        e.Result = "";
                      
                
                };
                bw.RunWorkerCompleted += (s, e) =>
                {
                    // RunWorkerCompleted is raised on the UI thread, so the label can be set
                    // directly here.
                    lblPin.Text = e.Result.ToString() ;
                };

                if (btnSave.Enabled)
                {
                    string serverIP = ServerIP;
                    // The placeholder text stays until the worker completes and replaces it with
                    // the pin or with "".
                    lblPin.Text = "Getting pin..";
                    bw.RunWorkerAsync(serverIP);
                }
                else
                    lblPin.Text = "";
            }
            }

            #region fill files grid
            /// <summary>
            /// The grid, the size total and the default name are rebuilt from a copy of _filesLst on
            /// every call. The file system is read on a worker thread, and only the latest call's
            /// worker fills the grid.
            /// </summary>
            private void MakeFilesGrid()
            {
                using (var worker = new BackgroundWorker())
                {
                    // These locals are shared by all three handlers. index counts the rows
                    // actually built, and only the first existing path supplies the default name
                    // and extension.
                    int index = 0;
                    // Written only inside DoWork and read in RunWorkerCompleted after the work has
                    // ended, so the two threads do not use it at the same time.
                    long filesSize = 0;
                    // The loop works on this copy, so adds or removes on _filesLst from the UI
                    // thread during a run do not change what this run enumerates.
                    List<string> files = new List<string>(_filesLst);
                    string dbFileNameWithoutExt = "";
                    string dbFileExt = "";
                    #region worker.DoWork
                    worker.DoWork += (s, e) =>
                    {
                        // One slot per input path. index fills the array from the front, so the
                        // used slots stay together and the resize below keeps exactly the rows
                        // that were built.
                        DataGridViewRow[] result = new DataGridViewRow[files.Count];
                        foreach (string file in files)
                        {
                            bool IsDir = Directory.Exists(file);
                            bool IsFile = File.Exists(file);
                            // A path that is neither a file nor a directory, such as one deleted
                            // after it was added, is skipped. It adds nothing to the size or to
                            // index, and it stays in _filesLst.
                            if (IsDir || IsFile)
                            {
                                // Rows are cloned from the template and given cells for grdFiles
                                // on the worker thread, but they only join the grid later, on the
                                // UI thread, in RunWorkerCompleted.
                                DataGridViewRow dr = (DataGridViewRow)grdFiles.RowTemplate.Clone();
                                dr.CreateCells(grdFiles);
                                if (IsFile)
                                {
                                    FileInfo f = new FileInfo(file);
                                    filesSize = filesSize + f.Length;

                                    // Cell order follows the designer's column order: icon, name,
                                    // type, size, last write time and full path.
                                    dr.Cells[0].Value = global::DALTENIA.Properties.Resources.file4_16x16;
                                    dr.Cells[1].Value = f.Name;
                                    dr.Cells[2].Value = "File";
                                    // Sizes are rounded up to whole KB: 1,500 bytes gives 1.46 and
                                    // shows "2 KB". A zero-byte file shows "0 KB".
                                    dr.Cells[3].Value = Math.Ceiling(((decimal)f.Length / 1024)).ToString("###,###,###,###,###,###,###,##0") + " KB";
                                    dr.Cells[4].Value = f.LastWriteTime;
                                    // The full path goes into the hidden FullPath column, which
                                    // grdFiles_KeyDown reads to remove the matching entry from
                                    // _filesLst.
                                    dr.Cells[5].Value = file;
                                    if (index == 0)
                                    {
                                        // A name saved in Common.UploadFileName when the user left
                                        // the name box overrides the first file's own name, so a
                                        // rebuild after adding a file keeps the typed name.
                                        if (string.IsNullOrEmpty(Common.UploadFileName))
                                            dbFileNameWithoutExt = Path.GetFileNameWithoutExtension(file);
                                        else
                                            dbFileNameWithoutExt = Common.UploadFileName;
                                        // GetExtension keeps the leading dot, so "a.txt" gives
                                        // ".txt", and a file without an extension gives "".
                                        dbFileExt = Path.GetExtension(file);
                                    }
                                }
                                else// directory
                                {

                                    DirectoryInfo d = new DirectoryInfo(file);
                                    // Folder size includes every file in every subfolder, counted
                                    // recursively.
                                    long folderSize = CalcFolderSize(d);
                                    // An unreadable subfolder makes GetFiles or GetDirectories
                                    // throw. The exception leaves DoWork, arrives as e.Error and
                                    // is shown by the completed handler.
                                    filesSize = filesSize + folderSize;
                                    dr.Cells[0].Value = global::DALTENIA.Properties.Resources.folder1_16x16;
                                    // DirectoryInfo.Name is the last path segment, so the grid
                                    // shows "b" for a folder path "C:\a\b".
                                    dr.Cells[1].Value = d.Name;
                                    dr.Cells[2].Value = "Folder";
                                    // Uses the same whole-KB rounding as files, so a folder
                                    // holding 2,048,000 bytes shows "2,000 KB".
                                    dr.Cells[3].Value = Math.Ceiling(((Decimal)folderSize / 1024)).ToString("###,###,###,###,###,###,###,##0") + " KB";
                                    dr.Cells[4].Value = d.LastWriteTime;
                                    dr.Cells[5].Value = file;
                                    if (index == 0)
                                    {
                                        if (string.IsNullOrEmpty(Common.UploadFileName))
                                            dbFileNameWithoutExt = d.Name;
                                        else
                                            dbFileNameWithoutExt = Common.UploadFileName;
                                        // Folders get the fixed extension ".folder".
                                        dbFileExt = ".folder";
                                    }
                                }
                                result[index] = dr;
                                index++;
                            }
                        }
                        // Progress is reported once, after the loop. The text-box update then runs
                        // on the UI thread with index already final.
                        worker.ReportProgress(0);
                        // Trims the slots left empty by paths that no longer exist.
                        Array.Resize(ref result, index);
                        e.Result = result; // give some results to the 'RunWorkerCompleted' event

                    }; //worker-DoWork
                    #endregion
                    #region worker.ProgressChanged
                    // ProgressChanged is raised on the UI thread, so the name and extension boxes
                    // can be set directly, using the locals DoWork has already filled.
                    worker.ProgressChanged += (s, e) =>
                    {
                        // s is the worker that raised the event, and a mismatch means a newer
                        // MakeFilesGrid call has replaced it.
                        if (s != filesWorker)
                            return;
                        // With more than one item, the upload is named after the first item and
                        // always gets the ".folder" extension. For example, two files a.txt and
                        // b.doc become "a" plus ".folder".
                        if (index > 1)
                        {
                            txtUploadFileName.Text = dbFileNameWithoutExt;
                            txtUploadFileExt.Text = ".folder";
                        }
                        else if (index == 1)
                        {
                            // A single item keeps its own extension, which is ".folder" for a lone
                            // folder. With no existing items, both boxes keep the empty text set
                            // before the run started.
                            txtUploadFileName.Text = dbFileNameWithoutExt;
                            txtUploadFileExt.Text = dbFileExt;
                        }
                        // Setting Text from code ignores the box's MaxLength of 300, so the length
                        // is cut to match here.
                        if (txtUploadFileName.Text.Length > 300)
                            txtUploadFileName.Text = txtUploadFileName.Text.Substring(0, 300);
                    }; // worker progressChanged
                    #endregion
                    #region worker.RunWorkerCompleted
                    worker.RunWorkerCompleted += (s, e) =>
                    {
                        if (s != filesWorker)
                            return;
                        // The notes box is rewritten each time a current rebuild completes,
                        // including rebuilds caused by drag-drop while another page is shown.
                        txtNotes.Text = "";
                        // Notes saved in Common.UploadFileNotes replace the empty box. FormClosing
                        // clears them.
                        if(!string.IsNullOrEmpty(Common.UploadFileNotes))
                            txtNotes.Text = Common.UploadFileNotes;

                        // The grid was cleared before the run, so after an error it stays empty,
                        // the size stays 0, and page 1 validation then reports that no files are
                        // listed.
                        if (e.Error != null)
                        {
                            lblFilesGridTitle.Text = "Files to Upload:";
                            ShowErrorMsg(e.Error.Message);
                            return;
                        }
                        sizeOfAllFilesInBytes = filesSize;
                        DataGridViewRow[] res = (DataGridViewRow[])e.Result; 
                        // An empty result adds no rows, which also leads page 1 validation to
                        // report that no files are listed.
                        if (res.Count() > 0)
                        {
                            grdFiles.Rows.AddRange(res);
                            // The sort is descending on the Type text. "Folder" sorts above
                            // "File", so folders are listed first.
                            grdFiles.Sort(FileType, ListSortDirection.Descending);
                        }
                         lblFilesGridTitle.Text = "Files to Upload:";
                    };

                    #endregion RunWorkerCompleted
                    // Must be set before RunWorkerAsync, because ReportProgress throws an
                    // InvalidOperationException on a worker that does not report progress.
                    worker.WorkerReportsProgress = true;

                    // The grid and the name boxes are cleared at once on the UI thread, so they
                    // stay empty while the worker runs.
                    grdFiles.Rows.Clear();
                    txtUploadFileExt.Text = txtUploadFileName.Text = "";
                    // The total is 0 until the worker has finished summing.
                    sizeOfAllFilesInBytes = 0;
                    // Recorded before the worker starts, so its handlers already see it as the
                    // current worker when they compare the sender.
                    filesWorker = worker;
                    worker.RunWorkerAsync();
                    lblFilesGridTitle.Text = "Files to Upload: (Loading...)";
                }
            }
            #endregion

            /// <summary>
            /// Only servers whose status is Online are listed, with Text holding the name and Value
            /// holding the IP. With none listed, Next is disabled and the wizard cannot leave page
            /// 1.
            /// </summary>
            private void BindServersCmb()
            {
                int counter = 0;
                for (int i = 0; i < Common.TblServers.Rows.Count; i++)
                {
                    // Compares the status column as text against the enum member's name.
                    if (Common.TblServers.Rows[i]["ServerStatus"].ToString() == Common.ServerStatus.Online.ToString())
                    {
                        // Text holds the server name and Value holds the IP string that ServerIP
                        // returns and every HT_Servers lookup uses.
                        cmbServer.Items.Add(new frmListBase.ListItem(Common.TblServers.Rows[i]["ServerName"].ToString(), Common.TblServers.Rows[i]["ServerIP"].ToString(), true));
                        counter++;
                    }
                }
                // Setting index 0 raises SelectedIndexChanged at once, which seeds the user table
                // and starts loading contacts for that server.
                if (counter > 0)
                    cmbServer.SelectedIndex = 0;
                else
                    btnSave.Enabled = false;
            }

            /// <summary>
            /// function that determines the size of a given folder.
            /// recursive to include all underlying directories.
            /// </summary>
            /// <param name="d"></param>
            /// <returns></returns>
            private long CalcFolderSize(DirectoryInfo d)
            {
                long size = 0;

                // Only the folder's direct files are summed here; files in subfolders are added by
                // the recursive calls below.
                FileInfo[] fis = d.GetFiles();
                foreach (FileInfo fi in fis)
                {
                    size += fi.Length;
                }
        // Add subdirectory sizes.

                DirectoryInfo[] dis = d.GetDirectories();
                foreach (DirectoryInfo di in dis)
                {
                    // Each level adds its subfolders' totals, so for a/b/c the files of c count in
                    // b's total and again through b in a's total.
                    size += CalcFolderSize(di);
                }
                return size;
            }

            /// <summary>
            /// On page 2, Next follows contactsAvailable, so it stays off until the contact list
            /// has loaded.
            /// </summary>
            private void changePage()
            {
                switch (currentPageIndex)
                {
                    case 1:
                        // All three panels share the same location and size, so the panel brought
                        // to the front is the only one visible.
                        pnlMain.BringToFront();
                        btnBack.Enabled = false;
                        btnSave.Text = "Next";
                        btnSave.Enabled = true;
                        break;
                    case 2:
                        pnlContacts.BringToFront();
                        btnBack.Enabled = true;
                        btnSave.Text = "Next";
                        // Next stays off on page 2 until a contact load for the current server has
                        // succeeded with at least one row.
                        btnSave.Enabled = contactsAvailable ;
                        break;
                    case 3:
                        pnlNotes.BringToFront();
                        btnBack.Enabled = true;
                        // The label changes because the next click on this button submits instead
                        // of moving forward.
                        btnSave.Text = "Upload";
                        btnSave.Enabled = true;
                        // Focus goes to the notes box so the user can type straight away on the
                        // last page.
                        txtNotes.Focus();
                        break;
                }
            }
            private void btnBack_Click(object sender, EventArgs e)
            {
                // The lower clamp only matters if this handler is called on page 1, where
                // changePage has disabled the button.
                currentPageIndex = currentPageIndex - 1;
                if (currentPageIndex < 1)
                    currentPageIndex = 1;

                changePage();
           }
                
            /// <summary>
            /// The current page is validated first. Moving from page 2 to page 3 copies the chosen
            /// contacts into TblSelectedUsers. Only Next on page 3 submits.
            /// </summary>
            private void btnSave_Click(object sender, EventArgs e)
            {

                if (!validatePage())
                {
                    return;
                }
                // From page 3 the index becomes 4, is clamped back to 3 and falls through to
                // submission. From page 1 or 2 it only moves forward one page and returns.
                currentPageIndex = currentPageIndex + 1;
                if (currentPageIndex > 3)
                {// if ok then dialouge-result=ok              
                    currentPageIndex = 3;
                }
                else
                {
                    changePage();
                    // The copy runs each time page 3 is entered, so changes made after going back
                    // to page 2 are copied again on the next Next.
                    if (currentPageIndex == 3)
                        updateUserList();
                    return;
                }
                DialogResult = DialogResult.OK;
                // The dialog is passed to the upload queue before Close, while its controls still
                // hold the entered values.
                frmMain.instance._uploadsPage.UploadFileRequest(this);
                Close();
            }

            /// <summary>
            /// Page 2 checks lstUsers, the hidden list filled from TblSelectedUsers, and only when
            /// AccessType is Contacts. Page 3 always passes.
            /// </summary>
            private bool validatePage()
            {
                bool isValid = true;
                switch (currentPageIndex)
                {
                    case 1:
                        // Counts grid rows, not _filesLst entries, so while the grid is still
                        // loading or after the worker failed the check reports that no files are
                        // listed.
                        if (grdFiles.Rows.Count == 0)
                        {
                            ShowErrorMsg("No file(s) are added to the files list.");
                            isValid = false;
                        }
                        else if (txtUploadFileName.Text.Trim() == "")
                        {
                            ShowErrorMsg("Enter Upload file as");
                            txtUploadFileName.Focus();
                            isValid = false;
                        }
                        break;
                    case 2:
                        // AccessType is ContactsOrPin with the designer defaults, so this check
                        // fires only when some other radio button has been checked.
                        if (lstUsers.Items.Count == 0 && AccessType == Common.FileAccessTypes.Contacts)
                        {
                            ShowErrorMsg("No contact(s) are added to the contacts list.");
                            isValid = false;
                        }
                        break;
                }
                return isValid; 
            }

            /// <summary>
            /// This clears frmMain's flag for an open upload dialog, then cancels and disposes the
            /// contact-loading worker if one exists.
            /// </summary>
            protected override void OnClosed(EventArgs e)
            {
                frmMain.instance.UploadsFormBeingShown = false;
                if (worker != null)
                {
                    if (worker.IsBusy)
                        worker.CancelAsync();
                    worker.Dispose();
                }
                // The base call raises the Closed event after the flag is cleared and the worker
                // is released.
                base.OnClosed(e);
            }
            private void btnCancel_Click(object sender, EventArgs e)
            {
                // The designer also sets btnCancel.DialogResult to Cancel, so both paths give the
                // same result.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }


            private void RefreshUsersList()
            {
                // Cleared first, so calling this again after a server change does not leave the
                // previous server's user in the list.
                lstUsers.Items.Clear();
                if (TblSelectedUsers != null)
                {
                    foreach (DataRow dr in TblSelectedUsers.Rows)
                    {
                        // The column was created as "UserName". DataRow lookup by name falls back
                        // to a case-insensitive match, so "Username" finds it.
                        lstUsers.Items.Add(new frmListBase.ListItem(dr["Username"].ToString(), dr["UserId"].ToString(),true));
                    }
                }
            }

            private void lstUsers_KeyDown(object sender, KeyEventArgs e)
            {

            }
            
         
          
            private void lnkAddFiles_LinkClicked(object sender, EventArgs e)
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    // Multiselect lets one dialog return several files; folders can still be added
                    // only by drag-drop.
                    openFileDialog.Multiselect = true;
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // "|" cannot appear in a Windows path, so joining and splitting on it
                        // returns the same names. RemoveEmptyEntries drops blanks.
                        string fileNames = string.Join("|", openFileDialog.FileNames);
                        string[] files = fileNames.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (string s in files)
                        {
                            // Contains uses case-sensitive string equality, so the same path in a
                            // different case is added twice.
                            if (!_filesLst.Contains(s))
                            {
                                _filesLst.Add(s);
                            }
                        }
                        // The grid is rebuilt even when every chosen path was already listed,
                        // which also resets the proposed name and extension.
                        MakeFilesGrid();
                    }
                }
            }

            private void grdFiles_KeyDown(object sender, KeyEventArgs e)
            {
                // The key name is lowercased and compared as text, which matches Keys.Delete.
                if (e.KeyCode.ToString().ToLower() == "delete")
                {
                    // Only the first selected row is used; the grid's MultiSelect is off in the
                    // designer, so at most one row can be selected.
                    if (grdFiles.SelectedRows.Count == 0) return;
                    // The hidden FullPath column holds the path that matches the entry in
                    // _filesLst.
                    string filePath = grdFiles.SelectedRows[0].Cells["FullPath"].Value.ToString();
                    // List.Remove drops only the first matching entry and does nothing if the path
                    // is missing.
                    _filesLst.Remove(filePath);
                    MakeFilesGrid();
                }
            }

            private void rdoWhoDownload_CheckedChaanged(object sender, EventArgs e)
            {
                // The designer sets Checked on rdoSelContactsOrPin before this handler is
                // attached, so pnlPin starts hidden as the designer sets it.
                if ((ComponentFactory.Krypton.Toolkit.KryptonRadioButton)sender == rdoSelContactsOrPin)
                    pnlPin.Visible = true;
                else
                    pnlPin.Visible = false;
            }

            /// <summary>
            /// The drag-drop manager is a single shared instance, so events for other windows are
            /// filtered out by handle. Drops that arrive before the handle exists are ignored,
            /// because reading Handle would create it.
            /// </summary>
            private void frmUploadFile_ElevatedDragDrop(object sender, DALTENIA.Utilities.ElevatedDragDropArgs e)
            {
                if (this.IsHandleCreated)
                {
                    //any drag-drops that occurred before Handle was created is discarded (Handle is required in Invoke() call)
                    IntPtr hWnd = this.Handle;
                    // The drag-drop manager reports drops for every enabled window, so only drops
                    // aimed at this form's handle are handled.
                    if (e.HWnd == hWnd)
                    {
                        // An empty file list returns early, so no grid rebuild starts.
                        if (e.Files.Count < 1) return;
                        string[] files = e.Files.ToArray();
                        AddNewFiles(files);
                    }
                }
            }
            /// <summary>
            /// Merges paths into _filesLst, skipping exact duplicates, then rebuilds the grid;
            /// other code can call it too because it is internal.
            /// </summary>
            internal void AddNewFiles(string[] files)
            {
                foreach (string s in files)
                {
                    if (!_filesLst.Contains(s))
                        _filesLst.Add(s);
                }
                MakeFilesGrid();
            }

            /// <summary>
            /// Changing server clears both contact lists, reseeds the logged-in user, cancels any
            /// load still in flight and starts a load for the new server.
            /// </summary>
            private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
            {
                // The right list is cleared as well, so contacts chosen for one server never carry
                // over to another.
                lstSelUses.Items.Clear();
                lstUsers.Items.Clear();
                InitTblSelectedUsers();
                RefreshUsersList();
                if (worker != null && worker.WorkerSupportsCancellation && worker.IsBusy)
                {
                    // The new server's load starts its own count of attempts. A cancelled run
                    // returns before it touches the count.
                    getContactsAttemptCount = 0;
                    worker.CancelAsync();
                }
                // Reset before the new load starts, so Next on page 2 stays disabled until this
                // server's contacts have loaded.
                contactsAvailable = false;
                // Starts a fresh worker for the new server. Any older worker still running sees a
                // different worker field and its result is ignored when it completes.
                LoadContacts(); 
            }

            private void lstUsers_DoubleClick(object sender, EventArgs e)
            {
            }

            private void btnTestSendEmail_Click(object sender, EventArgs e)
            {
                // The designer hides this button. With no matching server the lookup gives null,
                // the call below throws, and the catch shows the message.
                Servers oServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
                try
                {
                    // Success is read from ErrorMessage after the call, while a thrown exception
                    // goes to the catch and is shown in a message box.
                    oServer.SendTestEmail("Test User", "test.user@mail.example");
                    if (oServer.ErrorMessage == "")
                        MessageBox.Show("email sent");
                    else
                        MessageBox.Show(oServer.ErrorMessage);

                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }

            /// <summary>
            /// Drag-drop needs a window handle, so it is enabled in Load. The subscription is
            /// removed in FormClosing.
            /// </summary>
            private void frmUploadFile_Load(object sender, EventArgs e)
            {
                // Handle is read in Load, when it exists, so enabling drag-drop here does not
                // force the handle early.
                Utilities.ElevatedDragDropManager.Instance.EnableDragDrop(this.Handle);
                Utilities.ElevatedDragDropManager.Instance.ElevatedDragDrop += frmUploadFile_ElevatedDragDrop;

                // Runs after the handle exists and after the constructor has already selected a
                // server, so the guest check below sees that selection.
                InitSelectContacts();
            }

            /// <summary>
            /// The shared name and notes are cleared so that the next upload dialog starts empty.
            /// </summary>
            private void frmUploadFile_FormClosing(object sender, FormClosingEventArgs e)
            {
                // Removing the handler stops the shared manager from calling into this form after
                // it has closed.
                Utilities.ElevatedDragDropManager.Instance.ElevatedDragDrop -= frmUploadFile_ElevatedDragDrop;
                // These shared values were set from this dialog's name box and notes source, and
                // clearing them here keeps them out of the next dialog.
                Common.UploadFileName = string.Empty;
                Common.UploadFileNotes = string.Empty;
            }

            private void btnOptions_Click(object sender, EventArgs e)
            {
                // The options form is shown modally and disposed when the using block ends.
                using (frmUploadOptions frm = new frmUploadOptions())
                {
                    frm.ShowDialog();
                }
            }

            private string DefaultTextUserInfo
            {
                get
                {
                    // Chooses the guest text when the selected server reported a guest login at
                    // Load time.
                    if (_isGuestUser)
                        return _defaultTextUserInfo_Guest;
                    else
                        return _defaultTextStaffInfo;
                }
            }

            private void InitSelectContacts()
            {
                // The handlers are attached to the ListBox inside the Krypton list, so they
                // receive the mouse events of the inner list control.
                lstAllContacts.ListBox.MouseDoubleClick += new MouseEventHandler(lstAllContacts_MouseDoubleClick);
                lstSelUses.ListBox.MouseDoubleClick += new MouseEventHandler(lstSelUses_MouseDoubleClick);
                this.lstAllContacts.ListBox.MouseClick += new MouseEventHandler(lstAllContacts_MouseClick);
                this.lstAllContacts.ListBox.MouseMove += new MouseEventHandler(lstAllContacts_MouseMove);
                this.lstAllContacts.ListBox.MouseLeave += new EventHandler(lstAllContacts_MouseLeave);

                //load server type
                CheckForGuestSettings();
                lblUserInfo.Text = DefaultTextUserInfo;
            }

            /// <summary>
            /// TblSelectedUsers is rebuilt from the selected list. UserId is a Unique column, so a
            /// repeated id throws a ConstraintException. That exception is swallowed, leaving each
            /// id once.
            /// </summary>
            private void updateUserList()
            {
                //saving selected users list into table
                if (TblSelectedUsers != null)
                {
                    // Clearing keeps the table's columns and its UserId Unique constraint, so only
                    // the rows are rebuilt.
                    TblSelectedUsers.Rows.Clear();
                }
                for (int i = 0; i < lstSelUses.Items.Count; i++)
                {
                    frmListBase.ListItem x = (frmListBase.ListItem)lstSelUses.Items[i];
                    // Values may be strings (from loaded contacts) or ints (from New Guest), and
                    // parsing through ToString accepts both.
                    int _userId = int.Parse(x.Value.ToString());
                    // Text is the display name taken from the list item, and it is stored as
                    // UserName next to the id.
                    string _userName = x.Text.ToString();
                    try
                    {
                        TblSelectedUsers.Rows.Add(_userId, _userName);
                    }
                    catch
                    {
                    }
                }

            }


            private void CheckForGuestSettings()
            {
                // A server missing from HT_Servers yields null and counts as not a guest.
                Servers oServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
                if (oServer != null && oServer.IsGuestUser)
                {
                    _isGuestUser = true;
                }
                else
                    _isGuestUser = false;
            }

        /// <summary>
        /// The logged-in user id comes from the first TblServers row with this IP and is 0 if there
        /// is none. Nothing loads when the server is missing from HT_Servers.
        /// </summary>
        private void LoadContacts()
            {                
                    int loggedinUserId = 0;
                    // The logged-in id is read on the UI thread before the worker starts, because
                    // DoWork needs it for guest users.
                    DataRow[] drs = Common.TblServers.Select("ServerIP='" + ServerIP + "'");
                    foreach (DataRow dr1 in drs)
                    {
                        loggedinUserId = int.Parse(dr1["UserId"].ToString());
                        break;
                    }

                // The server object is looked up once, and both lambdas capture it, so every run
                // and retry of this worker uses this server even after the selection changes.
                Servers oServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
                    if (oServer == null)
                        return;

                    // The field is reassigned here, which makes this the current worker for the
                    // sender checks in the completed handler.
                    using (worker = new BackgroundWorker())
                    {
                        // Needed so that CancelAsync from a server change or OnClosed sets
                        // CancellationPending instead of throwing.
                        worker.WorkerSupportsCancellation = true;
                        worker.WorkerReportsProgress = true;

                        worker.DoWork += (s, e) =>
                        {
                            DataSet ds;
                            // Guest users get only the staff who gave them access. Other users get
                            // every user on the server.
                            if (!oServer.IsGuestUser)
                                ds = oServer.GetAllUsers_Usernames();
                            else
                            {
                                // Guests pass their own logged-in id, which is 0 when TblServers
                                // has no row for this IP.
                                ds = oServer.GetGuestAccessStaff(loggedinUserId);
                            }
                            // Cancellation is checked only after the server call returns. A
                            // cancelled result is discarded in RunWorkerCompleted.
                            if (((BackgroundWorker)s).CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // The DataSet travels to RunWorkerCompleted through e.Result, where it
                            // is read on the UI thread.
                            e.Result = ds;
                        };
                        worker.RunWorkerCompleted += (s, e) =>
                        {
                            // A run for a server that is no longer selected is discarded too.
                            if (e.Cancelled || s != worker)
                                return;
                            // e.Result is read only after the cancellation check, since reading it
                            // on a cancelled run throws.
                            DataSet ds = (DataSet)e.Result;

                            // The hover text map and the left list are cleared only for a current,
                            // uncancelled result, so stale runs leave them as they are.
                            _htAllContacts.Clear();
                            lstAllContacts.Items.Clear();
                            // Success or failure is read from oServer.ErrorMessage, not from
                            // e.Error. The server object must set it during the call made in
                            // DoWork.
                            if (oServer.ErrorMessage == "")
                            {
                                getContactsAttemptCount = 0;
                                // Zero rows leaves contactsAvailable false, which keeps Next
                                // disabled on page 2.
                                contactsAvailable = ds.Tables[0].Rows.Count == 0 ? false : true;

                                string _userId;
                                string _userName;
                                string _details;

                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // Guest results identify staff by StaffId, while the full user
                                    // list uses UserId, so the id column depends on the login
                                    // type.
                                    if (oServer.IsGuestUser)
                                        _userId = dr["StaffId"].ToString();
                                    else
                                        _userId = dr["UserId"].ToString();

                                    _userName = dr["UserName"].ToString();
                                    // Builds the hover line in the form "UserName (FirstName
                                    // Surname, CompanyName)".
                                    _details = string.Format("{0} ({1} {2}, {3})",
                                    dr["UserName"].ToString(),
                                    dr["FirstName"].ToString(),
                                    dr["Surname"].ToString(),
                                    dr["CompanyName"].ToString());
                                    // Hashtable.Add throws on a repeated key, so ids must be
                                    // unique within the result set. Keys are strings.
                                    _htAllContacts.Add(_userId, _details);

                                    // Value keeps the id as a string, which matches the string
                                    // keys of _htAllContacts used by the hover lookup.
                                    frmListBase.ListItem li = new frmListBase.ListItem(_userName, _userId, true);
                                    lstAllContacts.Items.Add(li);
                                }
                                // The snapshot is taken before preselected users are moved out, so
                                // RemoveItemsFromAllContactsList must take them out of allItems1
                                // as well.
                                SaveItems1();

                                // The logged-in user is moved into the selected list unless it is
                                // already there, and is removed from the left list.
                                if (FrmSelGroups_Users != null && contactsAvailable)
                                {
                                    // This is the live lstUsers collection, which holds the
                                    // logged-in user seeded from TblSelectedUsers.
                                    foreach (frmListBase.ListItem t in FrmSelGroups_Users)
                                    {
                                        int userid = int.Parse(t.Value.ToString());
                                        string username = t.Text;
                                        bool isAddedBefore = false;

                                        foreach (frmListBase.ListItem t2 in lstSelUses.Items)
                                        {
                                            // Ids are compared as ints because the selected list
                                            // can hold string ids from loaded contacts and int ids
                                            // from this loop or New Guest.
                                            if (int.Parse(t2.Value.ToString()) == userid)
                                            {
                                                isAddedBefore = true;
                                                break;
                                            }
                                        }
                                        if (!isAddedBefore)
                                        {
                                            frmListBase.ListItem li = new frmListBase.ListItem(username, userid,true);
                                            lstSelUses.Items.Add(li);
                                            // Removes the user from both the left list and the
                                            // search snapshot, so the logged-in user appears only
                                            // on the right.
                                            RemoveItemsFromAllContactsList( int.Parse(li.Value.ToString() ));
                                        }
                                    }
                                }
                                // Replaces the loading text once a load succeeds.
                                lblAllContactsLable.Text = "All Contacts";
                                // Next is enabled here only when the user is already on page 2.
                                // Otherwise changePage applies contactsAvailable when page 2
                                // opens.
                                if (currentPageIndex == 2 && contactsAvailable)
                                {
                                    btnSave.Enabled = true;
                                }
                            }
                            else
                            {
                                // Up to three retries follow the first failure, so at most four
                                // attempts are made. The count goes back to 0 on success or after
                                // the final failure.
                                getContactsAttemptCount = getContactsAttemptCount + 1;
                                if (getContactsAttemptCount <= 3)
                                {
                                    // The handler itself runs for the current worker, so this
                                    // check guards only against a field that has since been set to
                                    // null.
                                    if (worker != null)
                                    {
                                        // A worker that is still busy is not restarted, and the
                                        // failure then simply ends this attempt.
                                        if (!worker.IsBusy)
                                        {
                                            lblAllContactsLable.Text = "All Contacts (Loading...)";
                                            // RunWorkerCompleted is raised after IsBusy is already
                                            // false, so the same worker can be restarted from
                                            // inside this handler.
                                            worker.RunWorkerAsync();
                                        }
                                    }
                                }
                                else
                                {
                                    // After the final failure the label stays at failed and
                                    // contactsAvailable stays false, so Next on page 2 remains
                                    // disabled until the server is changed.
                                    lblAllContactsLable.Text = "All Contacts (Loading Failed)";
                                    getContactsAttemptCount = 0;

                                }
                            }
                        };
                        // The loading text is shown before the first attempt and again before each
                        // retry.
                        lblAllContactsLable.Text = "All Contacts (Loading...)";
                        worker.RunWorkerAsync();
                    }
            }

            /// <summary>
            /// Ids are compared as parsed ints, so items holding a string Value and items holding
            /// an int Value both match. The loop breaks right after Remove, because enumerating a
            /// list after changing it throws.
            /// </summary>
            private void RemoveItemsFromAllContactsList(int userId)
            {
                //remove item<userId> from lstAllContacts.control
                foreach (object item in lstAllContacts.Items)
                {
                    frmListBase.ListItem li = (frmListBase.ListItem)item;
                    // int.Parse of the Value text throws a FormatException for any item whose
                    // Value is not a whole number.
                    if (int.Parse(li.Value.ToString()) == userId)
                    {
                        lstAllContacts.Items.Remove(li);
                        break;
                    }
                }

                // remove li from allItems1
                foreach (frmListBase.ListItem li in allItems1)
                {
                    // The search snapshot is updated too, so a later search or clear does not
                    // bring a selected user back into the left list.
                    if (int.Parse(li.Value.ToString()) == userId)
                    {
                        allItems1.Remove(li);
                        break;
                    }
                }
            }
            /// <summary>
            /// The loop breaks right after Remove, since continuing to enumerate a changed
            /// collection throws.
            /// </summary>
            private void RemoveItemsFromSelUsersList(int userId)
            {
                // Only the first item with this id is removed, and a second copy of the same user
                // stays in the list.
                foreach (object item in lstSelUses.Items)
                {
                    frmListBase.ListItem li = (frmListBase.ListItem)item;
                    if (int.Parse(li.Value.ToString()) == userId)
                    {
                        lstSelUses.Items.Remove(li);
                        break;
                    }
                }
            }
            private void lstAllContacts_MouseClick(object sender, MouseEventArgs e)
            {

            }

            private void lstAllContacts_MouseMove(object sender, MouseEventArgs e)
            {
                // Reset first, so the text falls back to the default whenever the pointer is not
                // over a contact.
                lblUserInfo.Text = DefaultTextUserInfo;
                // IndexFromPoint needs list-relative coordinates, so the screen cursor position is
                // converted to the list's client coordinates first.
                System.Drawing.Point p = lstAllContacts.PointToClient(Cursor.Position);
                int index = lstAllContacts.IndexFromPoint(p);
                if (index != -1)
                {
                    try
                    {
                        frmListBase.ListItem li = (frmListBase.ListItem)lstAllContacts.ListBox.Items[index];
                        string _userId = li.Value.ToString();
                        // _htAllContacts is keyed by string. An item whose Value is an int, such
                        // as a new guest moved to the left, finds nothing, and the resulting
                        // exception falls back to the default text.
                        lblUserInfo.Text = _htAllContacts[_userId].ToString();
                    }
                    catch
                    {
                        lblUserInfo.Text = DefaultTextUserInfo;
                    }
                }
                else
                {
                    lblUserInfo.Text = DefaultTextUserInfo;
                }
            }
            private void lstAllContacts_MouseLeave(object sender, EventArgs e)
            {
                lblUserInfo.Text = DefaultTextUserInfo;
            }

            /// <summary>
            /// Guests may not create guests. A new guest goes straight into the selected list,
            /// never into the all-contacts list.
            /// </summary>
            private void lnkCreateGuest_LinkClicked(object sender, EventArgs e)
            {
                Servers oServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
                // A server missing from HT_Servers makes oServer null, and this property read then
                // throws.
                if (!oServer.IsGuestUser)
                {
                    using (frmUserAddModify frm = new frmUserAddModify(ServerIP, true, true))
                    {
                        DialogResult res = frm.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            // The new guest's id arrives as an int, so its Value differs in type
                            // from loaded contacts, whose ids are strings.
                            int _userId = frm.UserId;
                            string _userName = frm.UserName;
                            frmListBase.ListItem li = new frmListBase.ListItem(_userName, _userId,true);
                            lstSelUses.Items.Add(li);
                        }
                    }
                }
                else
                {
                    ShowErrorMsg("Sorry you are a guest. Guests cannot add their own guests, however if your organization licences its own goTransfer MFT server then you can send files to your collogues and to guests.");
                }
            }

            private void lstAllContacts_MouseDoubleClick(object sender, MouseEventArgs e)
            {
                // IndexFromPoint returns -1 when the double-click lands below the last item, so
                // clicks on empty space move nothing.
                int index = this.lstAllContacts.IndexFromPoint(e.Location);
                if (index != -1)
                {
                    // A double-click also selects the clicked row, so SelectedItem is the item
                    // that was clicked.
                    frmListBase.ListItem li = (frmListBase.ListItem)lstAllContacts.SelectedItem;
                    // The same ListItem object moves between the lists, so moving it back restores
                    // the original item with its original Value.
                    lstSelUses.Items.Add(li);
                    int userId = int.Parse(li.Value.ToString());
                    RemoveItemsFromAllContactsList(userId);
                }
            }
            /// <summary>
            /// Ids are gathered first and removed afterwards, since removing from lstAllContacts
            /// inside this loop would change SelectedItems while it is being enumerated.
            /// </summary>
            private void btnPushToRight_Click(object sender, EventArgs e)
            {                
                //user can select more than one item in lstAllContacts
                List<int> idsLst = new List<int>();
                foreach (object obj in lstAllContacts.SelectedItems)
                {                   
                    // Items are added to the right list while SelectedItems is enumerated; this
                    // does not change the left list, so the enumeration is not disturbed.
                    lstSelUses.Items.Add(obj);
                    frmListBase.ListItem item = (frmListBase.ListItem)obj;
                    idsLst.Add(int.Parse(item.Value.ToString()));
                }
                foreach (int id in idsLst)
                {                   
                    RemoveItemsFromAllContactsList(id);
                }
            }
            /// <summary>
            /// Ids are collected before removal, since removing while enumerating Items would
            /// throw.
            /// </summary>
            private void btnPushAllToRight_Click(object sender, EventArgs e)
            {
                List<int> idsLst = new List<int>();
                // Moves whatever the left list currently shows, so during a search only the
                // matching contacts move and the rest stay in the snapshot.
                foreach (object obj in lstAllContacts.Items)
                {
                    lstSelUses.Items.Add(obj);
                    frmListBase.ListItem item = (frmListBase.ListItem)obj;
                    idsLst.Add(int.Parse(item.Value.ToString()));
                }
                foreach (int id in idsLst)
                {
                    RemoveItemsFromAllContactsList(id);
                }
            }
            private void lstSelUses_MouseDoubleClick(object sender, MouseEventArgs e)
            {
                int index = this.lstSelUses.IndexFromPoint(e.Location);
                if (index != -1)
                {
                    // The double-click has already selected the clicked row, so SelectedItem is
                    // that row.
                    frmListBase.ListItem li = (frmListBase.ListItem)lstSelUses.SelectedItem;
                    lstAllContacts.Items.Add(li);
                    // The item is added back to allItems1 so that searching and clearing the
                    // search still include it.
                    allItems1.Add(li);
                    int userId = int.Parse(li.Value.ToString());
                    RemoveItemsFromSelUsersList(userId);
                }
            }
            private void btnPushToLeft_Click(object sender, EventArgs e)
            {
                //user can select more than one item to remove from left
                List<int> userIds = new List<int>();
                foreach (object item in lstSelUses.SelectedItems)
                {
                    frmListBase.ListItem li = (frmListBase.ListItem)item;
                    // The item goes back into allItems1 so that later searches and clearing the
                    // search can show it again.
                    allItems1.Add(li);// added so can be re-added for searches
                    // The item is added to the left list, which does not change
                    // lstSelUses.SelectedItems during this loop.
                    lstAllContacts.Items.Add(item);

                    userIds.Add(int.Parse(li.Value.ToString()));
                }
                foreach (int userId in userIds)
                {
                    RemoveItemsFromSelUsersList(userId);
                }
            }
            /// <summary>
            /// Each item is added back to allItems1 so that it can be searched again.
            /// </summary>
            private void btnPushAllToLeft_Click(object sender, EventArgs e)
            {
                List<int> userIds = new List<int>();
                foreach (object item in lstSelUses.Items)
                {
                    frmListBase.ListItem li = (frmListBase.ListItem)item;
                    allItems1.Add(li);
                    // Moving everything back leaves the right list empty, which makes page 2
                    // validation fail only when AccessType is Contacts.
                    lstAllContacts.Items.Add(item);
                    userIds.Add(int.Parse(li.Value.ToString()));
                }
                foreach (int userId in userIds)
                {
                    RemoveItemsFromSelUsersList(userId);
                }
            }
            private void lstAllContacts_KeyDown(object sender, KeyEventArgs e)
            {
                // SuppressKeyPress stops the "A" keystroke from also jumping to an item that
                // starts with A.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.SuppressKeyPress = true;
                    // The lists use MultiExtended selection, so selecting each index in turn
                    // leaves every item selected.
                    for (int i = 0; i < lstAllContacts.Items.Count; i++)
                    {
                        lstAllContacts.SetSelected(i, true);
                    }
                }
            }
            private void lstSelUses_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    // Same select-all behaviour for the right list, with the keystroke suppressed
                    // so it does not also jump to an item.
                    e.SuppressKeyPress = true;
                    for (int i = 0; i < lstSelUses.Items.Count; i++)
                    {
                        lstSelUses.SetSelected(i, true);
                    }
                }
            }

            private void txtSearch1_TextChanged(object sender, EventArgs e)
            {
                // With search mode active and the box emptied, the clear button stays available.
                // Typing text shows the search button again.
                if (_isSearchMode1 && txtSearch1.Text.Length == 0)
                {
                    btnTxtClearSearch1.Visible = true;
                    btnTxtSearch1.Visible = false;
                }
                else if (txtSearch1.Text.Length > 0)
                {
                    btnTxtClearSearch1.Visible = false;
                    btnTxtSearch1.Visible = true;
                }
            }

            private void txtSearch1_Enter(object sender, EventArgs e)
            {

            }

            private void txtSearch1_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter runs the same search as the search button, and suppressing the key
                    // press keeps it from reaching the text box.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    btnTxtSearch1_Click(sender, e);
                }
            }

            private void txtSearch1_Leave(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Empty text does nothing. Otherwise search mode starts and the clear button replaces
            /// the search button.
            /// </summary>
            private void btnTxtSearch1_Click(object sender, EventArgs e)
            {
               
                string value = txtSearch1.Text;
                // An empty box returns before search mode or the buttons change.
                if (String.IsNullOrEmpty(value))
                    return;
                btnTxtClearSearch1.Visible = true;
                btnTxtSearch1.Visible = false;
                Search1(value);                
                // Set after the search has run, so the clear button can later restore the full
                // list.
                _isSearchMode1 = true;

            }

            /// <summary>
            /// This filters lstAllContacts against the allItems1 snapshot using a case-insensitive
            /// substring match. Matches not currently shown are appended at the end, so the
            /// displayed order can differ from the snapshot.
            /// </summary>
            public void Search1(string term)
            {
                if (string.IsNullOrEmpty(term))
                {
                    return;
                }

                // Searching in saved items since we might have done this already before.
                if (allItems1 == null || allItems1.Count == 0)
                    SaveItems1();

                // Both sides are lowercased, so the term "ann" matches a contact named "Anne".
                string userInput = term.ToLower();

                List<frmListBase.ListItem> list = new List<frmListBase.ListItem>();
                foreach (frmListBase.ListItem f in allItems1)
                {
                    if (f.Text.ToLower().Contains(userInput))
                    {
                        // Matches that were filtered out earlier are appended at the end of the
                        // list.
                        if (!lstAllContacts.Items.Contains(f))
                        {
                            lstAllContacts.Items.Add(f);
                        }
                    }
                    else
                    {
                        // Non-matches still shown are removed, so the list ends up holding only
                        // items whose text contains the term.
                        if (lstAllContacts.Items.Contains(f))
                        {
                            lstAllContacts.Items.Remove(f);
                        }
                    }
                }
                if (list.Count > 0)
                {
                    foreach (frmListBase.ListItem i in list)
                    {
                        lstAllContacts.Items.Remove(i);
                    }
                }

            }

            /// <summary>
            /// This takes a snapshot of the left list as the base for searching.
            /// </summary>
            protected void SaveItems1()
            {
                // Called after each successful contact load, so it replaces the previous server's
                // snapshot instead of adding to it.
                allItems1.Clear();
                foreach (frmListBase.ListItem oitems in lstAllContacts.Items)
                {
                    allItems1.Add(oitems);

                }

            }

            protected void ClearItems1()
            {
                // Empties both the left list and its search snapshot together.
                lstAllContacts.Items.Clear();
                allItems1.Clear();

            }

            private void btnTxtClearSearch1_Click(object sender, EventArgs e)
            {
                // Returns when no search is active, so the button does nothing outside search
                // mode.
                if (!_isSearchMode1)
                    return;
                _isSearchMode1 = false;
                // Setting Text raises TextChanged, but with search mode already off and the box
                // empty neither branch there changes the buttons.
                txtSearch1.Text = string.Empty;
                btnTxtClearSearch1.Visible = false;
                btnTxtSearch1.Visible = true;
                // Cleared before the refill so items are not listed twice.
                lstAllContacts.Items.Clear();
                // The full list is restored from the snapshot, in snapshot order.
                lstAllContacts.Items.AddRange(allItems1.ToArray());

            }

            /// <summary>
            /// The trimmed name is kept in Common.UploadFileName so that a later MakeFilesGrid
            /// rebuild reuses it instead of the first file's name. A blank entry is not stored, so
            /// the earlier value stays.
            /// </summary>
            private void txtUploadFileName_Leave(object sender, EventArgs e)
            {
                // Only a name that is not blank after trimming is stored, and the trimmed form is
                // the one saved.
                if (!String.IsNullOrEmpty(txtUploadFileName.Text.Trim()))
                {
                    Common.UploadFileName = txtUploadFileName.Text.Trim();
                }
            }

        #region designer code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The base class handles the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Initializes the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pnlMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblTest = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lnkAddFiles = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.cmbServer = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlPin = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblPin = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lstUsers = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.pnlRdoGrp = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rdoJustMe = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rdoSelContactsOnly = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rdoSelContactsOrPin = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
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
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtNotes = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnTestSendEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOptions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.pnlContacts = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtSearch1 = new WaterMarkedKryptonTextBox.WaterMarkedKryptonTextBox();
            this.btnTxtSearch1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.btnTxtClearSearch1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.lstSelUses = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.btnPushAllToLeft = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushToLeft = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushAllToRight = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushToRight = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lstAllContacts = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.lblAllContactsLable = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblUserInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnBack = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtAdd_Password = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPin)).BeginInit();
            this.pnlPin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRdoGrp)).BeginInit();
            this.pnlRdoGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).BeginInit();
            this.pnlNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContacts)).BeginInit();
            this.pnlContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.pnlMain);
            this.kryptonPanel.Controls.Add(this.btnBack);
            this.kryptonPanel.Controls.Add(this.btnOptions);
            this.kryptonPanel.Controls.Add(this.btnTestSendEmail);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.pnlNotes);
            this.kryptonPanel.Controls.Add(this.pnlContacts);
            this.kryptonPanel.Size = new System.Drawing.Size(639, 477);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(16, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(515, 440);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(105, 25);
            this.btnSave.TabIndex = 11;
            this.btnSave.Values.Text = "Next";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.lblTest);
            this.pnlMain.Controls.Add(this.pictureBox2);
            this.pnlMain.Controls.Add(this.lnkAddFiles);
            this.pnlMain.Controls.Add(this.cmbServer);
            this.pnlMain.Controls.Add(this.kryptonLabel8);
            this.pnlMain.Controls.Add(this.pnlPin);
            this.pnlMain.Controls.Add(this.lstUsers);
            this.pnlMain.Controls.Add(this.pnlRdoGrp);
            this.pnlMain.Controls.Add(this.txtUploadFileExt);
            this.pnlMain.Controls.Add(this.kryptonLabel3);
            this.pnlMain.Controls.Add(this.txtUploadFileName);
            this.pnlMain.Controls.Add(this.kryptonLabel2);
            this.pnlMain.Controls.Add(this.lblFilesGridTitle);
            this.pnlMain.Controls.Add(this.grdFiles);
            this.pnlMain.Location = new System.Drawing.Point(0, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(639, 431);
            this.pnlMain.TabIndex = 13;
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(239, 372);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(60, 20);
            this.lblTest.TabIndex = 80;
            this.lblTest.Values.Text = "test label";
            this.lblTest.Visible = false;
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
            this.cmbServer.Location = new System.Drawing.Point(476, 348);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(144, 21);
            this.cmbServer.TabIndex = 75;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(418, 348);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(64, 20);
            this.kryptonLabel8.TabIndex = 74;
            this.kryptonLabel8.Values.Text = "To Server:";
            // 
            // pnlPin
            // 
            this.pnlPin.Controls.Add(this.lblPin);
            this.pnlPin.Controls.Add(this.kryptonLabel5);
            this.pnlPin.Location = new System.Drawing.Point(18, 399);
            this.pnlPin.Name = "pnlPin";
            this.pnlPin.Size = new System.Drawing.Size(602, 23);
            this.pnlPin.TabIndex = 73;
            this.pnlPin.Visible = false;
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
            // lstUsers
            // 
            this.lstUsers.Location = new System.Drawing.Point(18, 374);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(81, 12);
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
            this.pnlRdoGrp.Location = new System.Drawing.Point(154, 374);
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
            this.rdoSelContactsOrPin.Location = new System.Drawing.Point(0, 187);
            this.rdoSelContactsOrPin.Name = "rdoSelContactsOrPin";
            this.rdoSelContactsOrPin.Size = new System.Drawing.Size(244, 20);
            this.rdoSelContactsOrPin.TabIndex = 0;
            this.rdoSelContactsOrPin.Values.Text = "Selected contacts or anyone with the pin";
            this.rdoSelContactsOrPin.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
            // 
            // txtUploadFileExt
            // 
            this.txtUploadFileExt.AlwaysActive = false;
            this.txtUploadFileExt.Enabled = false;
            this.txtUploadFileExt.Location = new System.Drawing.Point(357, 348);
            this.txtUploadFileExt.Name = "txtUploadFileExt";
            this.txtUploadFileExt.Size = new System.Drawing.Size(55, 20);
            this.txtUploadFileExt.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtUploadFileExt.TabIndex = 66;
            this.txtUploadFileExt.TabStop = false;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(332, 348);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(29, 20);
            this.kryptonLabel3.TabIndex = 65;
            this.kryptonLabel3.Values.Text = "Ext:";
            // 
            // txtUploadFileName
            // 
            this.txtUploadFileName.AlwaysActive = false;
            this.txtUploadFileName.Location = new System.Drawing.Point(102, 348);
            this.txtUploadFileName.MaxLength = 300;
            this.txtUploadFileName.Name = "txtUploadFileName";
            this.txtUploadFileName.Size = new System.Drawing.Size(232, 20);
            this.txtUploadFileName.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtUploadFileName.TabIndex = 64;
            this.txtUploadFileName.TabStop = false;
            this.txtUploadFileName.Leave += new System.EventHandler(this.txtUploadFileName_Leave);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(12, 348);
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
            this.grdFiles.Size = new System.Drawing.Size(602, 298);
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
            this.pnlNotes.Controls.Add(this.pictureBox3);
            this.pnlNotes.Controls.Add(this.kryptonLabel4);
            this.pnlNotes.Controls.Add(this.txtNotes);
            this.pnlNotes.Location = new System.Drawing.Point(0, 3);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(639, 431);
            this.pnlNotes.TabIndex = 14;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::DALTENIA.Properties.Resources.blk_3;
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(16, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(25, 25);
            this.pictureBox3.TabIndex = 103;
            this.pictureBox3.TabStop = false;
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(47, 3);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(125, 20);
            this.kryptonLabel4.TabIndex = 102;
            this.kryptonLabel4.Values.Text = "Add notes (Optional)";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(16, 33);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(604, 367);
            this.txtNotes.TabIndex = 0;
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
            this.btnTestSendEmail.Location = new System.Drawing.Point(267, 440);
            this.btnTestSendEmail.Name = "btnTestSendEmail";
            this.btnTestSendEmail.Size = new System.Drawing.Size(105, 25);
            this.btnTestSendEmail.TabIndex = 19;
            this.btnTestSendEmail.Values.Text = "SendTestMail";
            this.btnTestSendEmail.Visible = false;
            this.btnTestSendEmail.Click += new System.EventHandler(this.btnTestSendEmail_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.Location = new System.Drawing.Point(127, 440);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(105, 25);
            this.btnOptions.TabIndex = 20;
            this.btnOptions.Values.Text = "Options";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // pnlContacts
            // 
            this.pnlContacts.Controls.Add(this.pictureBox1);
            this.pnlContacts.Controls.Add(this.txtSearch1);
            this.pnlContacts.Controls.Add(this.lstSelUses);
            this.pnlContacts.Controls.Add(this.btnPushAllToLeft);
            this.pnlContacts.Controls.Add(this.btnPushToLeft);
            this.pnlContacts.Controls.Add(this.kryptonButton3);
            this.pnlContacts.Controls.Add(this.btnPushAllToRight);
            this.pnlContacts.Controls.Add(this.btnPushToRight);
            this.pnlContacts.Controls.Add(this.kryptonLabel1);
            this.pnlContacts.Controls.Add(this.lstAllContacts);
            this.pnlContacts.Controls.Add(this.lblAllContactsLable);
            this.pnlContacts.Controls.Add(this.lblUserInfo);
            this.pnlContacts.Location = new System.Drawing.Point(0, 3);
            this.pnlContacts.Name = "pnlContacts";
            this.pnlContacts.Size = new System.Drawing.Size(639, 431);
            this.pnlContacts.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::DALTENIA.Properties.Resources.blk_2;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(16, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.TabIndex = 101;
            this.pictureBox1.TabStop = false;
            // 
            // txtSearch1
            // 
            this.txtSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch1.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.btnTxtSearch1,
            this.btnTxtClearSearch1});
            this.txtSearch1.Location = new System.Drawing.Point(18, 34);
            this.txtSearch1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch1.Name = "txtSearch1";
            this.txtSearch1.Size = new System.Drawing.Size(265, 24);
            this.txtSearch1.StateCommon.Content.Color1 = System.Drawing.Color.Gray;
            this.txtSearch1.TabIndex = 99;
            this.txtSearch1.WaterMarkBackColor = System.Drawing.Color.Empty;
            this.txtSearch1.WaterMarkFont = null;
            this.txtSearch1.WaterMarkFontColor = System.Drawing.Color.Gray;
            this.txtSearch1.WaterMarkText = "Search";
            this.txtSearch1.WaterMarkUseBackColor = true;
            this.txtSearch1.WaterMarkUseFont = true;
            this.txtSearch1.WaterMarkUseFontColor = true;
            this.txtSearch1.TextChanged += new System.EventHandler(this.txtSearch1_TextChanged);
            this.txtSearch1.Enter += new System.EventHandler(this.txtSearch1_Enter);
            this.txtSearch1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch1_KeyDown);
            this.txtSearch1.Leave += new System.EventHandler(this.txtSearch1_Leave);
            // 
            // btnTxtSearch1
            // 
            this.btnTxtSearch1.Image = global::DALTENIA.Properties.Resources.Search1;
            this.btnTxtSearch1.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Custom1;
            this.btnTxtSearch1.UniqueName = "BF6251253C914B5F6DA3AA0AB28A0564";
            this.btnTxtSearch1.Click += new System.EventHandler(this.btnTxtSearch1_Click);
            // 
            // btnTxtClearSearch1
            // 
            this.btnTxtClearSearch1.Image = global::DALTENIA.Properties.Resources.SearchClose;
            this.btnTxtClearSearch1.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Custom1;
            this.btnTxtClearSearch1.UniqueName = "36B2EEBA6A924D750A98FDC080ED72BC";
            this.btnTxtClearSearch1.Visible = false;
            this.btnTxtClearSearch1.Click += new System.EventHandler(this.btnTxtClearSearch1_Click);
            // 
            // lstSelUses
            // 
            this.lstSelUses.Location = new System.Drawing.Point(355, 66);
            this.lstSelUses.Name = "lstSelUses";
            this.lstSelUses.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelUses.Size = new System.Drawing.Size(265, 320);
            this.lstSelUses.TabIndex = 98;
            // 
            // btnPushAllToLeft
            // 
            this.btnPushAllToLeft.Location = new System.Drawing.Point(291, 211);
            this.btnPushAllToLeft.Name = "btnPushAllToLeft";
            this.btnPushAllToLeft.Size = new System.Drawing.Size(55, 25);
            this.btnPushAllToLeft.TabIndex = 97;
            this.btnPushAllToLeft.Values.Text = "<<";
            this.btnPushAllToLeft.Click += new System.EventHandler(this.btnPushAllToLeft_Click);
            // 
            // btnPushToLeft
            // 
            this.btnPushToLeft.Location = new System.Drawing.Point(291, 181);
            this.btnPushToLeft.Name = "btnPushToLeft";
            this.btnPushToLeft.Size = new System.Drawing.Size(55, 25);
            this.btnPushToLeft.TabIndex = 96;
            this.btnPushToLeft.Values.Text = "<";
            this.btnPushToLeft.Click += new System.EventHandler(this.btnPushToLeft_Click);
            // 
            // kryptonButton3
            // 
            this.kryptonButton3.Location = new System.Drawing.Point(292, 129);
            this.kryptonButton3.Name = "kryptonButton3";
            this.kryptonButton3.Size = new System.Drawing.Size(55, 42);
            this.kryptonButton3.TabIndex = 95;
            this.kryptonButton3.Values.ExtraText = "New\r\nGuest\r\n";
            this.kryptonButton3.Values.Text = "";
            this.kryptonButton3.Click += new System.EventHandler(this.lnkCreateGuest_LinkClicked);
            // 
            // btnPushAllToRight
            // 
            this.btnPushAllToRight.Location = new System.Drawing.Point(291, 96);
            this.btnPushAllToRight.Name = "btnPushAllToRight";
            this.btnPushAllToRight.Size = new System.Drawing.Size(55, 25);
            this.btnPushAllToRight.TabIndex = 94;
            this.btnPushAllToRight.Values.Text = ">>";
            this.btnPushAllToRight.Click += new System.EventHandler(this.btnPushAllToRight_Click);
            // 
            // btnPushToRight
            // 
            this.btnPushToRight.Location = new System.Drawing.Point(291, 66);
            this.btnPushToRight.Name = "btnPushToRight";
            this.btnPushToRight.Size = new System.Drawing.Size(55, 25);
            this.btnPushToRight.TabIndex = 93;
            this.btnPushToRight.Values.Text = ">";
            this.btnPushToRight.Click += new System.EventHandler(this.btnPushToRight_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(353, 37);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(108, 20);
            this.kryptonLabel1.TabIndex = 92;
            this.kryptonLabel1.Values.Text = "Selected Contacts";
            // 
            // lstAllContacts
            // 
            this.lstAllContacts.Location = new System.Drawing.Point(18, 66);
            this.lstAllContacts.Name = "lstAllContacts";
            this.lstAllContacts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAllContacts.Size = new System.Drawing.Size(265, 320);
            this.lstAllContacts.TabIndex = 91;
            // 
            // lblAllContactsLable
            // 
            this.lblAllContactsLable.Location = new System.Drawing.Point(47, 7);
            this.lblAllContactsLable.Name = "lblAllContactsLable";
            this.lblAllContactsLable.Size = new System.Drawing.Size(277, 20);
            this.lblAllContactsLable.TabIndex = 90;
            this.lblAllContactsLable.Values.Text = "Select the contacts who can download these files";
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Location = new System.Drawing.Point(16, 398);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new System.Drawing.Size(447, 20);
            this.lblUserInfo.TabIndex = 100;
            this.lblUserInfo.Values.Text = "Click on New Guest for more info on getting your own server and adding guests";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(404, 440);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(105, 25);
            this.btnBack.TabIndex = 21;
            this.btnBack.Values.Text = "Previous";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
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
            // frmUploadFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 477);
            this.Name = "frmUploadFile";
            this.Text = "Upload File(s)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUploadFile_FormClosing);
            this.Load += new System.EventHandler(this.frmUploadFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContacts)).EndInit();
            this.pnlContacts.ResumeLayout(false);
            this.pnlContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #region Controls
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSave;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblFilesGridTitle;
        /// <summary>
        /// The file grid; its rows are built on the files worker and added on the UI thread, and
        /// the Delete key removes the selected path.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUploadFileName;
        /// <summary>
        /// Disabled in the designer, so only MakeFilesGrid sets its text.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUploadFileExt;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        /// <summary>
        /// Hidden in the designer, so its radio buttons cannot be clicked and keep their designer
        /// states.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlRdoGrp;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoJustMe;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoSelContactsOnly;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rdoSelContactsOrPin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblPin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        /// <summary>
        /// Hidden list that RefreshUsersList fills from TblSelectedUsers; FrmSelGroups_Users refers
        /// to its Items collection.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstUsers;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlPin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        /// <summary>
        /// DropDownList style, so only the online servers added by BindServersCmb can be chosen.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbServer;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkAddFiles;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTestSendEmail;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.DataGridViewImageColumn FileIcon;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileName;
        /// <summary>
        /// Holds the "File" or "Folder" text and is the column the grid is sorted on after each
        /// rebuild.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileType;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileSize;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn DateModified;
        /// <summary>
        /// Hidden column that holds each row's full path, matching an entry in _filesLst.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FullPath;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlContacts;
        private WaterMarkedKryptonTextBox.WaterMarkedKryptonTextBox txtSearch1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnTxtSearch1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnTxtClearSearch1;
        /// <summary>
        /// Right-hand list of chosen contacts, copied into TblSelectedUsers when page 3 opens.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstSelUses;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushAllToLeft;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushToLeft;
        /// <summary>
        /// The New Guest button, whose Click runs lnkCreateGuest_LinkClicked.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushAllToRight;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushToRight;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        /// <summary>
        /// Left-hand list of loadable contacts, filtered in place by Search1 and restored from
        /// allItems1 when the search is cleared.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstAllContacts;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAllContactsLable;
        /// <summary>
        /// Shows the hover details from _htAllContacts, or the default info text when the pointer
        /// is not over a known contact.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUserInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnBack;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtAdd_Password;  
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTest;
        #endregion
        #endregion
        #endregion
    }
}
