/*
 * Creates or edits a user account on one server, found by address in frmMain.instance.HT_Servers.
 * The constructor runs LoadDefaults, which fills the combos from that server and switches the
 * layout between guest and non-guest mode. A caller may then call one of the Load overloads to
 * enter modify mode. Either save button runs IsValid, then GetInputDataSetForAddUpdateUser packs
 * the form into a DataSet, which AddUser or UpdateUser sends on a BackgroundWorker. After each
 * server call, an empty ErrorMessage on the Servers object is the only success test. The static
 * lookup tables and ServerIP are shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Built with a server address and a guest flag. The flag is fixed at construction and decides
    /// which controls, validation rules and input tables apply for the life of the dialog.
    /// </summary>
    public class frmUserAddModify : DialogBase
    {
        /// <summary>
        /// Set once in the constructor. When true, the user gets one guest group and a list of
        /// contact staff instead of checked groups.
        /// </summary>
        private bool _guestUser;

        #region Properties

        /// <summary>
        /// Becomes true after any successful add or update so the caller knows to reload its list.
        /// It stays false on cancel or on a failed save.
        /// </summary>
        internal bool ParentRefreshRequired { get; set; }

        /// <summary>
        /// Static, so all instances share the address from the most recent constructor call. Every
        /// server lookup and Common.TblServers filter in this class reads it.
        /// </summary>
        internal static string ServerIP { get; set; }
        /// <summary>
        /// Zero for a new user. It is set by either Load overload or by a successful add, and goes
        /// out in the UserId column of the input row.
        /// </summary>
        internal int UserId { get; set; }
        /// <summary>
        /// Sent as the OldUsername column. Set by the super-user Load overload and after each
        /// successful save; ClearFields leaves it unchanged.
        /// </summary>
        internal string UserName { get; set; }
        /// <summary>
        /// Written only after a successful update, from the trimmed password box.
        /// </summary>
        internal string Password { get; set; }

        /// <summary>
        /// Only the super-user Load overload sets this true. It goes out as the SuperUser column.
        /// </summary>
        internal bool SuperUser { get; set; }

        #endregion

        #region Load

        /// <summary>
        /// Makes btnSave_Click call UpdateUser instead of AddUser, and makes btnSaveAndAddNew do
        /// nothing. Either Load overload sets it; ClearFields clears it.
        /// </summary>
        bool _modifyMode;


        /// <summary>
        /// InitializeComponent has to run before the resets and LoadDefaults, because both touch
        /// controls. With addFromUpload only one save button remains, and it closes the dialog on
        /// success.
        /// </summary>
        public frmUserAddModify(string serverIP, bool guestUser, bool addFromUpload = false)
        {
            _guestUser = guestUser;
            InitializeComponent();

            SuperUser = false;
            ParentRefreshRequired = false;
            UserId = 0;
            // Must be assigned before LoadDefaults, which uses it to find the server object.
            ServerIP = serverIP;
            if (addFromUpload)
            {
                btnSave.Text = "Save";
                btnSaveAndAddNew.Visible = false;
            }
            LoadDefaults();
        }


        /// <summary>
        /// Static and shared across instances. The title and company picker handlers rebind their
        /// combos to these after the picker closes.
        /// </summary>
        internal static DataTable TblTitles { get; set; }
        internal static DataTable TblCompanies { get; set; }
        /// <summary>
        /// Filled only on the non-guest path. RefreshGroupCheckedList rebuilds chklstGroups from
        /// whatever this holds.
        /// </summary>
        internal static DataTable TblGroups { get; set; }

        /// <summary>
        /// After each server call, ErrorMessage is checked. A failed call leaves that control
        /// without data; it does not stop the rest of the load. Guest mode widens the form, selects
        /// the last user type, shows the guest-group combo and the contacts panel, and seeds the
        /// contacts with the logged-in user. Otherwise the form is narrowed and the checked group
        /// list is filled.
        /// </summary>
        void LoadDefaults()
        {
            // The cast takes the HT_Servers entry for ServerIP to be a Servers object.
            var s = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];

            //*** Load UserTypes 
            var dsUserTypes = s.GetAllUserTypes();
            // The display and value members are set before DataSource, so the first binding
            // already shows UserType text with UserTypeId values.
            if (s.ErrorMessage == "")
            {
                cmbUserType.DisplayMember = "UserType";
                cmbUserType.ValueMember = "UserTypeId";
                cmbUserType.DataSource = dsUserTypes.Tables[0];
            }

            //*** Load Titles 
            var ds = s.GetAllTitles();
            if (s.ErrorMessage == "")
            {
                // Kept in the static table so btnSelectTeamDialog_Click can rebind the combo to it
                // later.
                TblTitles = ds.Tables[0];
                cmbTitle.DataSource = TblTitles;
            }

            //*** Load Companies 
            var dsCompanies = s.GetAllCompanies();
            if (s.ErrorMessage == "")
            {
                TblCompanies = dsCompanies.Tables[0];
                cmbCompany.DataSource = TblCompanies;
            }

            if (_guestUser)
            {
                // 848 shows the contacts panel beside the fields; the non-guest branch uses 556.
                Width = 848; //Enlargen dialog when guest user is being created or edited

                //Hide chkCanAddGuest because a guest user can't add guests
                chkCanAddGuest.Checked = chkCanAddGuest.Visible = false;

                // The guest type is taken to be the last entry in the user-type list. If setting
                // the index throws, DialogResult becomes Cancel and the rest of the guest setup is
                // skipped.
                try { cmbUserType.SelectedIndex = cmbUserType.Items.Count - 1; }
                catch
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                var dsGuestGroups = s.GetAllGuestsGroups();
                if (s.ErrorMessage == "")
                {
                    cmbGuestGroups.Visible = grpGuestContacts.Visible = true;
                    cmbGuestGroups.DataSource = dsGuestGroups.Tables[0];

                    // The combo moves into the slot of the hidden user-type row at (89,14), and
                    // kryptonLabel8 is relabelled to head it.
                    cmbGuestGroups.Location = new Point(89, 14);

                    kryptonLabel8.Text = "Guest Groups:";
                    cmbUserType.Visible = kryptonLabel9.Visible = chklstGroups.Visible = lnkDefineGroups.Visible = chkIsAdmin.Visible = false;

                    // The contacts panel moves left into the space freed by the hidden
                    // chklstGroups.
                    grpGuestContacts.Location = new Point(270, 10);
                }

                //***Load Groups into a CheckListBox
                var dsGroups = s.GetAllGroups();
                if (s.ErrorMessage == "")
                {
                    lstGroups.Items.Clear();
                    // The double-click handler is attached only on this guest path. Here lstGroups
                    // acts as a source that feeds group members into chklstUsers.
                    lstGroups.ListBox.MouseDoubleClick += lstGroups_MouseDoubleClick;

                    foreach (DataRow r in dsGroups.Tables[0].Rows)
                    {
                        var id = r["GroupId"].ToString();
                        var groupName = r["GroupName"].ToString();
                        // The ListItem pairs the shown group name with its id string.
                        // lstGroups_MouseDoubleClick reads the id back from Value.
                        var li = new frmListBase.ListItem(groupName, id);
                        lstGroups.Items.Add(li);
                    }
                }

                //Load Users - Add currently logged in user.
                {
                    // Finds the logged-in user for this address in Common.TblServers and adds that
                    // user as the first, checked contact. The break means only the first matching
                    // row is used.
                    var userName = ""; var userId = 0;

                    foreach (DataRow r in Common.TblServers.Select("ServerIP='" + ServerIP + "'"))
                    {
                        userName = r["Username"].ToString();
                        // The id is added as an int, while ids from server rows are strings.
                        // lstGroups_MouseDoubleClick compares both through int.Parse, so the
                        // duplicate check still matches them.
                        userId = int.Parse(r["UserId"].ToString());
                        var li = new frmListBase.ListItem(userName, userId);
                        chklstUsers.Items.Add(li);
                        // Index 0 is the item just added, because chklstUsers is empty in a newly
                        // built dialog.
                        chklstUsers.SetItemChecked(0, true);
                        break;
                    }
                }
            }
            else
            {
                // Narrow enough to cut off the hidden guest panel, which InitializeComponent
                // placed further right.
                Width = 556; //Reduce size of dialog when not creating a guest user
                //***Load Groups into a CheckListBox
                var dsGroups = s.GetAllGroups();
                if (s.ErrorMessage == "")
                {
                    // Stored statically before the rebuild, because RefreshGroupCheckedList reads
                    // TblGroups, not the local DataSet.
                    TblGroups = dsGroups.Tables[0];
                    RefreshGroupCheckedList();
                }
            }
        }

        /// <summary>
        /// Adds the members of the double-clicked group to chklstUsers, unchecked, skipping ids
        /// already listed. Example: contacts hold ids 5 and 9 and the group returns 9 and 12; only
        /// 12 is appended.
        /// </summary>
        void lstGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var indexOfItemUnderMouseToDrag = lstGroups.IndexFromPoint(e.Location);
            // A double-click on empty space below the items gives NoMatches and does nothing. The
            // group id is read from SelectedItem, not from the index found here.
            if (indexOfItemUnderMouseToDrag != ListBox.NoMatches)
            {
                //Load the users associated with the selected group
                var selectedGroupId = ((frmListBase.ListItem)lstGroups.SelectedItem).Value.ToString();

                var s = (DALTENIA.DAC.Servers) frmMain.instance.HT_Servers[ServerIP];
                // The rows must carry UserId and Username columns. On failure nothing is added and
                // no message is shown.
                var dsGuestAccessUsers = s.GetDistinctUsersForGroupIds(selectedGroupId);
                if (s.ErrorMessage == "")
                {
                    foreach (DataRow r in dsGuestAccessUsers.Tables[0].Rows)
                    {
                        var id = r["UserId"].ToString();
                        var username = r["Username"].ToString();
                        var li = new frmListBase.ListItem(username, id);

                        var existInList = false;
                        foreach (frmListBase.ListItem li2 in chklstUsers.Items)
                        {
                            // Both sides are parsed to int, so a string id from a row matches the
                            // int id seeded by LoadDefaults.
                            if (int.Parse(li2.Value.ToString()) == int.Parse(id))
                            {
                                existInList = true;
                                break;
                            }
                        }
                        // New contacts arrive unchecked and must be ticked to be sent, because
                        // only CheckedItems go into the input DataSet.
                        if (!existInList)
                            chklstUsers.Items.Add(li);
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills chklstGroups from TblGroups, so all existing check marks are lost. It
        /// is called on the initial load and after the groups dialog closes.
        /// </summary>
        void RefreshGroupCheckedList()
        {
            chklstGroups.Items.Clear();
            var tblGroups = TblGroups;
            foreach (DataRow row in tblGroups.Rows)
            {
                var id = row["GroupId"].ToString();
                var groupName = row["GroupName"].ToString();
                var li = new frmListBase.ListItem(groupName, id);
                chklstGroups.Items.Add(li);
            }
        }

        /// <summary>
        /// Enters modify mode and fills every field from a user row. Call it after the constructor,
        /// so the combos already have data sources for SelectedValue to match. The id columns go
        /// through int.Parse, so a null or non-numeric value throws before any field is set.
        /// </summary>
        public void Load(DataRow userInfo)
        {
            _modifyMode = true;
            btnSaveAndAddNew.Visible = false;

            var userId = int.Parse(userInfo["UserId"].ToString());
            var typeId = int.Parse(userInfo["UserTypeId"].ToString());
            txtUsername.Enabled = false; //Once created username cannot be changed

            var titleId = int.Parse(userInfo["TitleId"].ToString());
            var firstName = userInfo["FirstName"].ToString();
            var surname = userInfo["Surname"].ToString();
            var compId = int.Parse(userInfo["CompanyId"].ToString());
            var email = userInfo["Email"].ToString();
            var username = userInfo["Username"].ToString();
            // HashPass is turned into plain text by Utils.GetDecryptedString and shown masked in
            // txtPassword. On update it goes back out as the Pass column.
            var pass = Utils.GetDecryptedString(userInfo["HashPass"].ToString());
            // Only the string "1" counts as true; any other value, including empty, gives false.
            var admin = userInfo["IsAdmin"].ToString() == "1" ? true : false;
            var canAddGuest = userInfo["CanAddGuest"].ToString() == "1" ? true : false;

            UserId = userId;
            cmbUserType.SelectedValue = typeId;
            cmbTitle.SelectedValue = titleId;
            txtFirstName.Text = firstName;
            txtSurname.Text = surname;
            cmbCompany.SelectedValue = compId;
            txtEmail.Text = email;
            txtUsername.Text = username;
            txtPassword.Text = pass;
            chkIsAdmin.Checked = admin;
            chkCanAddGuest.Checked = canAddGuest;

            if (_guestUser)
            {
                //***Load guest group - there can only be one
                var s = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
                var dsGuestGroups = s.GetUserGroupsIds(userId);
                if (s.ErrorMessage == "")
                {
                    // Only the first row is applied, and SelectedValue is set from the id's string
                    // form.
                    foreach (DataRow r in dsGuestGroups.Tables[0].Rows)
                    {
                        cmbGuestGroups.SelectedValue = r["GroupId"].ToString();
                        break;
                    }
                }

                //***Load guest access staff - there could be more than one
                chklstUsers.Items.Clear();
                // chklstUsers was cleared just before this, which removes the logged-in user
                // seeded by LoadDefaults. The list then shows only the staff already saved for
                // this guest.
                var dsGuestAccessStaff = s.GetGuestAccessStaff(userId);
                if (s.ErrorMessage == "")
                {
                    foreach (DataRow r in dsGuestAccessStaff.Tables[0].Rows)
                    {
                        var id = r["StaffId"].ToString();
                        var uname = r["UserName"].ToString();
                        var li = new frmListBase.ListItem(uname, id);
                        chklstUsers.Items.Add(li);
                    }
                    // Every loaded contact starts checked, so saving without changes sends the
                    // same staff back.
                    for (var x = 0; x < chklstUsers.Items.Count; x++)
                        chklstUsers.SetItemChecked(x, true);
                }
            }
            else
            {
                //***Load user groups
                var s = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
                var dsUserGroups = s.GetUserGroupsIds(userId);
                if (s.ErrorMessage == "")
                {
                    // Each of the user's group ids is compared against every list item and the
                    // matches are checked. Example: user groups 2 and 7 against items 1, 2, 3, 7
                    // check positions 1 and 3.
                    foreach (DataRow r in dsUserGroups.Tables[0].Rows)
                    {
                        //*** Check the items in the CheckListBox that are in the UserGroups above
                        for (var x = 0; x < chklstGroups.Items.Count; x++)
                        {
                            if (int.Parse(r["GroupId"].ToString()) == int.Parse(((frmListBase.ListItem)chklstGroups.Items[x]).Value.ToString()))
                                chklstGroups.SetItemChecked(x, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless superUser is true. Otherwise it enters modify mode for userId, keeps
        /// oldUsername for the OldUsername column, selects type value "1", ticks both flag boxes
        /// and hides Save and Add New. The text fields are not filled.
        /// </summary>
        public void Load(bool superUser, int userId, string oldUsername)
        {
            if (!superUser)
                return;

            _modifyMode = true;
            UserId = userId;
            UserName = oldUsername;
            SuperUser = true;

            cmbUserType.SelectedValue = "1"; //standard user
            chkIsAdmin.Checked = chkCanAddGuest.Checked = true;
            btnSaveAndAddNew.Visible = false;
        }
        #endregion

        #region Events

        /// <summary>
        /// Nothing is sent if IsValid fails. The sender is passed on so the save methods can tell
        /// btnSave from btnSaveAndAddNew and restore the right button.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            if (!IsValid) return;

            if (_modifyMode)
                UpdateUser(sender);
            else
                AddUser(sender);
        }

        /// <summary>
        /// Returns a new table each time. GetInputDataSetForAddUpdateUser fills the row by column
        /// position, so the order here, from UserTypeId at 0 to SuperUser at 16, must match those
        /// indexes. The columns use the default string type, so the values put in them are stored
        /// as text.
        /// </summary>
        DataTable Empty_tblUsers
        {
            get
            {
                var tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("UserTypeId"));
                tbl.Columns.Add(new DataColumn("TitleId"));
                tbl.Columns.Add(new DataColumn("FirstName"));
                tbl.Columns.Add(new DataColumn("Surname"));
                tbl.Columns.Add(new DataColumn("CompanyId"));
                tbl.Columns.Add(new DataColumn("Email"));
                tbl.Columns.Add(new DataColumn("Username"));
                tbl.Columns.Add(new DataColumn("Pass"));
                tbl.Columns.Add(new DataColumn("IsAdmin"));
                tbl.Columns.Add(new DataColumn("UserId"));
                tbl.Columns.Add(new DataColumn("CanAddGuest"));
                tbl.Columns.Add(new DataColumn("AddedById"));
                tbl.Columns.Add(new DataColumn("ServerIP"));
                tbl.Columns.Add(new DataColumn("Port"));
                tbl.Columns.Add(new DataColumn("Passkey"));
                tbl.Columns.Add(new DataColumn("OldUsername"));
                tbl.Columns.Add(new DataColumn("SuperUser"));
                return tbl;
            }
        }

        /// <summary>
        /// Single GroupId column. Non-guests get one row per checked group; guests get exactly one
        /// row.
        /// </summary>
        DataTable Empty_tblUserGroups
        {
            get
            {
                var tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("GroupId"));
                return tbl;
            }
        }

        /// <summary>
        /// Single StaffId column, added to the DataSet only for guest users.
        /// </summary>
        DataTable Empty_tblGuestAccessStaff
        {
            get
            {
                var tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("StaffId"));
                return tbl;
            }
        }
        
        /// <summary>
        /// Table 0 holds the one user row and table 1 the group ids. For guests, table 2 holds the
        /// contact staff ids. The table order follows the Tables.Add calls. port and passKey come
        /// from the server object and travel inside the user row.
        /// </summary>
        DataSet GetInputDataSetForAddUpdateUser(int port, string passKey)
        {
            //*** Create a DataSet to pass to the web service
            var tblUsers = Empty_tblUsers.Clone() as DataTable;
            // Clone copies only the schema. Because each getter call already builds a new table,
            // the tables are fresh on every call.
            var tblUserGroups = Empty_tblUserGroups.Clone() as DataTable;

            var dsInputDataSet = new DataSet();
            dsInputDataSet.Tables.Add(tblUsers);
            dsInputDataSet.Tables.Add(tblUserGroups);

            var newUser = tblUsers.NewRow();
            // Each combo needs a selected value here, because int.Parse throws on null or on a
            // non-numeric value.
            newUser[0] = int.Parse(cmbUserType.SelectedValue.ToString());
            newUser[1] = int.Parse(cmbTitle.SelectedValue.ToString());
            newUser[2] = txtFirstName.Text.Trim();
            newUser[3] = txtSurname.Text.Trim();
            newUser[4] = int.Parse(cmbCompany.SelectedValue.ToString());
            newUser[5] = txtEmail.Text.Trim();
            newUser[6] = txtUsername.Text.Trim();
            newUser[7] = txtPassword.Text.Trim();
            // The flags go in as the characters '1' or '0', which matches the "1" test Load uses
            // when reading IsAdmin and CanAddGuest.
            newUser[8] = chkIsAdmin.Checked ? '1' : '0';
            newUser[9] = UserId;
            newUser[10] = chkCanAddGuest.Checked ? '1' : '0';


            // The logged-in user's id for this server, from the first matching Common.TblServers
            // row. It stays 0 if no row matches.
            var addedById = 0;
            foreach (DataRow r in Common.TblServers.Select("ServerIP='" + ServerIP + "'"))
            {
                addedById = int.Parse(r["UserId"].ToString());
                break;
            }
            newUser[11] = addedById; //AddedById;
            newUser[12] = ServerIP;
            newUser[13] = port; // Port;
            newUser[14] =passKey; // PassKey;
            newUser[15] = UserName;
            newUser[16] = SuperUser;

            tblUsers.Rows.Add(newUser);

            // Non-guests send one GroupId row per checked group; IsValid has already required at
            // least one.
            if (!_guestUser)
            {
                for (var x = 0; x < chklstGroups.CheckedItems.Count; x++)
                {
                    var li = (frmListBase.ListItem)chklstGroups.CheckedItems[x];
                    var groupId = int.Parse(li.Value.ToString());

                    var newUserGroup = tblUserGroups.NewRow();
                    newUserGroup["GroupId"] = groupId;
                    tblUserGroups.Rows.Add(newUserGroup);
                }
            }
            else
            {
                //If it is a guest user then load the guest user group
                var guestUserGroupId = int.Parse(cmbGuestGroups.SelectedValue.ToString());
                // A guest gets exactly one group row, taken from cmbGuestGroups. IsValid has
                // already rejected a null selection.
                var newUserGroup = tblUserGroups.NewRow();
                newUserGroup["GroupId"] = guestUserGroupId;
                tblUserGroups.Rows.Add(newUserGroup);

                var tblGuestAccessStaff = Empty_tblGuestAccessStaff.Clone() as DataTable;
                dsInputDataSet.Tables.Add(tblGuestAccessStaff);

                // Only checked contacts are sent. Unchecked ones pulled in by double-clicking a
                // group are dropped.
                for (var a = 0; a < chklstUsers.CheckedItems.Count; a++)
                {
                    var li = (frmListBase.ListItem)chklstUsers.CheckedItems[a];
                    var uId = int.Parse(li.Value.ToString());

                    var newRow = tblGuestAccessStaff.NewRow();
                    newRow["StaffId"] = uId;
                    tblGuestAccessStaff.Rows.Add(newRow);
                }
            }
            return dsInputDataSet;
        }

        /// <summary>
        /// The DataSet is built on the UI thread before the worker starts, so DoWork only makes the
        /// server call. RunWorkerCompleted runs on the UI thread and applies the result. The
        /// clicked button is disabled and shows Saving until completion, which blocks a second
        /// submit from it.
        /// </summary>
        void AddUser(object sender)
        {
            var userAdded = false;
            var senderBtnOriginalText = ((KryptonButton)sender).Text;
            var server = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];

            var dsInputDataSet = GetInputDataSetForAddUpdateUser(server.Port, server.PassKey);

            using (var bgw = new BackgroundWorker())
            {
                bgw.WorkerReportsProgress = true;

                bgw.DoWork += (s, e) =>
                {
                    // The server returns the new user's id as an int, and the completion handler
                    // unboxes it.
                    e.Result = server.AddUser_UserIdRtn(dsInputDataSet);
                };

                bgw.RunWorkerCompleted += (s, e) =>
                {
                    var userId = (int)e.Result;
                    // Success needs both a positive id and an empty ErrorMessage. Otherwise the
                    // server message is shown and the form stays open with its input intact.
                    if(userId > 0 && server.ErrorMessage=="") 
                    {
                        UserId = userId;
                        UserName = txtUsername.Text.Trim();
                        userAdded = true;

                        // Save closes the dialog with OK. Save and Add New clears the form for
                        // another user and stays open, but still flags the parent for refresh.
                        if (sender == btnSave)
                        {
                            ParentRefreshRequired = true;
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            ParentRefreshRequired = true;
                            ClearFields();
                        }
                    }
                    else
                    {
                        ShowErrorMsg(server.ErrorMessage);
                    }

                    ((KryptonButton)sender).Text = senderBtnOriginalText;
                    ((KryptonButton)sender).Enabled = true;
                };

                ((KryptonButton)sender).Text = "Saving";
                ((KryptonButton)sender).Enabled = false;
                bgw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Follows the same worker pattern as AddUser, but the server call returns a bool, captured
        /// in userUpdated for the completion handler. On success it records the new username and
        /// password and closes with OK.
        /// </summary>
        void UpdateUser(object sender)
        {
            var senderBtnOriginalText = ((KryptonButton)sender).Text;
            var userUpdated = false;
            var server = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];

            var dsInputDataSet = GetInputDataSetForAddUpdateUser(server.Port, server.PassKey);

            using (var bgw = new BackgroundWorker())
            {
                bgw.WorkerReportsProgress = true;

                bgw.DoWork += (s, e) =>
                {
                   userUpdated = server.UpdateUser(dsInputDataSet);
                };

                bgw.RunWorkerCompleted += (s, e) =>
                {
                    // A true result with a non-empty ErrorMessage still counts as failure and
                    // shows that message.
                    if(userUpdated && server.ErrorMessage=="")
                    {
                        UserName = txtUsername.Text.Trim();
                        Password = txtPassword.Text.Trim();
                        ParentRefreshRequired = true;
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        ShowErrorMsg(server.ErrorMessage);
                    }

                    ((KryptonButton)sender).Text = senderBtnOriginalText;
                    ((KryptonButton)sender).Enabled = true;
                };

                ((KryptonButton)sender).Text = "Saving";
                ((KryptonButton)sender).Enabled = false;
                bgw.RunWorkerAsync();
            }

        }

        #endregion

        #region Input Validation

        /// <summary>
        /// Checks the fields in tab order and stops at the first failure. It focuses that control
        /// and shows one message, so the user fixes one problem per attempt.
        /// </summary>
        bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(cmbTitle.Text))
                {
                    cmbTitle.Focus();
                    ShowErrorMsg("Select a Title");
                    return false;
                }

                if (string.IsNullOrEmpty(txtFirstName.Text))
                {
                    txtFirstName.Focus();
                    ShowErrorMsg("Enter First Name");
                    return false;
                }

                if (string.IsNullOrEmpty(txtSurname.Text))
                {
                    txtSurname.Focus();
                    ShowErrorMsg("Enter Surname");
                    return false;
                }

                if (string.IsNullOrEmpty(cmbCompany.Text))
                {
                    cmbCompany.Focus();
                    ShowErrorMsg("Select a Company");
                    return false;
                }

                if (string.IsNullOrEmpty(txtEmail.Text))
                {
                    txtEmail.Focus();
                    ShowErrorMsg("Enter Email Address");
                    return false;
                }

                if (string.IsNullOrEmpty(txtUsername.Text))
                {
                    txtUsername.Focus();
                    ShowErrorMsg("Enter Username");
                    return false;
                }

                // The name user is refused in any letter case and with surrounding spaces.
                // Example: " User " lowercases and trims to "user" and fails.
                if (txtUsername.Text.ToLower().Trim() == "user")
                {
                    txtUsername.Focus();
                    ShowErrorMsg("Username not valid, try a different Username");
                    return false;
                }

                if (string.IsNullOrEmpty(txtPassword.Text))
                {
                    txtPassword.Focus();
                    ShowErrorMsg("Enter Password");
                    return false;
                }

                // The group rule applies only to non-guests, because guests have no checked group
                // list.
                if (!_guestUser && chklstGroups.CheckedItems.Count == 0)
                {
                    chklstGroups.Focus();
                    ShowErrorMsg("Select at least one Group");
                    return false;
                }

                // Guests are checked on the guest-group combo instead. A null SelectedValue means
                // nothing is chosen or the combo has no data.
                if (_guestUser && cmbGuestGroups.SelectedValue == null)
                {
                    cmbGuestGroups.Focus();
                    ShowErrorMsg("Select a Guest Group");
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Other

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog with no server call; ParentRefreshRequired stays as it was.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the titles picker with the current title preselected. On OK the combo is rebound
        /// to TblTitles, and the title the picker returned is selected if there is one.
        /// </summary>
        void btnSelectTeamDialog_Click(object sender, EventArgs e)
        {
            using (var f = new frmTitles())
            {
                f.LoadData();

                if (cmbTitle.SelectedValue != null)
                {
                    var selTitleId = cmbTitle.SelectedValue.ToString();
                    if(!string.IsNullOrEmpty(selTitleId))
                        f.SelectItem(selTitleId);
                } 
                
                // The picker is owned by frmMain.instance, not by this dialog.
                if (f.ShowDialog(frmMain.instance) == DialogResult.OK)
                {
                    //*Reload Titles
                    cmbTitle.DataSource = TblTitles;
                    if (f.SelectedValue != null)
                        cmbTitle.SelectedValue = f.SelectedValue.ToString();
                }
            }
        }

        /// <summary>
        /// Works the same as the titles picker, but uses frmCompanies and TblCompanies.
        /// </summary>
        void btnSelCompanyDialogue_Click(object sender, EventArgs e)
        {
            using (var f = new frmCompanies())
            {
                f.LoadData();

                if (cmbCompany.SelectedValue != null)
                {
                    var selCompId = cmbCompany.SelectedValue.ToString();
                    if(!string.IsNullOrEmpty(selCompId))
                        f.SelectItem(selCompId);
                }
                   
                if (f.ShowDialog(frmMain.instance) == DialogResult.OK)
                {
                    //*Reload Companies
                    cmbCompany.DataSource = TblCompanies;
                    if (f.SelectedValue != null)
                        cmbCompany.SelectedValue = f.SelectedValue.ToString();
                }
            }
        }

        /// <summary>
        /// The group list is rebuilt after both OK and Cancel, which clears current check marks. An
        /// exception while rebuilding is shown in a message box rather than escaping the handler.
        /// </summary>
        void lnkDefineGroups_LinkClicked(object sender, EventArgs e)
        {
            using (var f = new frmGroups())
            {
                f.LoadData();
                var result = f.ShowDialog(frmMain.instance);
                if (result == DialogResult.OK || result == DialogResult.Cancel)
                {
                    try { RefreshGroupCheckedList(); }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }
            }
        }

        /// <summary>
        /// Resets the form for the next new user after Save and Add New. The user type goes to the
        /// last entry for guests, matching LoadDefaults, or the first otherwise. The contacts list
        /// is emptied, including the seeded logged-in user, and UserId and modify mode are reset.
        /// The count guards skip combos with no items.
        /// </summary>
        void ClearFields()
        {
            if(cmbUserType.Items.Count>0) cmbUserType.SelectedIndex = _guestUser ? cmbUserType.Items.Count - 1 : 0;
            if(cmbTitle.Items.Count>0) cmbTitle.SelectedIndex = 0;
            txtFirstName.Text = "";
            txtSurname.Text = "";
            if(cmbCompany.Items.Count>0) cmbCompany.SelectedIndex = 0;
            txtEmail.Text = "";
            txtUsername.Text = "";
            txtPassword.Text = "";
            chkIsAdmin.Checked = false;
            for (var i = 0; i < chklstGroups.Items.Count; i++)
            {
                chklstGroups.SetItemChecked(i, false);
                chklstGroups.SetSelected(i, false);
            }

            if(cmbGuestGroups.Items.Count>0) cmbGuestGroups.SelectedIndex = 0;
            chklstUsers.Items.Clear();

            for (var i = 0; i < lstGroups.Items.Count; i++)
                lstGroups.SetSelected(i, false);

            UserId = 0;
            _modifyMode = false;
        }

        /// <summary>
        /// Uses the same validation as Save. In modify mode the button does nothing, because it
        /// only adds.
        /// </summary>
        void btnSaveAndAddNew_Click(object sender, EventArgs e)
        {
            if (!IsValid) return;
            if (_modifyMode) return;

            AddUser(sender);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container, then the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form is laid out at full guest width with the guest-only controls hidden;
        /// LoadDefaults later resizes it and shows or hides them. cmbUserType starts disabled, so
        /// only code sets the user type.
        /// </summary>
        void InitializeComponent()
        {
            kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            txtFirstName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            txtSurname = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            txtUsername = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            txtPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            cmbTitle = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            btnSelectTeamDialog = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            cmbCompany = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            btnSelCompanyDialogue = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            txtEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            chkIsAdmin = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            cmbUserType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            chklstGroups = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lnkDefineGroups = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            btnSaveAndAddNew = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            grpGuestContacts = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            kryptonLabel12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            chklstUsers = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            kryptonLabel10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lstGroups = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            cmbGuestGroups = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            chkCanAddGuest = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(kryptonPanel)).BeginInit();
            kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbUserType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpGuestContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpGuestContacts.Panel)).BeginInit();
            grpGuestContacts.Panel.SuspendLayout();
            grpGuestContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbGuestGroups)).BeginInit();
            SuspendLayout();
            // 
            // kryptonPanel
            // 
            kryptonPanel.Controls.Add(chkCanAddGuest);
            kryptonPanel.Controls.Add(cmbGuestGroups);
            kryptonPanel.Controls.Add(grpGuestContacts);
            kryptonPanel.Controls.Add(btnSaveAndAddNew);
            kryptonPanel.Controls.Add(lnkDefineGroups);
            kryptonPanel.Controls.Add(kryptonLabel9);
            kryptonPanel.Controls.Add(chklstGroups);
            kryptonPanel.Controls.Add(cmbUserType);
            kryptonPanel.Controls.Add(kryptonLabel8);
            kryptonPanel.Controls.Add(chkIsAdmin);
            kryptonPanel.Controls.Add(kryptonLabel6);
            kryptonPanel.Controls.Add(txtEmail);
            kryptonPanel.Controls.Add(cmbCompany);
            kryptonPanel.Controls.Add(cmbTitle);
            kryptonPanel.Controls.Add(kryptonLabel5);
            kryptonPanel.Controls.Add(txtPassword);
            kryptonPanel.Controls.Add(kryptonLabel4);
            kryptonPanel.Controls.Add(txtUsername);
            kryptonPanel.Controls.Add(kryptonLabel3);
            kryptonPanel.Controls.Add(kryptonLabel2);
            kryptonPanel.Controls.Add(txtSurname);
            kryptonPanel.Controls.Add(kryptonLabel7);
            kryptonPanel.Controls.Add(btnCancel);
            kryptonPanel.Controls.Add(btnSave);
            kryptonPanel.Controls.Add(kryptonLabel1);
            kryptonPanel.Controls.Add(txtFirstName);
            kryptonPanel.Size = new Size(1223, 342);
            // 
            // kryptonLabel7
            // 
            kryptonLabel7.Location = new Point(7, 72);
            kryptonLabel7.Name = "kryptonLabel7";
            kryptonLabel7.Size = new Size(72, 20);
            kryptonLabel7.TabIndex = 115;
            kryptonLabel7.Values.Text = "First Name:";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(1099, 305);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(105, 25);
            btnCancel.TabIndex = 13;
            btnCancel.Values.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new Point(988, 305);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(105, 25);
            btnSave.TabIndex = 12;
            btnSave.Values.Text = "Save && Close";
            btnSave.Click += btnSave_Click;
            // 
            // kryptonLabel1
            // 
            kryptonLabel1.Location = new Point(7, 44);
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Size = new Size(36, 20);
            kryptonLabel1.TabIndex = 114;
            kryptonLabel1.Values.Text = "Title:";
            // 
            // txtFirstName
            // 
            txtFirstName.AlwaysActive = false;
            txtFirstName.Location = new Point(89, 71);
            txtFirstName.Name = "txtFirstName";
            txtFirstName.Size = new Size(160, 20);
            txtFirstName.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            txtFirstName.TabIndex = 2;
            // 
            // kryptonLabel2
            // 
            kryptonLabel2.Location = new Point(7, 101);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Size = new Size(61, 20);
            kryptonLabel2.TabIndex = 117;
            kryptonLabel2.Values.Text = "Surname:";
            // 
            // txtSurname
            // 
            txtSurname.AlwaysActive = false;
            txtSurname.Location = new Point(89, 100);
            txtSurname.Name = "txtSurname";
            txtSurname.Size = new Size(160, 20);
            txtSurname.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            txtSurname.TabIndex = 3;
            // 
            // kryptonLabel3
            // 
            kryptonLabel3.Location = new Point(7, 130);
            kryptonLabel3.Name = "kryptonLabel3";
            kryptonLabel3.Size = new Size(65, 20);
            kryptonLabel3.TabIndex = 119;
            kryptonLabel3.Values.Text = "Company:";
            // 
            // kryptonLabel4
            // 
            kryptonLabel4.Location = new Point(7, 185);
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.Size = new Size(68, 20);
            kryptonLabel4.TabIndex = 121;
            kryptonLabel4.Values.Text = "Username:";
            // 
            // txtUsername
            // 
            txtUsername.AlwaysActive = false;
            txtUsername.Location = new Point(89, 184);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(160, 20);
            txtUsername.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            txtUsername.TabIndex = 6;
            // 
            // kryptonLabel5
            // 
            kryptonLabel5.Location = new Point(7, 212);
            kryptonLabel5.Name = "kryptonLabel5";
            kryptonLabel5.Size = new Size(65, 20);
            kryptonLabel5.TabIndex = 123;
            kryptonLabel5.Values.Text = "Password:";
            // 
            // txtPassword
            // 
            txtPassword.AlwaysActive = false;
            txtPassword.Location = new Point(89, 211);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(160, 20);
            txtPassword.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            txtPassword.TabIndex = 7;
            // 
            // cmbTitle
            // 
            cmbTitle.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbTitle.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbTitle.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] { btnSelectTeamDialog });
            cmbTitle.DisplayMember = "Title";
            cmbTitle.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTitle.DropDownWidth = 121;
            cmbTitle.Location = new Point(89, 42);
            cmbTitle.Name = "cmbTitle";
            cmbTitle.Size = new Size(160, 23);
            cmbTitle.TabIndex = 1;
            cmbTitle.ValueMember = "TitleId";
            // 
            // btnSelectTeamDialog
            // 
            btnSelectTeamDialog.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.PendantRestore;
            btnSelectTeamDialog.UniqueName = "C67EDA7E73D340FEDDB13CFDE951D696";
            btnSelectTeamDialog.Click += btnSelectTeamDialog_Click;
            // 
            // cmbCompany
            // 
            cmbCompany.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbCompany.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbCompany.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] { btnSelCompanyDialogue });
            cmbCompany.DisplayMember = "CompanyName";
            cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCompany.DropDownWidth = 121;
            cmbCompany.Location = new Point(89, 128);
            cmbCompany.Name = "cmbCompany";
            cmbCompany.Size = new Size(160, 23);
            cmbCompany.TabIndex = 4;
            cmbCompany.ValueMember = "CompanyId";
            // 
            // btnSelCompanyDialogue
            // 
            btnSelCompanyDialogue.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.PendantRestore;
            btnSelCompanyDialogue.UniqueName = "C67EDA7E73D340FEDDB13CFDE951D696";
            btnSelCompanyDialogue.Click += btnSelCompanyDialogue_Click;
            // 
            // kryptonLabel6
            // 
            kryptonLabel6.Location = new Point(7, 158);
            kryptonLabel6.Name = "kryptonLabel6";
            kryptonLabel6.Size = new Size(42, 20);
            kryptonLabel6.TabIndex = 128;
            kryptonLabel6.Values.Text = "Email:";
            // 
            // txtEmail
            // 
            txtEmail.AlwaysActive = false;
            txtEmail.Location = new Point(89, 157);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(160, 20);
            txtEmail.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            txtEmail.TabIndex = 5;
            // 
            // chkIsAdmin
            // 
            chkIsAdmin.Location = new Point(89, 241);
            chkIsAdmin.Name = "chkIsAdmin";
            chkIsAdmin.Size = new Size(109, 20);
            chkIsAdmin.TabIndex = 9;
            chkIsAdmin.Values.Text = "Admin privilege";
            // 
            // cmbUserType
            // 
            cmbUserType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbUserType.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbUserType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUserType.DropDownWidth = 121;
            cmbUserType.Enabled = false;
            cmbUserType.Location = new Point(89, 14);
            cmbUserType.Name = "cmbUserType";
            cmbUserType.Size = new Size(160, 21);
            cmbUserType.TabIndex = 0;
            // 
            // kryptonLabel8
            // 
            kryptonLabel8.Location = new Point(7, 16);
            kryptonLabel8.Name = "kryptonLabel8";
            kryptonLabel8.Size = new Size(67, 20);
            kryptonLabel8.TabIndex = 130;
            kryptonLabel8.Values.Text = "User Type:";
            // 
            // chklstGroups
            // 
            chklstGroups.CheckOnClick = true;
            chklstGroups.Location = new Point(346, 18);
            chklstGroups.Name = "chklstGroups";
            chklstGroups.Size = new Size(175, 216);
            chklstGroups.TabIndex = 8;
            // 
            // kryptonLabel9
            // 
            kryptonLabel9.Location = new Point(284, 18);
            kryptonLabel9.Name = "kryptonLabel9";
            kryptonLabel9.Size = new Size(53, 20);
            kryptonLabel9.TabIndex = 133;
            kryptonLabel9.Values.Text = "Groups:";
            // 
            // lnkDefineGroups
            // 
            lnkDefineGroups.Location = new Point(437, 242);
            lnkDefineGroups.Name = "lnkDefineGroups";
            lnkDefineGroups.Size = new Size(89, 20);
            lnkDefineGroups.TabIndex = 134;
            lnkDefineGroups.Values.Text = "Define Groups";
            lnkDefineGroups.LinkClicked += lnkDefineGroups_LinkClicked;
            // 
            // btnSaveAndAddNew
            // 
            btnSaveAndAddNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSaveAndAddNew.Location = new Point(877, 305);
            btnSaveAndAddNew.Name = "btnSaveAndAddNew";
            btnSaveAndAddNew.Size = new Size(105, 25);
            btnSaveAndAddNew.TabIndex = 11;
            btnSaveAndAddNew.Values.Text = "Save && Add New";
            btnSaveAndAddNew.Click += btnSaveAndAddNew_Click;
            // 
            // grpGuestContacts
            // 
            // 
            // grpGuestContacts.Panel
            // 
            grpGuestContacts.Panel.Controls.Add(kryptonLabel12);
            grpGuestContacts.Panel.Controls.Add(chklstUsers);
            grpGuestContacts.Panel.Controls.Add(kryptonLabel11);
            grpGuestContacts.Panel.Controls.Add(kryptonLabel10);
            grpGuestContacts.Panel.Controls.Add(lstGroups);
            grpGuestContacts.Location = new Point(571, 12);
            grpGuestContacts.Name = "grpGuestContacts";
            grpGuestContacts.Size = new Size(545, 274);
            grpGuestContacts.TabIndex = 138;
            grpGuestContacts.Values.Heading = "Select the contacts that this guest user can send files to";
            grpGuestContacts.Visible = false;
            // 
            // kryptonLabel12
            // 
            kryptonLabel12.Location = new Point(263, 12);
            kryptonLabel12.Name = "kryptonLabel12";
            kryptonLabel12.Size = new Size(61, 20);
            kryptonLabel12.TabIndex = 79;
            kryptonLabel12.Values.Text = "Contacts:";
            // 
            // chklstUsers
            // 
            chklstUsers.CheckOnClick = true;
            chklstUsers.Location = new Point(330, 8);
            chklstUsers.Name = "chklstUsers";
            chklstUsers.Size = new Size(156, 203);
            chklstUsers.TabIndex = 78;
            // 
            // kryptonLabel11
            // 
            kryptonLabel11.Location = new Point(71, 217);
            kryptonLabel11.Name = "kryptonLabel11";
            kryptonLabel11.Size = new Size(160, 20);
            kryptonLabel11.TabIndex = 77;
            kryptonLabel11.Values.Text = "Double click to open group";
            // 
            // kryptonLabel10
            // 
            kryptonLabel10.Location = new Point(16, 11);
            kryptonLabel10.Name = "kryptonLabel10";
            kryptonLabel10.Size = new Size(53, 20);
            kryptonLabel10.TabIndex = 75;
            kryptonLabel10.Values.Text = "Groups:";
            // 
            // lstGroups
            // 
            lstGroups.Location = new Point(75, 11);
            lstGroups.Name = "lstGroups";
            lstGroups.Size = new Size(156, 200);
            lstGroups.TabIndex = 74;
            // 
            // cmbGuestGroups
            // 
            cmbGuestGroups.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbGuestGroups.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbGuestGroups.DisplayMember = "GroupName";
            cmbGuestGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGuestGroups.DropDownWidth = 121;
            cmbGuestGroups.Location = new Point(177, 294);
            cmbGuestGroups.Name = "cmbGuestGroups";
            cmbGuestGroups.Size = new Size(160, 21);
            cmbGuestGroups.TabIndex = 139;
            cmbGuestGroups.ValueMember = "GroupId";
            cmbGuestGroups.Visible = false;
            // 
            // chkCanAddGuest
            // 
            chkCanAddGuest.Checked = true;
            chkCanAddGuest.CheckState = CheckState.Checked;
            chkCanAddGuest.Location = new Point(89, 264);
            chkCanAddGuest.Name = "chkCanAddGuest";
            chkCanAddGuest.Size = new Size(235, 20);
            chkCanAddGuest.TabIndex = 10;
            chkCanAddGuest.Values.Text = "Can add guests from uploads dialogue";
            chkCanAddGuest.Visible = false;
            // 
            // frmUserAddModify
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1223, 342);
            Name = "frmUserAddModify";
            Text = "Add/Modify User";
            ((System.ComponentModel.ISupportInitialize)(kryptonPanel)).EndInit();
            kryptonPanel.ResumeLayout(false);
            kryptonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbUserType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpGuestContacts.Panel)).EndInit();
            grpGuestContacts.Panel.ResumeLayout(false);
            grpGuestContacts.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(grpGuestContacts)).EndInit();
            grpGuestContacts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(cmbGuestGroups)).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSave;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtFirstName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUsername;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtSurname;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkIsAdmin;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbCompany;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnSelCompanyDialogue;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbTitle;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnSelectTeamDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lnkDefineGroups;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox chklstGroups;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveAndAddNew;
        /// <summary>
        /// Internal, unlike most controls, so other classes in the assembly can reach this combo
        /// directly.
        /// </summary>
        internal ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbUserType;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grpGuestContacts;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstGroups;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel10;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox chklstUsers;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel12;
        /// <summary>
        /// Internal as well, so code outside this class can read or set the guest group selection.
        /// </summary>
        internal ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbGuestGroups;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkCanAddGuest;

        #endregion
    }

}
