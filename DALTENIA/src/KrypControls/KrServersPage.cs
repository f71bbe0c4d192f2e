/*
 * Manages the saved server list and, for one selected server, its user accounts, on a page with
 * two panels stacked in the same place. ResetPanel reads Common.TblServers from the servers XML
 * and imports any one-time auto-configuration file. bgwServerLoad then connects to each row, signs
 * in where AutoLogin is set and puts each connected Servers object into
 * frmMain.instance.HT_Servers, keyed by IP; its completion handler turns the UI back on. Selection
 * changes in the server grid recompute the ribbon commands from the row's position and
 * ServerStatus text. The commands act on the shared table and rewrite the servers XML after a
 * delete, import or move. Showing and Hiding bind and unbind the shared ribbon buttons and use
 * _isServerPanelShowing to restore the groups of whichever panel is on top.
 */
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALTENIA.DAC;
using DALTENIA.Dialogs;
using goLib.Classes;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// Page with two panels filling the same area: the saved server list and the users of one
    /// server. Whichever panel is brought to front is visible.
    /// </summary>
    public class KrServersPage : KrBasePanel
    {
        private const int DAYS_DIFF = 14;
        /// <summary>
        /// Length in milliseconds of each Thread.Sleep in bgwServerLoad_DoWork, taken after a
        /// connection or sign-in result is reported.
        /// </summary>
        private int ThreadSleepTime = 500;
        /// <summary>
        /// Set by ResetPanel when the servers XML is found, and by
        /// CheckForAutoConfigServerForNewUser after it writes that file. ResetPanel starts the
        /// background connection pass only when it is true.
        /// </summary>
        private bool _serverXMLExists = false;
        /// <summary>
        /// Cleared by cmdUsersList_Execute and set again by lnkBack_LinkClicked. Showing and Hiding
        /// read it to choose which ribbon groups to show or hide.
        /// </summary>
        private bool _isServerPanelShowing = true;
        /// <summary>
        /// IP of the selected server row, or "" after SelectionClear_Servers. The user commands and
        /// LoadUsersGrid use it as the key into frmMain.instance.HT_Servers.
        /// </summary>
        private string _selectedServerIP = "";
        private ExpandButton _activeExpandedButton;
        private bool _isMaximizedMode = false;
        private bool _invoicingMode = true;
        /// <summary>
        /// Whether the listed server's stored role is exactly ADMIN. Showing reads it to bring back
        /// the edit-users group while the users panel is on top.
        /// </summary>
        private bool _selectedServerUserAdmin = false;
        /// <summary>
        /// Id of the selected user, or 0 when none is selected. Modify, delete and send-details use
        /// it to find the user row or to address the server.
        /// </summary>
        private int _selectedUserId = 0;

        /// <summary>
        /// These commands are created in the constructor and attached to frmMain's shared ribbon
        /// buttons in Showing. While a command is attached, its Enabled, text and images drive that
        /// button.
        /// </summary>
        private KryptonCommand cmdAddServer;
        private KryptonCommand cmdModifyServer;
        private KryptonCommand cmdDeleteServer;
        private KryptonCommand cmdUsersList;
        private KryptonCommand cmdLogon;
        private KryptonCommand cmdLogoff;
        private KryptonCommand cmdAddUser;
        private KryptonCommand cmdAddGuestUser;
        private KryptonCommand cmdModUser;
        private KryptonCommand cmdDelUser;
        private KryptonCommand cmdSendLoginDetails;
        private KryptonCommand cmdServerUp;
        private KryptonCommand cmdServerDown;
        
        private DataSet _dsLog;

        private BindingSource _bsInvoices;
        private BindingSource _bsTransLog;
        private long? _selectedInvoiceId;
        private string _overDueInvoceIds;
        private string _outstandingInvoceIds;
        private decimal _totOutstandingAmount;
        private decimal _totOverDueAmount;

        internal bool GTXFileDropped;
        internal KrHomePanel _homePanel;

        private IContainer components;
        /// <summary>
        /// Users panel. pnlInvoice holds the server grid, and both fill krPanel, so BringToFront on
        /// one of them decides which list is visible.
        /// </summary>
        private KryptonPanel pnlUsers;
        private KryptonPanel pnlUsersContainer;
        private KryptonDataGridView DGVUsersList;
        private KryptonPanel pnlUserTitle;
        private ExpandButton expandButton1;
        private DottedLineControl dottedLineControl2;
        private KryptonLabel lblUsersTitle;
        private KryptonPanel pnlInvoice;
        private KryptonPanel pnlInvContainer;
        /// <summary>
        /// Server grid, bound directly to Common.TblServers. The hidden UserRole and Passkey
        /// columns still carry row values that are read by column name.
        /// </summary>
        private KryptonDataGridView DGViewServers;
        private KryptonPanel pnlInvTitle;
        private ExpandButton expInvoices;
        private DottedLineControl dottedLineControl1;
        private KryptonLabel lblInvoicesTitle;
        private KryptonLinkLabel lnkBack;
        /// <summary>
        /// Shows the progress text from bgwServerLoad while servers are loading. It is hidden once
        /// loading or initialisation has finished.
        /// </summary>
        private TransparentLabel lblStatus;
        private BackgroundWorker bgwServerLoad;
        private KryptonDataGridViewTextBoxColumn colUserType;
        private KryptonDataGridViewTextBoxColumn colUserTitle;
        private KryptonDataGridViewTextBoxColumn colFirstName;
        private KryptonDataGridViewTextBoxColumn colSurname;
        private KryptonDataGridViewTextBoxColumn colCompanyName;
        private KryptonDataGridViewTextBoxColumn colEmail;
        private KryptonDataGridViewCheckBoxColumn IsAdmin;
        private KryptonDataGridViewTextBoxColumn colUsername_UsersGrid;
        private KryptonDataGridViewTextBoxColumn colAddedBy;
        /// <summary>
        /// Hidden column whose value GetSelectedUserId reads to identify the selected user.
        /// </summary>
        private DataGridViewTextBoxColumn UserId;
        private KryptonDataGridViewTextBoxColumn ServerName;
        private KryptonDataGridViewTextBoxColumn ServerIP;
        private KryptonDataGridViewTextBoxColumn Port;
        private KryptonDataGridViewTextBoxColumn Username;
        private KryptonDataGridViewCheckBoxColumn AutoLogin;
        private KryptonDataGridViewTextBoxColumn ServerStatus;
        private KryptonDataGridViewTextBoxColumn UserRole;
        private KryptonDataGridViewTextBoxColumn Passkey;

        /// <summary>
        /// All commands except the Add ones start disabled until a server or user is selected.
        /// </summary>
        public KrServersPage()
        {
            // The designer controls must exist before the grid settings and event hookups below
            // refer to them.
            InitializeComponent();

            #region Commands
            // The commands are built here in code and handed to frmMain's ribbon buttons each time
            // the page is shown.
            cmdAddServer = new KryptonCommand();
            cmdModifyServer = new KryptonCommand();
            cmdDeleteServer = new KryptonCommand();

            cmdUsersList = new KryptonCommand();
            cmdLogon = new KryptonCommand();
            cmdLogoff = new KryptonCommand();
            cmdAddUser = new KryptonCommand();
            cmdAddGuestUser = new KryptonCommand();
            cmdModUser = new KryptonCommand();
            cmdDelUser = new KryptonCommand();
            cmdSendLoginDetails = new KryptonCommand();
            cmdServerUp = new KryptonCommand();
            cmdServerDown = new KryptonCommand();

            cmdAddServer.TextLine1 = "Add";
            cmdAddServer.ImageLarge = DALTENIA.Properties.Resources.add_server_wt;

            cmdAddServer.ImageSmall = DALTENIA.Properties.Resources.add_server_wt;

            cmdModifyServer.TextLine1 = "Modify";
            cmdModifyServer.ImageLarge = DALTENIA.Properties.Resources.mod_server_wt;

            cmdModifyServer.ImageSmall = DALTENIA.Properties.Resources.mod_server_wt;

            cmdDeleteServer.TextLine1 = "Delete";
            cmdDeleteServer.ImageLarge = DALTENIA.Properties.Resources.del_server_wt;

            cmdDeleteServer.ImageSmall = DALTENIA.Properties.Resources.del_server_wt;

            cmdUsersList.ImageLarge = DALTENIA.Properties.Resources.manage_users_wt;

            cmdUsersList.ImageSmall = DALTENIA.Properties.Resources.manage_users_wt;

            // TextLine1 and TextLine2 give a two-line ribbon caption, here "Users" over "List".
            cmdUsersList.TextLine1 = "Users";
            cmdUsersList.TextLine2 = "List";
            cmdLogon.ImageLarge = DALTENIA.Properties.Resources.server_logon_wt;

            cmdLogon.ImageSmall = DALTENIA.Properties.Resources.server_logon_wt;

            cmdLogon.TextLine1 = "Log On";

            cmdLogoff.ImageLarge = DALTENIA.Properties.Resources.server_logoff_wt;

            cmdLogoff.ImageSmall = DALTENIA.Properties.Resources.server_logoff_wt;

            cmdLogoff.TextLine1 = "Log Off";

            cmdAddUser.ImageLarge = DALTENIA.Properties.Resources.add_user_wt;

            cmdAddUser.ImageSmall = DALTENIA.Properties.Resources.add_user_wt;

            cmdAddUser.TextLine1 = "Add";
            cmdAddUser.TextLine2 = "Staff";
            cmdAddGuestUser.ImageLarge = DALTENIA.Properties.Resources.add_user_wt;

            cmdAddGuestUser.ImageSmall = DALTENIA.Properties.Resources.add_user_wt;

            cmdAddGuestUser.TextLine1 = "Add";
            cmdAddGuestUser.TextLine2 = "Guest";

            cmdModUser.ImageLarge = DALTENIA.Properties.Resources.mod_user_wt;

            cmdModUser.ImageSmall = DALTENIA.Properties.Resources.mod_user_wt;

            cmdModUser.TextLine1 = "Modify";
            cmdDelUser.ImageLarge = DALTENIA.Properties.Resources.del_user_wt;

            cmdDelUser.ImageSmall = DALTENIA.Properties.Resources.del_user_wt;

            cmdDelUser.TextLine1 = "Delete";
            cmdSendLoginDetails.ImageLarge = DALTENIA.Properties.Resources.Login1;

            cmdSendLoginDetails.ImageSmall = DALTENIA.Properties.Resources.Login1;

            cmdSendLoginDetails.TextLine1 = "Server/login";
            cmdSendLoginDetails.TextLine2 = "Details";
            cmdServerDown.ImageLarge = DALTENIA.Properties.Resources.down_server_wt;
            cmdServerDown.ImageSmall = DALTENIA.Properties.Resources.down_server_wt;
            cmdServerDown.TextLine1 = "Down";
            cmdServerDown.Enabled = false;
            cmdServerUp.ImageLarge = DALTENIA.Properties.Resources.up_server_wt;

            cmdServerUp.ImageSmall = DALTENIA.Properties.Resources.up_server_wt;

            cmdServerUp.TextLine1 = "Up";
            cmdServerUp.Enabled = false;
            cmdModifyServer.Enabled = false;
            cmdDeleteServer.Enabled = false;
            cmdUsersList.Enabled = false;
            cmdLogon.Enabled = false;
            cmdLogoff.Enabled = false;
            cmdModUser.Enabled = false;
            cmdDelUser.Enabled = false;
            cmdSendLoginDetails.Enabled = false;

            // Handlers are attached once, in the constructor. Showing only reassigns commands to
            // buttons, so a handler is never attached twice by repeated showing.
            cmdAddServer.Execute += cmdAddServer_Execute;
            cmdModifyServer.Execute += cmdModifyServer_Execute;
            cmdDeleteServer.Execute += cmdDeleteServer_Execute;

            cmdUsersList.Execute += cmdUsersList_Execute;
            cmdLogon.Execute += cmdLogon_Execute;
            cmdLogoff.Execute += cmdLogoff_Execute;

            cmdAddUser.Execute += cmdAddUser_Execute;
            cmdAddGuestUser.Execute += cmdAddGuestUser_Execute;
            cmdModUser.Execute += cmdModUser_Execute;
            cmdDelUser.Execute += cmdDelUser_Execute;
            cmdSendLoginDetails.Execute += cmdSendLoginDetails_Execute;
            cmdServerDown.Execute += cmdServerDown_Execute;
            cmdServerUp.Execute += cmdServerUp_Execute;
            #endregion

            // Only the designer columns appear. The hidden UserRole and UserId columns exist
            // because cells are read by those names.
            DGViewServers.AutoGenerateColumns = false;
            DGVUsersList.AutoGenerateColumns = false;
            DGViewServers.RowHeadersVisible = false;
            DGVUsersList.RowHeadersVisible = false;
            // Both grids raise SelectionChanged into handlers that recompute command states. The
            // server handler ignores events while the page is initialising.
            DGViewServers.RowsAdded += DGViewServers_RowsAdded;
            DGViewServers.RowPostPaint += DGViewServers_RowPostPaint;
            DGViewServers.SelectionChanged += DGViewServers_SelectionChanged;
            DGVUsersList.SelectionChanged += DGVUsersList_SelectionChanged;
        }

        /// <summary>
        /// Reads a dropped file, decrypts its text, and opens the prefilled add-server form when
        /// the text splits into exactly eight "|" fields.
        /// </summary>
        internal void Handle_GTX_FileDropped(FileInfo gtxFile)
        {
            try
            {
                string text = File.ReadAllText(gtxFile.FullName);
                string decrypted = goLib.Classes.Utils.GetDecryptedString(text);
                // RemoveEmptyEntries drops blank fields, so a file with any empty field yields
                // fewer than 8 and is ignored. Any read or decryption error is swallowed and
                // nothing is shown.
                string[] fields = decrypted.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // This check needs exactly eight fields, while the auto-configuration import
                // accepts eight or more.
                if (fields.Count() == 8)
                {
                    ShowAddServerDialogue(fields);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null argument opens the modal add/modify form and reloads the grid on OK. Fields from
        /// a dropped file open a modeless form prefilled with the first six values, so this returns
        /// before the user finishes.
        /// </summary>
        private void ShowAddServerDialogue(string[] arrFields)
        {
            if (arrFields != null)
            {
                frmServerAddGtx fGtx = new frmServerAddGtx();
                fGtx.StartPosition = FormStartPosition.CenterScreen;
                // Show returns at once, so this method does not reload the grid for this path.
                fGtx.Show(this);

                if (arrFields.Count() == 8)
                {
                    string _serverName = arrFields[0];
                    string _serverIP = arrFields[1];
                    string _port = arrFields[2];
                    string _passKey = arrFields[3];
                    string _username = arrFields[4];
                    string _password = arrFields[5];
                    string _userID = arrFields[6];
                    string _role = arrFields[7];
                    // The fields are filled after Show, so the form is already visible when its
                    // values arrive.
                    fGtx.FillFields(_serverName, _serverIP, _port, _passKey, _username, _password);
                }

            }
            else
            {
                // The using block disposes the modal form after ShowDialog returns. Only a result
                // of OK leads to ReloadServersGrid.
                using (frmServerAddModify f = new frmServerAddModify())
                {
                    DialogResult res = f.ShowDialog(this);
                    f.AddServerSettings();
                    if (res == DialogResult.OK)
                    {
                        ReloadServersGrid();
                    }
                }
            }

        }

        /// <summary>
        /// A null argument selects the modal add form rather than the prefilled one.
        /// </summary>
        private void cmdAddServer_Execute(object sender, EventArgs e)
        {
            ShowAddServerDialogue(null);

        }

        /// <summary>
        /// Asks for confirmation, logs off, then removes the selected server from the table, from
        /// HT_Servers and from the saved XML.
        /// </summary>
        private void cmdDeleteServer_Execute(object sender, EventArgs e)
        {
            DialogResult res = KryptonMessageBox.Show("Are you sure to delete this server?", Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (res == DialogResult.No) return;

            string xmlPath = Common.serversXML;
            // The IP is kept in a local before cmdLogoff_Execute runs, and that local is used for
            // the lookup and removal below.
            string serverIP = _selectedServerIP;
            // Log off before removing the row, so the uploads and downloads pages drop this server
            // while it is still selected.
            cmdLogoff_Execute(null, null);

            // Single quotes are doubled for the DataTable.Select filter, for example O'Brien
            // becomes 'O''Brien'.
            DataRow[] rows = Common.TblServers.Select("ServerIP='" + serverIP.Replace("'", "''") + "'");
            // Only the first row with this IP is deleted. The servers XML is then rewritten from
            // the table.
            foreach (DataRow row in rows)
            {
                int rowIndex = Common.TblServers.Rows.IndexOf(row);
                Common.TblServers.Rows[rowIndex].Delete();
                // Hashtable.Remove does nothing for a missing key, which covers servers that never
                // connected and so never got an entry.
                frmMain.instance.HT_Servers.Remove(serverIP);
                break;
            }
            Common.TblServers.WriteXml(xmlPath);
            // This recomputes the command states for whatever row is selected after the delete.
            ReloadServersGrid();

        }

        /// <summary>
        /// Opens the modal edit form loaded by the selected IP. An OK result refreshes the command
        /// states.
        /// </summary>
        private void cmdModifyServer_Execute(object sender, EventArgs e)
        {
            using (frmServerAddModify f = new frmServerAddModify())
            {
                f.LoadData(_selectedServerIP);
                DialogResult res = f.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    ReloadServersGrid();
                }
            }
        }

        /// <summary>
        /// Switches to the users panel for the selected server and swaps the ribbon groups. The
        /// edit-users group appears only when the stored role is ADMIN. With no selection, the cell
        /// reads throw and the exception is swallowed.
        /// </summary>
        private void cmdUsersList_Execute(object sender, EventArgs e)
        {
            try
            {
                // Cells are read by column name. A null cell value throws on ToString, and the
                // catch below ends the command without any message.
                string serverIp = DGViewServers.SelectedRows[0].Cells["ServerIP"].Value.ToString();
                string serverName = DGViewServers.SelectedRows[0].Cells["ServerName"].Value.ToString();
                string userRole = DGViewServers.SelectedRows[0].Cells["UserRole"].Value.ToString();
                lblUsersTitle.Text = "Users on " + serverName + " (Loading...)";

                // The server-list groups are hidden before the users groups are shown, so only one
                // set is visible at a time.
                frmMain.instance.KRGrpEditServers.Visible = frmMain.instance.KRGrpServerLogon.Visible = false;
                frmMain.instance.rbGrpUsersEmails.Visible = true;

                // The comparison is exact and case-sensitive, so a stored "admin" counts as not
                // admin.
                if (userRole == "ADMIN")
                {
                    frmMain.instance.rbGrpEditUsers.Visible = true;
                    _selectedServerUserAdmin = true;
                }
                else
                {
                    frmMain.instance.rbGrpEditUsers.Visible = false;
                    _selectedServerUserAdmin = false;
                }

                // Previous rows are cleared so another server's users are not shown while the new
                // list loads.
                if (DGVUsersList.DataSource != null)
                    ((DataTable)DGVUsersList.DataSource).Rows.Clear();

                pnlUsers.BringToFront();
                // LoadUsersGrid returns at once. The title keeps its loading suffix until the
                // worker's completion handler removes it.
                LoadUsersGrid();
                // Showing and Hiding use this flag to restore the ribbon groups that belong to the
                // panel on top.
                _isServerPanelShowing = false;
            }
            catch { }
        }

        /// <summary>
        /// Fetches the users of _selectedServerIP on a worker thread and binds them on the UI
        /// thread in RunWorkerCompleted. On a server error the result is null, the grid stays
        /// empty, and the loading suffix is still removed.
        /// </summary>
        private void LoadUsersGrid()
        {
            // The using block ends right after RunWorkerAsync returns. The work continues on its
            // own thread, and the completion handler still runs afterwards.
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                bool isGuestUser = false;
                worker.DoWork +=
                (
                    (s, e) =>
                    {
                        // The entry exists only for servers that connected at startup; see
                        // bgwServerLoad_DoWork.
                        Servers srv = (Servers)frmMain.instance.HT_Servers[_selectedServerIP];
                        // ErrorMessage equal to "" is taken as success, and Tables[0] then holds
                        // the users. Any other message leaves the result null.
                        DataSet ds = srv.GetAllUsersFullInfo();
                        if (srv.ErrorMessage == "")
                        {
                            if (srv.IsGuestUser)
                            {
                                isGuestUser = true;
                            }
                            e.Result = ds.Tables[0];
                        }
                        else
                        {
                            e.Result = null;
                        }
                    }
                );

                worker.RunWorkerCompleted +=
                (
                    (s, e) =>
                    {
                        // RunWorkerCompleted is raised on the UI thread, so the grid and the label
                        // are touched only here.
                        if (e.Result != null)
                        {
                            DataTable tblUsers = (DataTable)e.Result;
                            DGVUsersList.DataSource = tblUsers;
                            DGVUsersList.Focus();
                        }
                        // Only the suffix is removed, so the server name set by
                        // cmdUsersList_Execute stays in the title.
                        lblUsersTitle.Text = lblUsersTitle.Text.Replace(" (Loading...)", "");
                    }
                );
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Signs in to the selected server with a password typed now. The password is not written
        /// to the row.
        /// </summary>
        private void cmdLogon_Execute(object sender, EventArgs e)
        {
            using (frmAskUserPswd f = new frmAskUserPswd(this))
            {
                DialogResult res = f.ShowDialog();
                if (res == DialogResult.OK)
                {
                    string psw = f.Password;
                    // The selection is read after the password dialog closes, so it names the row
                    // selected at that moment.
                    string serverIP = GetSelectedServerIP();

                    DataRow[] rows = Common.TblServers.Select("ServerIP='" + serverIP.Replace("'", "''") + "'");
                    foreach (DataRow row in rows)
                    {
                        Servers srv = (Servers)frmMain.instance.HT_Servers[serverIP];
                        string userName = row["Username"].ToString();
                        string userRole = "";
                        string status = "";
                        int userID = 0;
                        bool isLicValid = false;
                        // AuthUser writes IsGuestUser straight into the shared Servers object as
                        // an out argument. Unlike bgwServerLoad_DoWork, this path does not test
                        // isLicValid; the return value of AuthUser alone decides Online.
                        if (srv.AuthUser(userName, psw, out userRole, out userID, out srv.IsGuestUser, out isLicValid))
                        {
                            status = Common.ServerStatus.Online.ToString();
                            // Only a successful sign-in changes the command states here. After a
                            // failure they stay as they were until the next selection change.
                            cmdModifyServer.Enabled = cmdDeleteServer.Enabled = cmdLogoff.Enabled = cmdUsersList.Enabled = true;
                            cmdLogon.Enabled = false;
                            // A new session means the uploads and downloads pages reload on their
                            // next showing.
                            frmMain.instance._uploadsPage.refreshRequired = frmMain.instance._downloadsPage.refreshRequired = true;
                        }
                        else if (srv.ErrorMessage == "")
                        {
                            status = Common.ServerStatus.InvalidLogin.ToString();
                        }
                        else
                        {
                            status = Common.ServerStatus.Offline.ToString();
                        }
                        // The status is written into the bound row, so the grid's Status cell
                        // shows the new value.
                        row["ServerStatus"] = status;
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Logging off only changes the local status and tells the uploads and downloads pages.
        /// Modify and Delete stay off until the next logon, matching the LoggedOff case in
        /// SelectedServerChanged.
        /// </summary>
        private void cmdLogoff_Execute(object sender, EventArgs e)
        {
            // cmdDeleteServer_Execute also calls this handler with null arguments, which it never
            // reads.
            string serverIP = GetSelectedServerIP();

            DataRow[] rows = Common.TblServers.Select("ServerIP='" + serverIP.Replace("'", "''") + "'");
            foreach (DataRow row in rows)
            {
                // Statuses are stored as enum names in text, so SelectedServerChanged compares
                // them as strings.
                row["ServerStatus"] = Common.ServerStatus.LoggedOff.ToString();
                cmdLogoff.Enabled = cmdUsersList.Enabled = false;
                cmdLogon.Enabled = true;
                cmdModifyServer.Enabled = false;
                cmdDeleteServer.Enabled = false;
                // The uploads and downloads pages are told by IP which server has logged off.
                frmMain.instance._uploadsPage.LogoutServer(serverIP);
                frmMain.instance._downloadsPage.LogoutServer(serverIP);
                break;


            }
        }

        /// <summary>
        /// The second argument chooses staff (false) or guest (true). The third argument is false
        /// in every call made from this page.
        /// </summary>
        private void cmdAddUser_Execute(object sender, EventArgs e)
        {
            using (frmUserAddModify f = new frmUserAddModify(_selectedServerIP , false , false))
            {
                f.ShowDialog(this);
                // The list is reloaded only when the form reports a change. A reload fetches the
                // full user list from the server again.
                if (f.ParentRefreshRequired)
                {
                    LoadUsersGrid();
                }
            }
        }
        private void cmdAddGuestUser_Execute(object sender, EventArgs e)
        {
            using (frmUserAddModify f = new frmUserAddModify(_selectedServerIP, true,false))
            {
                f.ShowDialog(this);
                if (f.ParentRefreshRequired)
                {
                    LoadUsersGrid();
                }
            }
        }

        private void cmdModUser_Execute(object sender, EventArgs e)
        {
            // The grid row index is kept so the same position can be selected again after a
            // refresh.
            int rowIndex = DGVUsersList.SelectedRows[0].Index;
            string type = DGVUsersList.SelectedRows[0].Cells[colUserType.Name].Value.ToString();
            bool isGuest = false;
            // The type cell is compared case-insensitively, so "Guest" and "guest" both open the
            // guest form.
            if (type.ToLower() == "guest")
                isGuest = true;
            // The guest flag comes from the row's type text, so the form opens in the matching
            // mode for that user.
            using (frmUserAddModify f = new frmUserAddModify(_selectedServerIP, isGuest,false))
            {
                DataTable tblUsers = (DataTable)DGVUsersList.DataSource;
                // UserId is an int, so the filter needs no quoting. rows[0] is the row of the
                // current selection.
                DataRow[] rows = tblUsers.Select("UserId=" + _selectedUserId);
                f.Load(rows[0]);
                f.ShowDialog(this);
                if (f.ParentRefreshRequired)
                {
                    LoadUsersGrid();
                    DGVUsersList.Rows[rowIndex].Selected = true;
                }
            }
        }

        private void cmdDelUser_Execute(object sender, EventArgs e)
        {
            DialogResult res = KryptonMessageBox.Show("Are you sure to delete this user?", Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (res == DialogResult.No) return;

            // The delete goes straight to the server through the cached Servers object. The list
            // reloads only when DeleteUser returns true.
            Servers srv = (Servers)frmMain.instance.HT_Servers[_selectedServerIP];
            if (srv.DeleteUser(_selectedUserId))
            {
                LoadUsersGrid();
            }
        }

        private void cmdSendLoginDetails_Execute(object sender, EventArgs e)
        {
            // The form receives the server IP and the selected user's row taken from the bound
            // users table.
            using (frmSendLoginDetails f = new frmSendLoginDetails(_selectedServerIP))
            {
                DataTable tblUsers = (DataTable)DGVUsersList.DataSource;
                DataRow[] rows = tblUsers.Select("UserId=" + _selectedUserId);
                f.Load(rows[0]);
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// The ribbon buttons are shared between pages, so this page rebinds its own commands every
        /// time it is shown.
        /// </summary>
        public override void Showing()
        {
            //ribbon command button assignment
            frmMain.instance.rbtnAddServer.KryptonCommand = this.cmdAddServer;
            frmMain.instance.rbtnModifyServer.KryptonCommand = this.cmdModifyServer;
            frmMain.instance.rbtnDelServer.KryptonCommand = this.cmdDeleteServer;
            frmMain.instance.rbtnUsersList.KryptonCommand = this.cmdUsersList;
            frmMain.instance.rbtnLogon.KryptonCommand = this.cmdLogon;
            frmMain.instance.rbtnLogoff.KryptonCommand = this.cmdLogoff;
            frmMain.instance.rbtnAddUser.KryptonCommand = this.cmdAddUser;
            frmMain.instance.rbtnAddGuestUser.KryptonCommand = this.cmdAddGuestUser;
            frmMain.instance.rbtnModUser.KryptonCommand = this.cmdModUser;
            frmMain.instance.rbtnDelUser.KryptonCommand = this.cmdDelUser;
            frmMain.instance.rbtnUSendDetails.KryptonCommand = this.cmdSendLoginDetails;
            frmMain.instance.btnServerDown.KryptonCommand = this.cmdServerDown;
            frmMain.instance.btnServerUp.KryptonCommand = this.cmdServerUp;

            // Saved column widths are applied every time the page is shown, not only at start-up.
            SetDefaultSettings();

            // Only the groups that belong to the panel on top are made visible here.
            if (_isServerPanelShowing)
            {
                frmMain.instance.KRGrpEditServers.Visible = frmMain.instance.KRGrpServerLogon.Visible = true;
            }
            else
            {
                if (_selectedServerUserAdmin)
                {
                    frmMain.instance.rbGrpEditUsers.Visible = true;

                }
                frmMain.instance.rbGrpUsersEmails.Visible = true;
            }

            // The base panel's Showing runs after the ribbon setup above.
            base.Showing();
        }

        public override void Hiding()
        {
            //save settings
            frmMain.instance.SaveDefaultSetting(this);
            // The payment buttons are cleared so that no command stays attached to them while this
            // page is hidden.
            frmMain.instance.rbtnPaymentFetchInvoice.KryptonCommand = null;
            frmMain.instance.rbtnPmtMakePaymentFullAmt.KryptonCommand = null;
            frmMain.instance.rbtnPmtMakePaymentOvrDueAmt.KryptonCommand = null;
            frmMain.instance.rbtnPmtMakePaymentSelAmt.KryptonCommand = null;

            // The groups hidden here are the same ones that Showing made visible for the panel on
            // top.
            if (_isServerPanelShowing)
            {
                frmMain.instance.KRGrpEditServers.Visible = frmMain.instance.KRGrpServerLogon.Visible = false;
            }
            else
            {
                frmMain.instance.rbGrpEditUsers.Visible = frmMain.instance.rbGrpUsersEmails.Visible = false;
            }

            base.Hiding();
        }

        private void DGViewServers_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridViewRow row = this.DGViewServers.Rows[e.RowIndex];
            ProcessRow(row);
        }

        private void DGViewServers_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        private void ProcessRow(DataGridViewRow row)
        {
        }

        /// <summary>
        /// IsInitilizing stays true while the grid is bound, so the SelectionChanged events raised
        /// by binding are ignored. The finally block then sets command states once from the real
        /// selection, even if binding failed.
        /// </summary>
        public override void InitContents()
        {
            // After one successful run, later calls return at once.
            if (IsInitilized) return;
            base.InitContents();
            try
            {
                IsInitilizing = true;

                // Binding to the shared table means later changes made by the commands appear in
                // the grid without rebinding.
                DGViewServers.DataSource = Common.TblServers;

                lblStatus.Visible = false;
                IsInitilized = true;

            }
            catch (Exception x)
            {
                KryptonMessageBox.Show(this, "Failed to load servers module." + Environment.NewLine + x.Message,
                    Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsInitilizing = false;
                // The handler reads neither argument, so nulls are passed.
                DGViewServers_SelectionChanged(null, null);
            }

        }

        public override void ResetPanel()
        {
            // The base reset runs first. The reload below happens only while IsInitilized is
            // false.
            base.ResetPanel();

            if (!IsInitilized)
            {
                // The start-up download file name and HT_Servers are cleared, so any new entries
                // come only from this reset's import and connection pass.
                frmMain.instance._fileToBeSelectedInDownloadsOnAppStart = "";
                frmMain.instance.HT_Servers.Clear();
                lblStatus.Visible = true;
                // Everything that could touch the server list stays disabled until
                // bgwServerLoad_RunWorkerCompleted turns it back on.
                frmMain.instance.pnlModulesNav.Enabled
                    = frmMain.instance.rbtnRefreshPanel.Enabled
                    = cmdModifyServer.Enabled
                    = cmdAddServer.Enabled
                    = cmdDeleteServer.Enabled
                    = DGViewServers.Enabled
                    = cmdUsersList.Enabled
                    = cmdLogoff.Enabled
                    = cmdLogon.Enabled
                    = cmdServerUp.Enabled
                    = cmdServerDown.Enabled = false;

                _serverXMLExists = false;
                // DataTable is a reference type, so this shares the template instance rather than
                // copying it, and the XML rows are read into that same table.
                Common.TblServers = Common._dtServersEmpty;
                string xmlPath = Common.serversXML;
                if (File.Exists(xmlPath))
                {
                    _serverXMLExists = true;
                    Common.TblServers.ReadXml(xmlPath);
                }

                // This runs after the XML read and may add a row and write the XML itself. That is
                // why _serverXMLExists is tested only afterwards.
                CheckForAutoConfigServerForNewUser();

                // Connecting runs in the background only when there is a saved list. With none,
                // only navigation, refresh, Add and the grid are re-enabled.
                if (_serverXMLExists)
                {
                    // RunWorkerAsync throws InvalidOperationException if the worker is still busy
                    // from an earlier start.
                    bgwServerLoad.RunWorkerAsync();
                }
                else
                {
                    frmMain.instance.pnlModulesNav.Enabled = frmMain.instance.rbtnRefreshPanel.Enabled = true;
                    cmdAddServer.Enabled = true;
                    DGViewServers.Enabled = true;
                    DGViewServers.DataSource = Common.TblServers;
                    // With no saved servers, the GTX and upload checks run at once instead of
                    // waiting for a connection pass.
                    frmMain.instance.checkForGTXFile();
                    frmMain.instance.checkForUploadFiles();
                }
                // IsInitilized is set before the background pass finishes, so selection events are
                // handled while servers are still connecting. The grid stays disabled until the
                // pass completes.
                IsInitilized = true;
            }


        }


        /// <summary>
        /// Selection events are ignored until the page has finished initialising.
        /// </summary>
        internal void DGViewServers_SelectionChanged(object sender, EventArgs e)
        {
            if (IsInitilizing || !IsInitilized) return;
            SelectedServerChanged();
        }

        /// <summary>
        /// Recomputes every server command from the selection and its status. Up is off on the
        /// first row and Down on the last; with a single row both are off. Offline rows get neither
        /// Logon nor Logoff.
        /// </summary>
        private void SelectedServerChanged()
        {
            // Modify, Delete, Users List, Logon and Logoff are switched off first, so each branch
            // below only needs to turn the right ones back on.
            SelectionClear_Servers();
            string ServerIP = GetSelectedServerIP();
            // With no selection, the commands that SelectionClear_Servers turned off stay off and
            // _selectedServerIP stays "".
            if (ServerIP != "")
            {
                _selectedServerIP = ServerIP;
                cmdModifyServer.Enabled = true;
                cmdDeleteServer.Enabled = true;
                cmdServerUp.Enabled = true;
                cmdServerDown.Enabled = true;

                // AllowUserToAddRows is false, so Rows.Count is exactly the number of servers.
                if (DGViewServers.Rows.Count > 1)
                {
                    // Example with three rows: selecting row 0 leaves Up off and Down on, row 2
                    // leaves Down off and Up on, and row 1 keeps both on.
                    if (DGViewServers.Rows[0].Selected)
                    {
                        cmdServerUp.Enabled = false;
                        cmdServerDown.Enabled = true;
                    }

                    if (DGViewServers.Rows[DGViewServers.RowCount - 1].Selected)
                    {
                        cmdServerDown.Enabled = false;
                        cmdServerUp.Enabled = true;
                    }
                }
                else
                {
                    cmdServerUp.Enabled = false;
                    cmdServerDown.Enabled = false;
                }
                // SelectedRows is not empty here, because a non-empty IP came from it.
                string serverStatus = DGViewServers.SelectedRows[0].Cells["ServerStatus"].Value.ToString();
                // Offline, or any text that matches no branch, leaves Logon, Logoff and Users List
                // off while Modify and Delete stay on.
                if (serverStatus == Common.ServerStatus.Online.ToString())
                {
                    cmdLogoff.Enabled = true;
                    cmdUsersList.Enabled = true;

                }
                else if (serverStatus == Common.ServerStatus.InvalidLogin.ToString())
                {
                    // InvalidLogin offers Logon while Modify and Delete stay on.
                    cmdLogon.Enabled = true;
                    cmdUsersList.Enabled = false;
                }
                else if (serverStatus == Common.ServerStatus.LoggedOff.ToString())
                {
                    cmdLogon.Enabled = true;
                    cmdUsersList.Enabled = false;
                    cmdDeleteServer.Enabled = false;
                    cmdModifyServer.Enabled = false;
                }


            }
        }

        /// <summary>
        /// Returns "" before initialisation, with no selection, or when the IP cell is null or
        /// DBNull.
        /// </summary>
        private string GetSelectedServerIP()
        {
            // The IsInitilizing check keeps reads out of the grid while InitContents is binding
            // it.
            if (IsInitilizing || !IsInitilized || DGViewServers.SelectedRows.Count == 0)
            {
                return "";
            }

            var row = DGViewServers.SelectedRows[0];
            object oServerIP = row.Cells["ServerIP"].Value;
            if (oServerIP != null && oServerIP != DBNull.Value)
            {
                return oServerIP.ToString();
            }
            return "";
        }

        private void SelectionClear_Servers()
        {
            this.cmdModifyServer.Enabled = false;
            this.cmdDeleteServer.Enabled = false;
            this.cmdUsersList.Enabled = false;
            this.cmdLogon.Enabled = false;
            this.cmdLogoff.Enabled = false;
            _selectedServerIP = "";
        }

        private void DGVUsersList_SelectionChanged(object sender, EventArgs e)
        {
            SelectedUserChanged();
        }

        private void SelectedUserChanged()
        {
            // The user commands and _selectedUserId are reset first. They come back only for a
            // positive id.
            SelectionClear_Users();
            int userId = GetSelectedUserId();
            if (userId > 0)
            {
                _selectedUserId = userId;

                this.cmdModUser.Enabled = this.cmdDelUser.Enabled = this.cmdSendLoginDetails.Enabled = true;
            }
        }

        private void SelectionClear_Users()
        {
            this.cmdModUser.Enabled = false;
            this.cmdDelUser.Enabled = false;
            this.cmdSendLoginDetails.Enabled = false;
            _selectedUserId = 0;
        }

        /// <summary>
        /// Returns 0 for no selection or a non-numeric id. SelectedUserChanged treats anything not
        /// above 0 as no user.
        /// </summary>
        private int GetSelectedUserId()
        {
            // The users grid is gated by the same page-level initialisation flags as the server
            // grid.
            if (IsInitilizing || !IsInitilized || DGVUsersList.SelectedRows.Count == 0)
            {
                return 0;
            }

            var row = DGVUsersList.SelectedRows[0];
            object oUserId = row.Cells["UserId"].Value;
            if (oUserId != null && oUserId != DBNull.Value)
            {
                int id = 0;
                // TryParse leaves 0 on failure. For example "42" gives 42 and "abc" gives 0.
                int.TryParse(oUserId.ToString(), out id);
                return id;
            }
            return 0;
        }


        private void DGViewServers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The grid is bound to Common.TblServers itself, so reloading only means recomputing the
        /// command states.
        /// </summary>
        internal void ReloadServersGrid()
        {
            // Also called after the add, modify and delete server commands. It recomputes the
            // commands for the current selection.
            SelectedServerChanged();
        }

        private void lnkBack_LinkClicked(object sender, EventArgs e)
        {
            // Restores the server-list groups and hides both users groups, the reverse of
            // cmdUsersList_Execute.
            frmMain.instance.KRGrpEditServers.Visible = frmMain.instance.KRGrpServerLogon.Visible = true;
            frmMain.instance.rbGrpEditUsers.Visible = frmMain.instance.rbGrpUsersEmails.Visible = false;
            // pnlInvoice holds the server grid, so bringing it forward covers pnlUsers.
            pnlInvoice.BringToFront();
            this.DGViewServers.Focus();
            // Showing and Hiding now treat the server panel as the one on top.
            _isServerPanelShowing = true;
        }

        #region Load / Save Grid Column Widths
        /// <summary>
        /// Colon-separated widths in grid order, for example "150:200:100:161:100:5".
        /// </summary>
        internal string GetServerGridColumnsWidth()
        {
            string colWidths = "";
            // Six widths are written, and SetDefaultSettings reads back only the first five.
            colWidths = ServerName.Width + ":" + ServerIP.Width + ":" + Port.Width + ":" + Username.Width + ":" + AutoLogin.Width + ":" + ServerStatus.Width;
            return colWidths;
        }

        /// <summary>
        /// Nine widths in users-grid order. The designer widths give
        /// "80:70:120:120:150:190:60:120:5".
        /// </summary>
        internal string GetUsersGridColumnsWidth()
        {
            string colWidths = "";
            colWidths = colUserType.Width + ":" + colUserTitle.Width + ":" + colFirstName.Width + ":" +
                colSurname.Width + ":" + colCompanyName.Width + ":" + colEmail.Width + ":" + IsAdmin.Width + ":" +
                colUsername_UsersGrid.Width + ":" + colAddedBy.Width;
            return colWidths;
        }
        /// <summary>
        /// Applies the stored widths to both grids. It is called from Showing each time the page
        /// appears.
        /// </summary>
        private void SetDefaultSettings()
        {
            string setting = DALTENIA.Properties.Settings.Default.ServersPageGridColumns;
            if (!string.IsNullOrEmpty(setting))
            {
                // RemoveEmptyEntries drops blanks, so "150::200:100" yields 150, 200 and 100, and
                // each later width moves one column to the left.
                string[] widths = setting.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                // Only the first five server widths are restored, because Status fills the
                // remaining width. A short or non-numeric setting throws here.
                ServerName.Width = int.Parse(widths[0]);
                ServerIP.Width = int.Parse(widths[1]);
                Port.Width = int.Parse(widths[2]);
                Username.Width = int.Parse(widths[3]);
                AutoLogin.Width = int.Parse(widths[4]);
            }

            string usersTabSetting = DALTENIA.Properties.Settings.Default.UsersPageGridColumns;
            if (!string.IsNullOrEmpty(usersTabSetting))
            {
                string[] widths = usersTabSetting.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                // The first eight user widths must be present and numeric. A shorter setting
                // throws IndexOutOfRangeException.
                colUserType.Width = int.Parse(widths[0]);
                colUserTitle.Width = int.Parse(widths[1]);
                colFirstName.Width = int.Parse(widths[2]);
                colSurname.Width = int.Parse(widths[3]);
                colCompanyName.Width = int.Parse(widths[4]);
                colEmail.Width = int.Parse(widths[5]);
                IsAdmin.Width = int.Parse(widths[6]);
                colUsername_UsersGrid.Width = int.Parse(widths[7]);
                // A stored string with eight widths leaves Added By unchanged, because the missing
                // index is swallowed.
                try
                {
                    colAddedBy.Width = int.Parse(widths[8]);
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Imports one server from the auto-configuration settings file and deletes the file. The
        /// "^" characters are stripped before decryption. At least eight "|" fields are needed, and
        /// empty fields are dropped before counting.
        /// </summary>
        internal void CheckForAutoConfigServerForNewUser()
        {
            // Called by ResetPanel after the servers XML has been read, so the imported row is
            // added to the loaded table.
            string settingsFile = Common.AutoAddServerSettingsFile;
            if (File.Exists(settingsFile))
            {
                try
                {
                    string strOriginal = File.ReadAllText(settingsFile);
                    // The "^" characters are removed before decryption, so they never reach
                    // GetDecryptedString.
                    strOriginal = strOriginal.Replace("^", "");
                    string decrypted = Utils.GetDecryptedString(strOriginal);
                    string[] fields = decrypted.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    // Unlike a dropped GTX file, extra fields beyond eight are accepted here.
                    if (fields.Count() >= 8)
                    {
                        string _serverName = fields[0];
                        string _serverIP = fields[1];
                        string _port = fields[2];
                        string _passKey = fields[3];
                        string _username = fields[4];
                        string _password = fields[5];
                        string _userID = fields[6];
                        string _role = fields[7];
                        // Role "1" maps to ADMIN and anything else to USER. cmdUsersList_Execute
                        // compares against "ADMIN" to show the edit-users group.
                        string _userRole = _role == "1" ? "ADMIN" : "USER";
                        string fileToBeSelected = "";
                        // A ninth field names a file for the downloads module. It is picked up in
                        // bgwServerLoad_RunWorkerCompleted after all servers have been tried. With
                        // ten or more fields it is ignored.
                        if (fields.Count() == 9)
                        {
                            fileToBeSelected = fields[8];
                            frmMain.instance._fileToBeSelectedInDownloadsOnAppStart = fileToBeSelected;
                        }
                        // NewRow takes its schema from the current TblServers, so this must run
                        // after ResetPanel has assigned that table.
                        DataRow row = Common.TblServers.NewRow();
                        row["ServerName"] = _serverName;
                        row["ServerIP"] = _serverIP;
                        row["Port"] = _port;
                        row["Passkey"] = _passKey;
                        row["Username"] = _username;
                        // The plain password from the file is stored re-encrypted.
                        // bgwServerLoad_DoWork decrypts it again for auto-login.
                        row["Password"] = Utils.GetEncryptedString(_password);
                        row["UserRole"] = _userRole;
                        row["ServerStatus"] = Common.ServerStatus.Offline;
                        // AutoLogin is set so that the startup load signs in straight away.
                        row["AutoLogin"] = Boolean.TrueString;
                        row["UserId"] = _userID;
                        try
                        {
                            // Rows.Add throws ConstraintException if the new row breaks a table
                            // constraint such as a primary key. In that case the row is not added
                            // and the XML is not rewritten.
                            Common.TblServers.Rows.Add(row);
                            string _downloadPath = Common.dalteniaDataFolder;
                            // The data folder may not exist yet on a first run, and WriteXml needs
                            // it.
                            if (!Directory.Exists(_downloadPath))
                                Directory.CreateDirectory(_downloadPath);
                            Common.TblServers.WriteXml(Common.serversXML);
                            _serverXMLExists = true;
                        }
                        catch (ConstraintException)//for primary key failure
                        {
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch { }
                //delete the settings file; cause it has to be used only once
                try
                {
                    // The file is deleted even when decryption or import failed, so the same file
                    // is not processed again.
                    File.Delete(settingsFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs on a worker thread. It connects to each saved server in order, signs in where
        /// AutoLogin is set, and writes each status into the row.
        /// </summary>
        private void bgwServerLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only column values change inside the loop, not the row collection, so the foreach
            // enumeration stays valid.
            foreach (DataRow row in Common.TblServers.Rows)
            {
                string serverIP = row["ServerIP"].ToString();
                // A non-numeric port throws and ends the whole load.
                int port = int.Parse(row["Port"].ToString());
                string passKey = row["Passkey"].ToString();

                // ReportProgress hands each message to bgwServerLoad_ProgressChanged on the UI
                // thread.
                bgwServerLoad.ReportProgress(1, "Connecting with server: " + serverIP);

                // After construction, ErrorMessage equal to "" is taken as connected. Any other
                // text marks the row Offline.
                Servers srv = new Servers(serverIP, port, passKey);
                if (srv.ErrorMessage == "")
                {
                    bgwServerLoad.ReportProgress(1, "Connected with server: " + serverIP);
                    // Each pause holds the status message on screen for ThreadSleepTime (500 ms).
                    // Three reachable servers with auto-login cost about 3 × (500 + 500) = 3 s.
                    Thread.Sleep(ThreadSleepTime);
                    // Only servers that connect get an entry in HT_Servers, keyed by IP. Offline
                    // rows have none, which is why Logon and Users List stay disabled for them.
                    // Hashtable.Add throws if two rows share an IP.
                    frmMain.instance.HT_Servers.Add(serverIP, srv);
                    // bool.Parse accepts "True" or "False" in any letter case. The
                    // auto-configuration import stores Boolean.TrueString here.
                    bool autoLogin = bool.Parse(row["AutoLogin"].ToString());
                    if (autoLogin)
                    {
                        bgwServerLoad.ReportProgress(1, "Authenticating with server: " + serverIP);
                        string userName = row["Username"].ToString();
                        // The stored password is encrypted, so it is decrypted just before
                        // sign-in.
                        string psw = Utils.GetDecryptedString(row["Password"].ToString());
                        string userRole = "";
                        int userID = 0;
                        bool isLicValid = false;
                        // isLicValid starts false and is only an out value, so a failed sign-in
                        // that leaves it false is reported as an invalid licence and marked
                        // Offline. InvalidLogin is shown only when sign-in fails while the licence
                        // is reported valid.
                        if (srv.AuthUser(userName, psw, out userRole, out userID, out  srv.IsGuestUser, out  isLicValid) && isLicValid == true)
                        {
                            row["ServerStatus"] = Common.ServerStatus.Online.ToString();
                            bgwServerLoad.ReportProgress(1, "Authenticated with server: " + serverIP);
                            Thread.Sleep(ThreadSleepTime);
                        }
                        else
                        {
                            if (isLicValid == false)
                            {
                                row["ServerStatus"] = Common.ServerStatus.Offline.ToString();
                                bgwServerLoad.ReportProgress(1, "Invalid licence: " + serverIP);
                            }
                            else
                            {
                                row["ServerStatus"] = Common.ServerStatus.InvalidLogin.ToString();
                                bgwServerLoad.ReportProgress(1, "Authenticating failed with server: " + serverIP);
                            }
                            Thread.Sleep(ThreadSleepTime);
                        }
                    }
                    else
                    {
                        // Without AutoLogin the server is connected but not signed in.
                        row["ServerStatus"] = Common.ServerStatus.LoggedOff.ToString();
                    }
                }
                else
                {
                    // A failed connection adds no HT_Servers entry and is marked Offline.
                    row["ServerStatus"] = Common.ServerStatus.Offline.ToString();
                    bgwServerLoad.ReportProgress(1, "Connection failed with server: " + serverIP);
                    Thread.Sleep(ThreadSleepTime);
                }

            }

            // The local downloads table is loaded after the server pass, in the same worker.
            bgwServerLoad.ReportProgress(1, "Loading local data");
            // Same shared-template assignment as Common.TblServers in ResetPanel.
            Common.TblDownloadsLocal = Common._dtDownloadsLocalEmpty;
            if (System.IO.File.Exists(Common.downloadsLocalXML))
            {
                Common.TblDownloadsLocal.ReadXml(Common.downloadsLocalXML);
            }

            bgwServerLoad.ReportProgress(100, "Ready");
        }

        /// <summary>
        /// Raised on the UI thread. The percentage is ignored and the message is shown as is.
        /// </summary>
        private void bgwServerLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is a string here, because every ReportProgress call in
            // bgwServerLoad_DoWork passes one.
            string status = e.UserState.ToString();
            lblStatus.Text = "Status: " + status;
        }

        private void bgwServerLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Everything is enabled here; the next selection change narrows the commands again.
            frmMain.instance.pnlModulesNav.Enabled
                 = frmMain.instance.rbtnRefreshPanel.Enabled
                  = cmdModifyServer.Enabled
                 = cmdAddServer.Enabled
                 = cmdDeleteServer.Enabled
                 = DGViewServers.Enabled
                 = cmdUsersList.Enabled
                 = cmdLogoff.Enabled
                 = cmdLogon.Enabled
                 = cmdServerUp.Enabled
                 = cmdServerDown.Enabled = true;
            try
            {
                // The grid is bound again to the table whose statuses the worker has filled in.
                DGViewServers.DataSource = Common.TblServers;

                // With several rows the first is taken as selected, so Up starts off.
                if (DGViewServers.Rows.Count > 1)
                {
                    this.cmdServerDown.Enabled = true;
                    this.cmdServerUp.Enabled = false;
                }
                // Hiding the label removes the last progress message, "Ready".
                lblStatus.Visible = false;
            }
            catch (Exception)
            {
                throw;
            }

            // These follow-up steps run only after every saved server has been tried.
            if (frmMain.instance._fileToBeSelectedInDownloadsOnAppStart != "")
                frmMain.instance.LaunchDownloadsModule();

            // GTX and upload checks come last, after the grid is bound and enabled.
            frmMain.instance.checkForGTXFile();

            frmMain.instance.checkForUploadFiles();
        }

        private void cmdServerUp_Execute(object sender, EventArgs e)
        {
            // The grid index is used directly as the table index, so this relies on the grid
            // showing the table in its own order, unsorted.
            int rowIndex = DGViewServers.SelectedRows[0].Index;
            // MoveRow returns the row's new table index, and that index is then selected in the
            // grid.
            int gridRowIndex = MoveRow("Up", rowIndex);
            selectGridRowByIndex(gridRowIndex);
        }

        private void cmdServerDown_Execute(object sender, EventArgs e)
        {
            // SelectedServerChanged disables Down on the last row, so this handler normally starts
            // from an earlier row.
            int rowIndex = DGViewServers.SelectedRows[0].Index;
            int gridRowIndex = MoveRow("Down", rowIndex);
            selectGridRowByIndex(gridRowIndex);
        }
        /// <summary>
        /// Moves a server by copying its values into a new row, removing the original and inserting
        /// the copy. The table is then rewritten to the servers XML. Returns the row's new index,
        /// or 0 when nothing moved.
        /// </summary>
        public int MoveRow(string direction, int index)
        {
            DataRow origRow = Common.TblServers.Rows[index];
            DataRow newRow = Common.TblServers.NewRow();
            string xmlPath = Common.serversXML;
            // ItemArray copies every value of the original into the new row. Example with rows A,
            // B, C, moving B up: currentIndex 1, newIndex 0, Remove leaves A, C, InsertAt 0 gives
            // B, A, C, and 0 is returned.
            newRow.ItemArray = origRow.ItemArray;
            // IndexOf of the row at position index gives index itself.
            var currentIndex = Common.TblServers.Rows.IndexOf(Common.TblServers.Rows[index]);
            if (direction == "Down")
            {
                var newIndex = currentIndex + 1;
                if (currentIndex < Common.TblServers.Rows.Count)
                {
                    // The original is removed before the copy is inserted, so the table never
                    // holds two rows with the same values at once.
                    Common.TblServers.Rows.Remove(origRow);
                    // DataRowCollection.InsertAt appends when the position is past the end. With 3
                    // rows, moving index 2 down removes it and inserts at 3, so it stays last at
                    // index 2.
                    Common.TblServers.Rows.InsertAt(newRow, newIndex);
                    Common.TblServers.WriteXml(xmlPath);
                    // IndexOf returns where the row actually ended up, which matters when InsertAt
                    // appended past the end.
                    return Common.TblServers.Rows.IndexOf(newRow);
                }
            }

            // With currentIndex 0 the Up branch does nothing, and the method falls through to
            // return 0.
            if (direction == "Up")
            {
                var newIndex = currentIndex - 1;
                if (currentIndex > 0)
                {
                    Common.TblServers.Rows.Remove(origRow);
                    Common.TblServers.Rows.InsertAt(newRow, newIndex);
                    Common.TblServers.WriteXml(xmlPath);
                    return Common.TblServers.Rows.IndexOf(newRow);
                }
            }
            return 0;
        }

        private void selectGridRowByIndex(int gridRowIndex)
        {
            // Invoke runs the selection on the UI thread, and runs it directly when called from a
            // UI handler. Selecting the row raises SelectionChanged, which recomputes Up and Down
            // for the new position.
            Invoke((MethodInvoker)delegate
            {
                DGViewServers.Rows[gridRowIndex].Selected = true;
            });

        }

        /// <summary>
        /// Disposes the designer container when one exists, then disposes the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Two Fill panels share krPanel: one holds the server grid with hidden
        /// UserRole and Passkey columns, the other the users grid with a hidden UserId column and
        /// IsAdmin checked for "1" and clear for "0". Status and Added By fill the remaining width,
        /// and bgwServerLoad reports progress to its three handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KrServersPage));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.pnlUsers = new KryptonPanel();
            this.pnlUsersContainer = new KryptonPanel();
            this.DGVUsersList = new KryptonDataGridView();
            this.colUserType = new KryptonDataGridViewTextBoxColumn();
            this.colUserTitle = new KryptonDataGridViewTextBoxColumn();
            this.colFirstName = new KryptonDataGridViewTextBoxColumn();
            this.colSurname = new KryptonDataGridViewTextBoxColumn();
            this.colCompanyName = new KryptonDataGridViewTextBoxColumn();
            this.colEmail = new KryptonDataGridViewTextBoxColumn();
            this.IsAdmin = new KryptonDataGridViewCheckBoxColumn();
            this.colUsername_UsersGrid = new KryptonDataGridViewTextBoxColumn();
            this.colAddedBy = new KryptonDataGridViewTextBoxColumn();
            this.UserId = new DataGridViewTextBoxColumn();
            this.pnlUserTitle = new KryptonPanel();
            this.lnkBack = new KryptonLinkLabel();
            this.expandButton1 = new ExpandButton();
            this.dottedLineControl2 = new DottedLineControl();
            this.lblUsersTitle = new KryptonLabel();
            this.pnlInvoice = new KryptonPanel();
            this.pnlInvContainer = new KryptonPanel();
            this.lblStatus = new TransparentLabel();
            this.DGViewServers = new KryptonDataGridView();
            this.pnlInvTitle = new KryptonPanel();
            this.expInvoices = new ExpandButton();
            this.dottedLineControl1 = new DottedLineControl();
            this.lblInvoicesTitle = new KryptonLabel();
            this.bgwServerLoad = new BackgroundWorker();
            this.ServerName = new KryptonDataGridViewTextBoxColumn();
            this.ServerIP = new KryptonDataGridViewTextBoxColumn();
            this.Port = new KryptonDataGridViewTextBoxColumn();
            this.Username = new KryptonDataGridViewTextBoxColumn();
            this.AutoLogin = new KryptonDataGridViewCheckBoxColumn();
            this.ServerStatus = new KryptonDataGridViewTextBoxColumn();
            this.UserRole = new KryptonDataGridViewTextBoxColumn();
            this.Passkey = new KryptonDataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.krPanel)).BeginInit();
            ((ISupportInitialize)(this.krPanel.Panel)).BeginInit();
            this.krPanel.Panel.SuspendLayout();
            this.krPanel.SuspendLayout();
            ((ISupportInitialize)(this.pnlUsers)).BeginInit();
            this.pnlUsers.SuspendLayout();
            ((ISupportInitialize)(this.pnlUsersContainer)).BeginInit();
            this.pnlUsersContainer.SuspendLayout();
            ((ISupportInitialize)(this.DGVUsersList)).BeginInit();
            ((ISupportInitialize)(this.pnlUserTitle)).BeginInit();
            this.pnlUserTitle.SuspendLayout();
            ((ISupportInitialize)(this.pnlInvoice)).BeginInit();
            this.pnlInvoice.SuspendLayout();
            ((ISupportInitialize)(this.pnlInvContainer)).BeginInit();
            this.pnlInvContainer.SuspendLayout();
            ((ISupportInitialize)(this.DGViewServers)).BeginInit();
            ((ISupportInitialize)(this.pnlInvTitle)).BeginInit();
            this.pnlInvTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // krPanel
            // 
            this.krPanel.Panel.Controls.Add(this.pnlInvoice);
            this.krPanel.Panel.Controls.Add(this.pnlUsers);
            this.krPanel.Size = new Size(654, 758);
            this.krPanel.StateCommon.Border.Draw = InheritBool.True;
            this.krPanel.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            // 
            // pnlUsers
            // 
            this.pnlUsers.Controls.Add(this.pnlUsersContainer);
            this.pnlUsers.Controls.Add(this.pnlUserTitle);
            this.pnlUsers.Dock = DockStyle.Fill;
            this.pnlUsers.Location = new Point(0, 0);
            this.pnlUsers.Name = "pnlUsers";
            this.pnlUsers.Size = new Size(652, 756);
            this.pnlUsers.TabIndex = 9;
            // 
            // pnlUsersContainer
            // 
            this.pnlUsersContainer.Controls.Add(this.DGVUsersList);
            this.pnlUsersContainer.Dock = DockStyle.Fill;
            this.pnlUsersContainer.Location = new Point(0, 28);
            this.pnlUsersContainer.Name = "pnlUsersContainer";
            this.pnlUsersContainer.Size = new Size(652, 728);
            this.pnlUsersContainer.TabIndex = 8;
            // 
            // DGVUsersList
            // 
            this.DGVUsersList.AllowUserToAddRows = false;
            this.DGVUsersList.AllowUserToDeleteRows = false;
            this.DGVUsersList.AllowUserToResizeRows = false;
            this.DGVUsersList.Columns.AddRange(new DataGridViewColumn[] {
            this.colUserType,
            this.colUserTitle,
            this.colFirstName,
            this.colSurname,
            this.colCompanyName,
            this.colEmail,
            this.IsAdmin,
            this.colUsername_UsersGrid,
            this.colAddedBy,
            this.UserId});
            this.DGVUsersList.Dock = DockStyle.Fill;
            this.DGVUsersList.Location = new Point(0, 0);
            this.DGVUsersList.MultiSelect = false;
            this.DGVUsersList.Name = "DGVUsersList";
            this.DGVUsersList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGVUsersList.Size = new Size(652, 728);
            this.DGVUsersList.StateCommon.Background.Color1 = Color.White;
            this.DGVUsersList.StateCommon.BackStyle = PaletteBackStyle.GridBackgroundList;
            this.DGVUsersList.StateSelected.DataCell.Back.Color1 = Color.FromArgb(167, 205, 240);
            this.DGVUsersList.TabIndex = 1;
            // 
            // colUserType
            // 
            this.colUserType.DataPropertyName = "UserType";
            this.colUserType.HeaderText = "User Type";
            this.colUserType.Name = "colUserType";
            this.colUserType.ReadOnly = true;
            this.colUserType.Resizable = DataGridViewTriState.True;
            this.colUserType.Width = 80;
            // 
            // colUserTitle
            // 
            this.colUserTitle.DataPropertyName = "Title";
            this.colUserTitle.HeaderText = "Title";
            this.colUserTitle.Name = "colUserTitle";
            this.colUserTitle.ReadOnly = true;
            this.colUserTitle.Width = 70;
            // 
            // colFirstName
            // 
            this.colFirstName.DataPropertyName = "FirstName";
            this.colFirstName.HeaderText = "First Name";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.ReadOnly = true;
            this.colFirstName.Width = 120;
            // 
            // colSurname
            // 
            this.colSurname.DataPropertyName = "Surname";
            this.colSurname.HeaderText = "Surname";
            this.colSurname.Name = "colSurname";
            this.colSurname.ReadOnly = true;
            this.colSurname.Width = 120;
            // 
            // colCompanyName
            // 
            this.colCompanyName.DataPropertyName = "CompanyName";
            this.colCompanyName.HeaderText = "Company";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.ReadOnly = true;
            this.colCompanyName.Resizable = DataGridViewTriState.True;
            this.colCompanyName.Width = 150;
            // 
            // colEmail
            // 
            this.colEmail.DataPropertyName = "Email";
            this.colEmail.HeaderText = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            this.colEmail.Width = 190;
            // 
            // IsAdmin
            // 
            this.IsAdmin.DataPropertyName = "IsAdmin";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = false;
            this.IsAdmin.DefaultCellStyle = dataGridViewCellStyle1;
            this.IsAdmin.FalseValue = "0";
            this.IsAdmin.HeaderText = "Is Admin";
            this.IsAdmin.IndeterminateValue = null;
            this.IsAdmin.Name = "IsAdmin";
            this.IsAdmin.ReadOnly = true;
            this.IsAdmin.Resizable = DataGridViewTriState.True;
            this.IsAdmin.SortMode = DataGridViewColumnSortMode.Automatic;
            this.IsAdmin.TrueValue = "1";
            this.IsAdmin.Width = 60;
            // 
            // colUsername_UsersGrid
            // 
            this.colUsername_UsersGrid.DataPropertyName = "Username";
            this.colUsername_UsersGrid.HeaderText = "Username";
            this.colUsername_UsersGrid.Name = "colUsername_UsersGrid";
            this.colUsername_UsersGrid.ReadOnly = true;
            this.colUsername_UsersGrid.Resizable = DataGridViewTriState.True;
            this.colUsername_UsersGrid.Width = 120;
            // 
            // colAddedBy
            // 
            this.colAddedBy.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colAddedBy.DataPropertyName = "AddedBy";
            this.colAddedBy.HeaderText = "Added By";
            this.colAddedBy.Name = "colAddedBy";
            this.colAddedBy.ReadOnly = true;
            this.colAddedBy.Width = 5;
            // 
            // UserId
            // 
            this.UserId.DataPropertyName = "UserId";
            this.UserId.HeaderText = "UserId";
            this.UserId.Name = "UserId";
            this.UserId.ReadOnly = true;
            this.UserId.Visible = false;
            // 
            // pnlUserTitle
            // 
            this.pnlUserTitle.Controls.Add(this.lnkBack);
            this.pnlUserTitle.Controls.Add(this.expandButton1);
            this.pnlUserTitle.Controls.Add(this.dottedLineControl2);
            this.pnlUserTitle.Controls.Add(this.lblUsersTitle);
            this.pnlUserTitle.Dock = DockStyle.Top;
            this.pnlUserTitle.Location = new Point(0, 0);
            this.pnlUserTitle.Margin = new Padding(0);
            this.pnlUserTitle.Name = "pnlUserTitle";
            this.pnlUserTitle.PanelBackStyle = PaletteBackStyle.ControlClient;
            this.pnlUserTitle.Size = new Size(652, 28);
            this.pnlUserTitle.TabIndex = 7;
            // 
            // lnkBack
            // 
            this.lnkBack.LabelStyle = LabelStyle.Custom1;
            this.lnkBack.Location = new Point(0, 3);
            this.lnkBack.Name = "lnkBack";
            this.lnkBack.Size = new Size(36, 20);
            this.lnkBack.StateCommon.ShortText.Color1 = Color.Navy;
            this.lnkBack.TabIndex = 54;
            this.lnkBack.Values.Text = "Back";
            this.lnkBack.LinkClicked += new EventHandler(this.lnkBack_LinkClicked);
            // 
            // expandButton1
            // 
            this.expandButton1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.expandButton1.AutoSize = true;
            this.expandButton1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.expandButton1.ButtonStyle = ButtonStyle.CalendarDay;
            this.expandButton1.Location = new Point(630, 5);
            this.expandButton1.Name = "expandButton1";
            this.expandButton1.Size = new Size(16, 16);
            this.expandButton1.StateCheckedNormal.Back.Draw = InheritBool.False;
            this.expandButton1.StateCheckedTracking.Back.Color1 = Color.FromArgb(219, 225, 231);
            this.expandButton1.StateCommon.Border.Draw = InheritBool.False;
            this.expandButton1.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            this.expandButton1.StateCommon.Content.Padding = new Padding(2);
            this.expandButton1.StateNormal.Back.Draw = InheritBool.False;
            this.expandButton1.StateTracking.Back.Color1 = Color.FromArgb(219, 225, 231);
            this.expandButton1.TabIndex = 53;
            this.expandButton1.Values.Image = ((Image)(resources.GetObject("expandButton1.Values.Image")));
            this.expandButton1.Values.Text = "";
            this.expandButton1.Visible = false;
            // 
            // dottedLineControl2
            // 
            this.dottedLineControl2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dottedLineControl2.BackColor = Color.Transparent;
            this.dottedLineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dottedLineControl2.Location = new Point(7, 26);
            this.dottedLineControl2.Margin = new Padding(0);
            this.dottedLineControl2.MinimumSize = new Size(0, 1);
            this.dottedLineControl2.Name = "dottedLineControl2";
            this.dottedLineControl2.Size = new Size(639, 2);
            this.dottedLineControl2.TabIndex = 52;
            this.dottedLineControl2.Visible = false;
            // 
            // lblUsersTitle
            // 
            this.lblUsersTitle.LabelStyle = LabelStyle.Custom1;
            this.lblUsersTitle.Location = new Point(38, 3);
            this.lblUsersTitle.Name = "lblUsersTitle";
            this.lblUsersTitle.Size = new Size(40, 20);
            this.lblUsersTitle.StateCommon.ShortText.Trim = PaletteTextTrim.EllipsisCharacter;
            this.lblUsersTitle.TabIndex = 51;
            this.lblUsersTitle.Values.Text = "Users";
            // 
            // pnlInvoice
            // 
            this.pnlInvoice.Controls.Add(this.pnlInvContainer);
            this.pnlInvoice.Controls.Add(this.pnlInvTitle);
            this.pnlInvoice.Dock = DockStyle.Fill;
            this.pnlInvoice.Location = new Point(0, 0);
            this.pnlInvoice.Name = "pnlInvoice";
            this.pnlInvoice.Size = new Size(652, 756);
            this.pnlInvoice.TabIndex = 10;
            // 
            // pnlInvContainer
            // 
            this.pnlInvContainer.Controls.Add(this.lblStatus);
            this.pnlInvContainer.Controls.Add(this.DGViewServers);
            this.pnlInvContainer.Dock = DockStyle.Fill;
            this.pnlInvContainer.Location = new Point(0, 28);
            this.pnlInvContainer.Name = "pnlInvContainer";
            this.pnlInvContainer.Size = new Size(652, 728);
            this.pnlInvContainer.TabIndex = 8;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblStatus.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblStatus.Location = new Point(7, 703);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(421, 20);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "Status: Ready";
            // 
            // DGViewServers
            // 
            this.DGViewServers.AllowUserToAddRows = false;
            this.DGViewServers.AllowUserToDeleteRows = false;
            this.DGViewServers.AllowUserToResizeRows = false;
            this.DGViewServers.Columns.AddRange(new DataGridViewColumn[] {
            this.ServerName,
            this.ServerIP,
            this.Port,
            this.Username,
            this.AutoLogin,
            this.ServerStatus,
            this.UserRole,
            this.Passkey});
            this.DGViewServers.Dock = DockStyle.Fill;
            this.DGViewServers.Location = new Point(0, 0);
            this.DGViewServers.MultiSelect = false;
            this.DGViewServers.Name = "DGViewServers";
            this.DGViewServers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGViewServers.Size = new Size(652, 728);
            this.DGViewServers.StateCommon.Background.Color1 = Color.White;
            this.DGViewServers.StateCommon.BackStyle = PaletteBackStyle.GridBackgroundList;
            this.DGViewServers.StateSelected.DataCell.Back.Color1 = Color.FromArgb(167, 205, 240);
            this.DGViewServers.TabIndex = 1;
            // 
            // pnlInvTitle
            // 
            this.pnlInvTitle.Controls.Add(this.expInvoices);
            this.pnlInvTitle.Controls.Add(this.dottedLineControl1);
            this.pnlInvTitle.Controls.Add(this.lblInvoicesTitle);
            this.pnlInvTitle.Dock = DockStyle.Top;
            this.pnlInvTitle.Location = new Point(0, 0);
            this.pnlInvTitle.Margin = new Padding(0);
            this.pnlInvTitle.Name = "pnlInvTitle";
            this.pnlInvTitle.PanelBackStyle = PaletteBackStyle.ControlClient;
            this.pnlInvTitle.Size = new Size(652, 28);
            this.pnlInvTitle.TabIndex = 7;
            // 
            // expInvoices
            // 
            this.expInvoices.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.expInvoices.AutoSize = true;
            this.expInvoices.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.expInvoices.ButtonStyle = ButtonStyle.CalendarDay;
            this.expInvoices.Location = new Point(630, 5);
            this.expInvoices.Name = "expInvoices";
            this.expInvoices.Size = new Size(16, 16);
            this.expInvoices.StateCheckedNormal.Back.Draw = InheritBool.False;
            this.expInvoices.StateCheckedTracking.Back.Color1 = Color.FromArgb(219, 225, 231);
            this.expInvoices.StateCommon.Border.Draw = InheritBool.False;
            this.expInvoices.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            this.expInvoices.StateCommon.Content.Padding = new Padding(2);
            this.expInvoices.StateNormal.Back.Draw = InheritBool.False;
            this.expInvoices.StateTracking.Back.Color1 = Color.FromArgb(219, 225, 231);
            this.expInvoices.TabIndex = 53;
            this.expInvoices.Values.Image = ((Image)(resources.GetObject("expInvoices.Values.Image")));
            this.expInvoices.Values.Text = "";
            this.expInvoices.Visible = false;
            // 
            // dottedLineControl1
            // 
            this.dottedLineControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dottedLineControl1.BackColor = Color.Transparent;
            this.dottedLineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dottedLineControl1.Location = new Point(7, 26);
            this.dottedLineControl1.Margin = new Padding(0);
            this.dottedLineControl1.MinimumSize = new Size(0, 1);
            this.dottedLineControl1.Name = "dottedLineControl1";
            this.dottedLineControl1.Size = new Size(639, 2);
            this.dottedLineControl1.TabIndex = 52;
            this.dottedLineControl1.Visible = false;
            // 
            // lblInvoicesTitle
            // 
            this.lblInvoicesTitle.LabelStyle = LabelStyle.Custom1;
            this.lblInvoicesTitle.Location = new Point(7, 3);
            this.lblInvoicesTitle.Name = "lblInvoicesTitle";
            this.lblInvoicesTitle.Size = new Size(50, 20);
            this.lblInvoicesTitle.StateCommon.ShortText.Trim = PaletteTextTrim.EllipsisCharacter;
            this.lblInvoicesTitle.TabIndex = 51;
            this.lblInvoicesTitle.Values.Text = "Servers";
            // 
            // bgwServerLoad
            // 
            this.bgwServerLoad.WorkerReportsProgress = true;
            this.bgwServerLoad.DoWork += new DoWorkEventHandler(this.bgwServerLoad_DoWork);
            this.bgwServerLoad.ProgressChanged += new ProgressChangedEventHandler(this.bgwServerLoad_ProgressChanged);
            this.bgwServerLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwServerLoad_RunWorkerCompleted);
            // 
            // ServerName
            // 
            this.ServerName.DataPropertyName = "ServerName";
            this.ServerName.HeaderText = "Name";
            this.ServerName.Name = "ServerName";
            this.ServerName.ReadOnly = true;
            this.ServerName.Resizable = DataGridViewTriState.True;
            this.ServerName.Width = 150;
            // 
            // ServerIP
            // 
            this.ServerIP.DataPropertyName = "ServerIP";
            this.ServerIP.HeaderText = "IP/Domain";
            this.ServerIP.Name = "ServerIP";
            this.ServerIP.ReadOnly = true;
            this.ServerIP.Width = 200;
            // 
            // Port
            // 
            this.Port.DataPropertyName = "Port";
            this.Port.HeaderText = "Port";
            this.Port.Name = "Port";
            this.Port.ReadOnly = true;
            this.Port.Width = 100;
            // 
            // Username
            // 
            this.Username.DataPropertyName = "Username";
            this.Username.HeaderText = "Username";
            this.Username.Name = "Username";
            this.Username.ReadOnly = true;
            this.Username.Width = 161;
            // 
            // AutoLogin
            // 
            this.AutoLogin.DataPropertyName = "AutoLogin";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = false;
            this.AutoLogin.DefaultCellStyle = dataGridViewCellStyle2;
            this.AutoLogin.FalseValue = null;
            this.AutoLogin.HeaderText = "Auto Login";
            this.AutoLogin.IndeterminateValue = null;
            this.AutoLogin.Name = "AutoLogin";
            this.AutoLogin.ReadOnly = true;
            this.AutoLogin.SortMode = DataGridViewColumnSortMode.Automatic;
            this.AutoLogin.TrueValue = null;
            // 
            // ServerStatus
            // 
            this.ServerStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ServerStatus.DataPropertyName = "ServerStatus";
            this.ServerStatus.HeaderText = "Status";
            this.ServerStatus.Name = "ServerStatus";
            this.ServerStatus.ReadOnly = true;
            this.ServerStatus.Width = 5;
            // 
            // UserRole
            // 
            this.UserRole.DataPropertyName = "UserRole";
            this.UserRole.HeaderText = "UserRole";
            this.UserRole.Name = "UserRole";
            this.UserRole.ReadOnly = true;
            this.UserRole.Visible = false;
            this.UserRole.Width = 100;
            // 
            // Passkey
            // 
            this.Passkey.DataPropertyName = "Passkey";
            this.Passkey.HeaderText = "Passkey";
            this.Passkey.Name = "Passkey";
            this.Passkey.ReadOnly = true;
            this.Passkey.Resizable = DataGridViewTriState.True;
            this.Passkey.Visible = false;
            this.Passkey.Width = 100;
            // 
            // KrServersPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "KrServersPage";
            this.Size = new Size(654, 758);
            ((ISupportInitialize)(this.krPanel.Panel)).EndInit();
            this.krPanel.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.krPanel)).EndInit();
            this.krPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlUsers)).EndInit();
            this.pnlUsers.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlUsersContainer)).EndInit();
            this.pnlUsersContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.DGVUsersList)).EndInit();
            ((ISupportInitialize)(this.pnlUserTitle)).EndInit();
            this.pnlUserTitle.ResumeLayout(false);
            this.pnlUserTitle.PerformLayout();
            ((ISupportInitialize)(this.pnlInvoice)).EndInit();
            this.pnlInvoice.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlInvContainer)).EndInit();
            this.pnlInvContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.DGViewServers)).EndInit();
            ((ISupportInitialize)(this.pnlInvTitle)).EndInit();
            this.pnlInvTitle.ResumeLayout(false);
            this.pnlInvTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
