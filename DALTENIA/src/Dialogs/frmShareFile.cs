/*
 * Lets the user choose which contacts may download one file on one server, then sends that choice
 * to the server. On load, a background worker fetches the contacts: all users for staff accounts,
 * or the staff a guest may send to. The completion handler fills the left list and a detail table
 * keyed by user ID. It snapshots the left list into allItems1 so searches can be undone, and moves
 * users who already have access into the right list as disabled items. Push buttons, double-clicks
 * and Ctrl+A move items between the lists, with allItems1 updated on every move. Share sends only
 * enabled right-hand items to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using belviVexDataAccessLib;
using ComponentFactory.Krypton.Toolkit;
using System.Linq;

namespace DALTENIA.Dialogs
{
    public partial class frmShareFile : DALTENIA.Dialogs.DialogBase
    {
        #region Private VARs

        /// <summary>
        /// Key into both frmMain.instance.HT_Servers and Common.TblServers; every server and
        /// logged-in user lookup in this form goes through it.
        /// </summary>
        private string ServerIP { get; set; }
        /// <summary>
        /// Comma-separated IDs of users who already have access, e.g. "4,17". Each part goes
        /// through int.Parse on load, so a part that is not a number throws there.
        /// </summary>
        private string FileAccessUserIDs { get; set; }
        /// <summary>
        /// Passed unchanged to AddFileAccessNewUsers and to the refresh calls on the uploads and
        /// downloads pages.
        /// </summary>
        private string SelectedFileId { get; set; }

        /// <summary>
        /// True from a successful search until the clear button runs; TextChanged reads it to
        /// decide which search button shows.
        /// </summary>
        private bool _isSearchMode1 = false;
        /// <summary>
        /// Set in the constructor from the server entry; only used to choose the hint text.
        /// </summary>
        private bool _isGuestUser = false;
        /// <summary>
        /// Counts consecutive failed contact fetches; it is reset to zero both on success and after
        /// the last failed retry.
        /// </summary>
        private int getContactsAttemptCount = 0;
        /// <summary>
        /// Text put back into lblUserInfo whenever the mouse is not over a contact with known
        /// details.
        /// </summary>
        private string DefaultTextUserInfo
        {
            get
            {
                if (_isGuestUser)
                {
                    return _defaultTextUserInfo_Guest;
                }
                else
                {
                    return _defaultTextStaffInfo;
                }
            }
        }
        #endregion

        /// <summary>
        /// Full set of left-list items that search filters and clear restores. Items pushed right
        /// are removed from it and items pushed back are added again, so a search never brings back
        /// a selected contact.
        /// </summary>
        private List<frmListBase.ListItem> allItems1 = new List<frmListBase.ListItem>();
        /// <summary>
        /// Maps the user ID string, the same string stored as each ListItem value, to the hover
        /// text "UserName (FirstName Surname, CompanyName)".
        /// </summary>
        private Hashtable _htAllContacts = new Hashtable();
        private string _defaultTextStaffInfo = "Click on New Guest to send file to someone not in the contacts list.";
        private string _defaultTextUserInfo_Guest = "Click on New Guest for more info on getting your own server and adding " 
          + System.Environment.NewLine + "guests.";

        /// <summary>
        /// ServerIP must be set before CheckForGuestSettings runs at the end. The mouse handlers go
        /// on the inner ListBox of each Krypton list, because the designer wires only KeyDown on
        /// the outer controls.
        /// </summary>
        public frmShareFile(string fileId, string originalFileNameWithoutExt, string originalFileExt, string fileAccessUsers, string serverIP)
        {
            this.ServerIP = serverIP;
            this.SelectedFileId = fileId;
            this.FileAccessUserIDs = fileAccessUsers;

            InitializeComponent();
            lblFileName.Text = originalFileNameWithoutExt + originalFileExt;

            lstAllContacts.ListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstAllContacts_MouseDoubleClick);
            lstSelUses.ListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSelUses_MouseDoubleClick);
            lstAllContacts.ListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstAllContacts_MouseClick);
            lstAllContacts.ListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstAllContacts_MouseMove);
            lstAllContacts.ListBox.MouseLeave += new System.EventHandler(lstAllContacts_MouseLeave);
            CheckForGuestSettings();
        }

        private void CheckForGuestSettings()
        {
            // ServerIP must be a key in HT_Servers: a missing key makes the Hashtable return null,
            // and the next line would throw.
            DALTENIA.DAC.Servers server = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
            
            if (server.IsGuestUser)
            {
                _isGuestUser = true;
            }
            else
            {
                _isGuestUser = false;
            }
        }


        private void frmShareFile_Load(object sender, EventArgs e)
        {
            int loggedinUserId = 0;

            // Single quotes are doubled so the value stays a valid literal in the DataTable.Select
            // filter: a'b becomes 'a''b'. Only the first matching row is read; no match leaves the
            // ID at 0.
            DataRow[] rows = Common.TblServers.Select("ServerIP='" + (ServerIP ?? "").Replace("'", "''") + "'");
            foreach (DataRow dr in rows)
            {
                loggedinUserId = int.Parse(dr["UserId"].ToString());
                break;
            }


            DALTENIA.DAC.Servers server = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[ServerIP];

            //Starting a background thread to collect all users and groups in a thread so that UI does not hang
            using (BackgroundWorker worker = new BackgroundWorker()
            {
                WorkerReportsProgress = true

            })
            {
                // Runs off the UI thread, so it only calls the server and hands back the DataSet
                // through ee.Result without touching any control.
                worker.DoWork += (s, ee) =>
                {
                    //call method to collect all the users and groups in the user's account
                    DataSet dsAllUsers;
                    if (!server.IsGuestUser)
                    {
                        dsAllUsers = server.GetAllUsers_Usernames();
                    }
                    else
                    {
                        // A guest sees only the staff tied to their own user ID, not the full user
                        // list.
                        dsAllUsers = server.GetGuestAccessStaff(loggedinUserId);
                    }
                    ee.Result = dsAllUsers;
                };

                // Started from the UI thread, so this handler runs back on that thread and can
                // fill the list boxes directly.
                worker.RunWorkerCompleted += (s, ee) =>
                {
                    //perform actions after the background thread completes
                    DataSet dsAllUsers = (DataSet)ee.Result;
                    lstAllContacts.Items.Clear();
                    // An empty ErrorMessage counts as success; only then is the DataSet read.
                    if (server.ErrorMessage == "")
                    {
                        //*************************************************
                        // store info about all contacts for later lookup. Store by UserID
                        getContactsAttemptCount = 0;
                        string userId;
                        string userName;
                        string details;
                        //Collecting info
                        foreach (DataRow dr in dsAllUsers.Tables[0].Rows)
                        {
                            // Guest results carry the ID in StaffId and staff results in UserId;
                            // either way it becomes the ListItem value and the table key.
                            if (server.IsGuestUser)
                            {
                                userId = dr["StaffId"].ToString();
                            }
                            else
                            {
                                userId = dr["UserId"].ToString();
                            }
                            userName = dr["UserName"].ToString();

                            // For example: jdoe (Jan Doe, Example Ltd). Hashtable.Add throws if
                            // the same ID is added twice.
                            details = userName + " (" + dr["FirstName"].ToString() + " " + dr["Surname"].ToString() + ", "
                                + dr["CompanyName"].ToString() + ")";
                            _htAllContacts.Add(userId, details);

                            frmListBase.ListItem contactItem = new frmListBase.ListItem(userName, userId, true);
                            lstAllContacts.Items.Add(contactItem);
                        }
                        //*************************************************

                        //saving the items (to restore after searching)
                        SaveItems1();

                        //Populate any allocated users
                        if (!String.IsNullOrEmpty(FileAccessUserIDs))
                        {
                            // Each ID found in the left list becomes disabled and gets a "-"
                            // prefix, then moves right and is removed from the left list and
                            // allItems1. IDs that are not in the contacts are skipped. Share
                            // ignores disabled items, and the push-left paths cannot move them
                            // back.
                            string[] accessUsers = FileAccessUserIDs.Split(',');
                            foreach (string user in accessUsers)
                            {
                                frmListBase.ListItem item = GetItemFromAllContactsList(int.Parse(user));
                                if (item != null)
                                {
                                    item.Enabled = false;
                                    item.Text = "-" + item.Text;
                                    lstSelUses.Items.Add(item);
                                    RemoveItemsFromAllContactsList(int.Parse(item.Value.ToString()));
                                }
                            }
                        }
                        lblAllContactsLable.Text = "All Contacts";
                    }
                    else
                    {
                        // The first failure sets the count to 1 and retries, and so do the second
                        // and third failures. The fourth failure makes it 4, so loading stops
                        // after four attempts in all.
                        getContactsAttemptCount++;
                        if (getContactsAttemptCount <= 3)
                        {
                            lblAllContactsLable.Text = "All Contacts (Loading...)";
                            worker.RunWorkerAsync();
                        } 
                        else
                        {
                            lblAllContactsLable.Text = "All Contacts (Loading Failed)";
                            getContactsAttemptCount = 0;
                        }
                    }

                };

                // Shown until the completion handler sets the final label text.
                lblAllContactsLable.Text = "All Contacts (Loading...)";
                //Starting the background thread
                worker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Linear scan that resets item to null on every miss, so the result is null when nothing
        /// matches. It looks only at the items now shown, which on load is the full list because no
        /// search has run yet.
        /// </summary>
        private frmListBase.ListItem GetItemFromAllContactsList(int userId)
        {
            frmListBase.ListItem item = null;

            foreach (var item1 in lstAllContacts.Items)
            {
                item = (frmListBase.ListItem)item1;
                if (int.Parse(item.Value.ToString()) == userId)
                    break;
                item = null;
            }

            return item;
        }

        /// <summary>
        /// Removes the ID from both the visible list and allItems1, so a later search or clear
        /// cannot bring it back. Each loop stops right after Remove, so it never carries on over a
        /// changed collection.
        /// </summary>
        private void RemoveItemsFromAllContactsList(int userId)
        {
            foreach (var item1 in lstAllContacts.Items)
            {
                frmListBase.ListItem item = (frmListBase.ListItem)item1;
                if (int.Parse(item.Value.ToString()) == userId)
                {
                    lstAllContacts.Items.Remove(item);
                    break;
                }
            }
            foreach (frmListBase.ListItem item in allItems1)
            {
                if (int.Parse(item.Value.ToString()) == userId)
                {
                    allItems1.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Touches only the right list; allItems1 tracks the left side alone.
        /// </summary>
        private void RemoveItemsFromSelUsersList(int userId)
        {
            foreach (var item1 in lstSelUses.Items)
            {
                frmListBase.ListItem item = (frmListBase.ListItem)item1;
                if (int.Parse(item.Value.ToString()) == userId)
                {
                    lstSelUses.Items.Remove(item);
                    break;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Collects only enabled items, so users who already had access are not sent again, and
        /// their "-" prefixed text never reaches the server. An empty selection shows a warning and
        /// keeps the dialog open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //collect the selected users and groups against the file to be shared
            List<string> userNames = new List<string>();
            List<int> userIDs = new List<int>();
            for (int x = 0; x < lstSelUses.Items.Count; x++)
            {
                frmListBase.ListItem itemX = (frmListBase.ListItem)lstSelUses.Items[x];
                if (itemX.Enabled)
                {
                    string uname = itemX.Text.ToString();
                    int uid = int.Parse(itemX.Value.ToString());
                    userNames.Add(uname);
                    userIDs.Add(uid);
                }
            }
            if (userIDs.Count > 0)
            {
                ShareFileWithUsers(userNames.ToArray(), userIDs.ToArray());
                
            }
            else
            {
                KryptonMessageBox.Show(this, "Please add at least one contact in selected contacts.", Common.appShortName,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The logged-in user's name and ID come from the first matching TblServers row, or "" and
        /// 0 if none matches. Success needs both an empty ErrorMessage and a true return; any other
        /// outcome shows the failure box and leaves the dialog open.
        /// </summary>
        private void ShareFileWithUsers(String[] userNames, int[] userIDs)
        {
            string loggedInUserUsername = "";
            int loggedInUserId = 0;

            DataRow[] rows = Common.TblServers.Select("ServerIP='" + (ServerIP ?? "").Replace("'", "''") + "'");
            foreach (DataRow dr in rows)
            {
                loggedInUserUsername = dr["Username"].ToString();
                loggedInUserId = int.Parse(dr["UserId"].ToString());
                break;
            }
            DALTENIA.DAC.Servers server = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[ServerIP];

            bool proceed = server.AddFileAccessNewUsers(SelectedFileId, userNames, userIDs, loggedInUserId, loggedInUserUsername, ServerIP);
            if (server.ErrorMessage == "")
            {
                if (proceed)
                {
                    // A modal form closes once this handler returns, so the pages below are
                    // refreshed and the success box appears first.
                    this.DialogResult = DialogResult.OK;

                    //refresh upload page
                    if (frmMain.instance._uploadsPage.IsInitilized)
                        frmMain.instance._uploadsPage.RefreshGridItem(SelectedFileId, ServerIP);
                    if (frmMain.instance._downloadsPage.IsInitilized)
                        frmMain.instance._downloadsPage.CheckReloadNotesNeeded(SelectedFileId, false);

                    KryptonMessageBox.Show(this, "File shared with selected contacts successfully.", Common.appShortName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            KryptonMessageBox.Show(this, "Sorry, file not shared with contacts!", Common.appShortName,
              MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void kryptonPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lstAllContacts_MouseClick(object sender, MouseEventArgs e)
        {
           
        }

        /// <summary>
        /// First resets the hint text, then converts the screen cursor position to list coordinates
        /// to find the item under it. Any failure falls back to the default text. For example, a
        /// guest created here and pushed left has no entry in _htAllContacts, so ToString on null
        /// throws.
        /// </summary>
        private void lstAllContacts_MouseMove(object sender, MouseEventArgs e)
        {
            lblUserInfo.Text = DefaultTextUserInfo;

            System.Drawing.Point pos = lstAllContacts.PointToClient(Cursor.Position);
            int index = lstAllContacts.IndexFromPoint(pos);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                try
                {
                    frmListBase.ListItem item = (frmListBase.ListItem)lstAllContacts.ListBox.Items[index];
                    string ID = item.Value.ToString();
                    lblUserInfo.Text = _htAllContacts[ID].ToString();
                }
                catch {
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
        /// Only staff can create guests. A guest created in the modal form goes straight into the
        /// selected list as an enabled item, so Share includes it. Its ID is not added to
        /// _htAllContacts, so no hover details exist for it.
        /// </summary>
        private void lnkCreateGuest_LinkClicked(object sender, EventArgs e)
        {
            DALTENIA.DAC.Servers server = (DALTENIA.DAC.Servers)DALTENIA.frmMain.instance.HT_Servers[ServerIP];

            if (!server.IsGuestUser)
            {
                using (frmUserAddModify frm = new frmUserAddModify(this.ServerIP, true, true))
                {
                    DialogResult result = frm.ShowDialog(this);

                    if (result == DialogResult.OK)
                    {
                        int userId = frm.UserId;
                        string userName = frm.UserName;

                        frmListBase.ListItem li = new frmListBase.ListItem(userName, userId, true);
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

            // The index check makes sure the double-click landed on an item; that click has
            // already made it the SelectedItem that is moved.
            int index = lstAllContacts.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                frmListBase.ListItem li = (frmListBase.ListItem)lstAllContacts.SelectedItem;
                lstSelUses.Items.Add(li);
                int userId = int.Parse(li.Value.ToString());
                RemoveItemsFromAllContactsList(userId);
            }
        }

        /// <summary>
        /// IDs are collected instead of items, because RemoveItemsFromAllContactsList matches by ID
        /// in both the visible list and allItems1. An empty selection does nothing.
        /// </summary>
        private void btnPushToRight_Click(object sender, EventArgs e)
        {
            List<int> idlist = new List<int>();
            foreach (var item in lstAllContacts.SelectedItems)
            {
                lstSelUses.Items.Add(item);

                //at the end of forloop, remove all those items from source list as well, as cant do it during foreach
                frmListBase.ListItem li = (frmListBase.ListItem)item;
                idlist.Add(int.Parse(li.Value.ToString()));

            }
            foreach (int userId in idlist)
            {
                RemoveItemsFromAllContactsList(userId);
            }
        }

        /// <summary>
        /// Moves only the items now shown. Contacts hidden by an active search stay in allItems1
        /// and come back when the search is cleared.
        /// </summary>
        private void btnPushAllToRight_Click(object sender, EventArgs e)
        {
            List<int> idlist = new List<int>();
            foreach (var item in lstAllContacts.Items)
            {
                lstSelUses.Items.Add(item);

                //at the end of forloop, remove all those items from source list as well, as cant do it during foreach
                frmListBase.ListItem li = (frmListBase.ListItem)item;
                idlist.Add(int.Parse(li.Value.ToString()));
            }
            foreach (int userId in idlist)
            {
                RemoveItemsFromAllContactsList(userId);
            }
        }

        private void lstSelUses_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = lstSelUses.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                frmListBase.ListItem li = (frmListBase.ListItem)lstSelUses.SelectedItem;
                // Disabled items, the ones that already had access, stay, as with push-left.
                if (!li.Enabled)
                    return;
                // Added to both the visible list and allItems1. While a search is active, the item
                // shows on the left even if it does not match the term.
                lstAllContacts.Items.Add(li);
                allItems1.Add(li);
                int userId = int.Parse(li.Value.ToString());
                RemoveItemsFromSelUsersList(userId);
            }
        }

        /// <summary>
        /// Disabled items are skipped, so users who already had access stay on the right.
        /// </summary>
        private void btnPushToLeft_Click(object sender, EventArgs e)
        {
            List<int> idlist = new List<int>();
            foreach (var item in lstSelUses.SelectedItems)
            {
                //at the end of forloop, remove all those items from source list as well, as cant do it during foreach
                frmListBase.ListItem li = (frmListBase.ListItem)item;
                if (li.Enabled)
                {
                    allItems1.Add(li);
                    lstAllContacts.Items.Add(item);
                    idlist.Add(int.Parse(li.Value.ToString()));
                }
            }
            foreach (int userId in idlist)
            {
                RemoveItemsFromSelUsersList(userId);
            }
        }

        /// <summary>
        /// Same rule as push-left, applied to every right-hand item instead of only the selected
        /// ones.
        /// </summary>
        private void btnPushAllToLeft_Click(object sender, EventArgs e)
        {
            List<int> idlist = new List<int>();
            foreach (var item in lstSelUses.Items)
            {
                //at the end of forloop, remove all those items from source list as well, as cant do it during foreach
                frmListBase.ListItem li = (frmListBase.ListItem)item;
                if (li.Enabled)
                {
                    allItems1.Add(li);
                    lstAllContacts.Items.Add(item);
                    idlist.Add(int.Parse(li.Value.ToString()));
                }
            }
            foreach (int userId in idlist)
            {
                RemoveItemsFromSelUsersList(userId);
            }
        }

        private void lstAllContacts_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every visible item, which MultiExtended allows. Suppressing the key
            // press keeps the list from treating A as a typed character.
            if (e.Control && e.KeyCode == Keys.A)
            {
                e.SuppressKeyPress = true;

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
                e.SuppressKeyPress = true;

                for (int i = 0; i < lstSelUses.Items.Count; i++)
                {
                    lstSelUses.SetSelected(i, true);
                }
            }
        }

        #region Search1
        /// <summary>
        /// While a search is active and the box is emptied, only the clear button shows; any typed
        /// text brings back the search button. Empty text with no active search leaves both buttons
        /// as they are.
        /// </summary>
        private void txtSearch1_TextChanged(object sender, EventArgs e)
        {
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
            // Without an accept button, Return in the box runs a search instead of pressing Share;
            // Leave puts btnSave back.
            AcceptButton = null;
        }

        private void txtSearch1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                //ignore it
                e.SuppressKeyPress = true;
                e.Handled = true;
                // Return runs the same path as clicking the search button.
                btnTxtSearch1_Click(sender, e);
            }
        }
        private void txtSearch1_Leave(object sender, EventArgs e)
        {
            AcceptButton = btnSave;
        }

        /// <summary>
        /// An empty keyword does nothing. Otherwise the buttons swap, the list is filtered and
        /// search mode turns on, which later enables the clear button.
        /// </summary>
        private void btnTxtSearch1_Click(object sender, EventArgs e)
        {
            string keyword = txtSearch1.Text;
            if (String.IsNullOrEmpty(keyword))
                return;

            btnTxtClearSearch1.Visible = true;
            btnTxtSearch1.Visible = false;
            Search1(keyword);
            _isSearchMode1 = true;
        }


        /// <summary>
        /// Case-insensitive substring filter on item text, applied to allItems1 each time, so both
        /// narrower and wider terms work. For example, "an" keeps "Dana" and "ANNA" and drops
        /// "bob". A match that is not shown is added at the end, so order can differ from the
        /// original. If allItems1 is empty, the current list is saved first.
        /// </summary>
        public void Search1(string term)
        {
            if (String.IsNullOrEmpty(term))
                return;

            if (allItems1 == null || allItems1.Count == 0)
            {
                SaveItems1();
            }

            string search = term.ToLower();
            foreach (frmListBase.ListItem li in allItems1)
            {
                if (li.Text.ToLower().Contains(search))
                {
                    if (!lstAllContacts.Items.Contains(li))
                        lstAllContacts.Items.Add(li);
                }
                else
                {
                    if (lstAllContacts.Items.Contains(li))
                        lstAllContacts.Items.Remove(li);
                }
            }
        }
        #endregion
        #region Save, Load, Clear

        /// <summary>
        /// Called once contacts are loaded, before existing users are moved right, so those users
        /// are removed from this snapshot right after.
        /// </summary>
        protected void SaveItems1()
        {
            //starting fresh because sometimes, stale items in allItems cause problems
            //DONT REMOVE IT
            allItems1.Clear();

            //save items
            foreach (frmListBase.ListItem li in lstAllContacts.Items)
            {
                allItems1.Add(li);
            }
        }
        /// <summary>
        /// Empties both the visible list and the snapshot together, so a later search or clear
        /// finds nothing to restore.
        /// </summary>
        protected void ClearItems1()
        {
            lstAllContacts.Items.Clear();
            allItems1.Clear();
        }
        #endregion

        /// <summary>
        /// Returns early unless a search is active. It then rebuilds the left list from allItems1
        /// in snapshot order, which brings back every item the search had hidden.
        /// </summary>
        private void btnTxtClearSearch1_Click(object sender, EventArgs e)
        {
            if (!_isSearchMode1)
                return;

            _isSearchMode1 = false;
            txtSearch1.Text = String.Empty;
            btnTxtClearSearch1.Visible = false;
            btnTxtSearch1.Visible = true;
            lstAllContacts.Items.Clear();
            lstAllContacts.Items.AddRange(allItems1.ToArray());
        }
    }
}
