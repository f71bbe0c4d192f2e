/*
 * Shows a two-list picker for choosing the contacts of one server and hands the result to
 * frmUploadFile. Load fetches the server's users on a BackgroundWorker, fills the left list and
 * re-selects any contacts stored by an earlier Accept. The arrow buttons, double-clicks and the
 * New Guest button then move items between the lists. allItems1 is the unfiltered copy of the left
 * list: each move keeps it in step, so search can filter the left list and clearing the search can
 * rebuild it. Accept writes the right list into frmUploadFile.TblSelectedUsers and
 * FrmSelGroups_Users.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DALTENIA.DAC;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALTENIA.Dialogs
{
    public partial class frmSelectContacts : DialogBase
    {
        /// <summary>
        /// Used as the key into frmMain.instance.HT_Servers and to match the ServerIP column of
        /// Common.TblServers.
        /// </summary>
        private string ServerIP { get; set; }
        /// <summary>
        /// Set by a search and cleared by the clear button, which does nothing while this is false.
        /// </summary>
        private bool _isSearchMode1;
        /// <summary>
        /// Set once by CheckForGuestSettings; it picks which default text the info label shows.
        /// </summary>
        bool _isGuestUser;
        /// <summary>
        /// Holds the left list's contents apart from search filtering; Search1 and the clear button
        /// rebuild lstAllContacts from it.
        /// </summary>
        private List<frmListBase.ListItem> allItems1 = new List<frmListBase.ListItem>();
        /// <summary>
        /// Maps a user id string to the "name (first surname, company)" text shown while hovering;
        /// a repeated id in the loaded rows would make Hashtable.Add throw.
        /// </summary>
        private System.Collections.Hashtable _htAllContacts = new System.Collections.Hashtable();
        private string _defaultTextStaffInfo = "Click on New Guest to send file to someone not in the contacts list.";
        private string _defaultTextUserInfo_Guest = $@"Click on New Guest for more info on getting your own server and adding {Environment.NewLine}guests.";

        /// <summary>
        /// Chooses the guest or staff hint text from _isGuestUser, so it is only correct after
        /// CheckForGuestSettings has run.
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

        /// <summary>
        /// The mouse handlers go on the inner ListBox of each Krypton list. CheckForGuestSettings
        /// must run before the label is set, because DefaultTextUserInfo reads the flag it sets.
        /// </summary>
        public frmSelectContacts(string serverIP)
        {
            ServerIP = serverIP;

            InitializeComponent();

            lstAllContacts.ListBox.MouseDoubleClick += new MouseEventHandler(this.lstAllContacts_MouseDoubleClick);
            lstSelUses.ListBox.MouseDoubleClick += new MouseEventHandler(this.lstSelUses_MouseDoubleClick);
            lstAllContacts.ListBox.MouseClick += new MouseEventHandler(this.lstAllContacts_MouseClick);
            lstAllContacts.ListBox.MouseMove += new MouseEventHandler(this.lstAllContacts_MouseMove);
            lstAllContacts.ListBox.MouseLeave += new EventHandler(this.lstAllContacts_MouseLeave);

            CheckForGuestSettings();

            lblUserInfo.Text = DefaultTextUserInfo;
        }

        /// <summary>
        /// Needs an entry for ServerIP in HT_Servers; without one oServer is null and reading
        /// IsGuestUser throws.
        /// </summary>
        void CheckForGuestSettings()
        {
            DALTENIA.DAC.Servers oServer = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
            if (oServer.IsGuestUser)
            {
                _isGuestUser = true;
            }
            else
            {
                _isGuestUser = false;
            }
        }

        /// <summary>
        /// Finds the logged-in user id, then loads contacts off the UI thread and fills both lists
        /// when the load completes.
        /// </summary>
        private void frmSelectContacts_Load(object sender, EventArgs e)
        {
            int loggedinUserId = 0;

            // Single quotes are doubled for the DataTable.Select expression, so a value a'b is
            // matched as 'a''b'. A null ServerIP is treated as empty.
            DataRow[] row = Common.TblServers.Select("ServerIP='" + (ServerIP ?? "").Replace("'", "''") + "'");
            // Only the first matching row is used; with no match loggedinUserId stays 0.
            foreach (DataRow r in row)
            {
                loggedinUserId = int.Parse(r["UserId"].ToString());
                break;
            }

            DALTENIA.DAC.Servers oServer = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];

            
                // RunWorkerAsync returns at once, so Load ends before the data arrives; the
                // completed handler runs later on the UI thread.
                using (BackgroundWorker worker = new BackgroundWorker())
                {
                    worker.WorkerReportsProgress = true;
                    // Runs on a worker thread. Staff users get every username on the server, while
                    // guests get only the staff reachable from their own user id.
                    worker.DoWork += delegate (object s, DoWorkEventArgs ee)
                    {
                        DataSet tbl;
                        if (oServer.IsGuestUser == false)
                        {
                            tbl = oServer.GetAllUsers_Usernames();
                        }
                        else
                        {
                            tbl = oServer.GetGuestAccessStaff(loggedinUserId);
                        }
                        ee.Result = tbl;
                    };

                    // If the server reports an error the left list is not refilled, but the
                    // earlier selection below is still applied.
                    worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                    {
                        DataSet tbl = (DataSet)ee.Result;

                        string userId;
                        string userName;
                        string details;

                        if (oServer.ErrorMessage == "")
                        {
                            lstAllContacts.Items.Clear();

                            foreach (DataRow row1 in tbl.Tables[0].Rows)
                            {
                                // Guest results carry the id in StaffId, other results in UserId;
                                // either one becomes the item value and the hover-text key.
                                if(oServer.IsGuestUser)
                                {
                                    userId = row1["StaffId"].ToString();
                                }
                                else
                                {
                                    userId = row1["UserId"].ToString();
                                }
                                userName = row1["UserName"].ToString();
                                // For example a row with jdoe, John, Doe and Acme gives "jdoe
                                // (John Doe, Acme)".
                                details = string.Format("{0} ({1} {2}, {3})",
                                    row1["UserName"].ToString(),
                                    row1["FirstName"].ToString(),
                                    row1["Surname"].ToString(),
                                    row1["CompanyName"].ToString());
                                _htAllContacts.Add(userId, details);
                                var item1 = new frmListBase.ListItem(userName, userId, true);
                                lstAllContacts.Items.Add(item1);
                            }

                            // The copy is taken before the earlier selection is restored, and
                            // RemoveItemsFromAllContactsList then takes those contacts out of both
                            // the list and the copy.
                            SaveItems1();
                        }

                        // Restores the contacts stored by the last Accept. An id already in the
                        // right list is skipped, and each restored contact is removed from the
                        // left side by id.
                        if (frmUploadFile.FrmSelGroups_Users != null)
                        {
                            foreach (var item in frmUploadFile.FrmSelGroups_Users)
                            {
                                int userId1 = int.Parse(((frmListBase.ListItem)item).Value.ToString());
                                string userName1 = ((frmListBase.ListItem)item).Text;

                                bool isExist = false;

                                foreach (frmListBase.ListItem user in lstSelUses.Items)
                                {
                                    if (int.Parse(user.Value.ToString()) == userId1)
                                    {
                                        isExist = true;
                                        break;
                                    }
                                }
                                if (!isExist)
                                {
                                    var item1 = new frmListBase.ListItem(userName1, userId1, true);
                                    lstSelUses.Items.Add(item1);

                                    RemoveItemsFromAllContactsList(int.Parse(item1.Value.ToString()));
                                }
                            }
                        }

                        lblAllContactsLable.Text = "All Contacts";
                    };

                    // The label shows the loading state until the completed handler sets it back.
                    lblAllContactsLable.Text = "All Contacts (Loading...)";
                    worker.RunWorkerAsync();
                }
        }

        /// <summary>
        /// Removes the first item with this numeric id from the left list and from allItems1. The
        /// break is needed because changing a collection during its foreach would throw on the next
        /// step.
        /// </summary>
        void RemoveItemsFromAllContactsList(int userId)
        {
            foreach (var item in lstAllContacts.Items)
            {
                frmListBase.ListItem itemRetrieved = (frmListBase.ListItem)item;

                if (int.Parse(itemRetrieved.Value.ToString()) == userId)
                {
                    lstAllContacts.Items.Remove(itemRetrieved);
                    break;
                }
            }

            foreach (var item in allItems1)
            {
                if (int.Parse(item.Value.ToString()) == userId)
                {
                    allItems1.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Right-list counterpart of the method above. The right list has no separate copy, so only
        /// the list box is changed.
        /// </summary>
        void RemoveItemsFromSelUsersList(int userId)
        {
            foreach (var item in lstSelUses.Items)
            {
                frmListBase.ListItem itemRetrieved = (frmListBase.ListItem)item;

                if (int.Parse(itemRetrieved.Value.ToString()) == userId)
                {
                    lstSelUses.Items.Remove(itemRetrieved);
                    break;
                }
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rebuilds the shared selected-users table from the right list as (userId, userName) rows.
        /// A row that fails to add is skipped silently, and the other rows are still added.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (frmUploadFile.TblSelectedUsers != null)
            {
                frmUploadFile.TblSelectedUsers.Rows.Clear();
            }

            for (int i = 0; i < lstSelUses.Items.Count; i++)
            {
                frmListBase.ListItem item = (frmListBase.ListItem)lstSelUses.Items[i];
                int userId = int.Parse(item.Value.ToString());
                string userName = item.Text.ToString();

                try
                {
                    frmUploadFile.TblSelectedUsers.Rows.Add(new object[] { userId, userName });
                }
                catch
                {
                }
            }

            // Stores the right list's items so the next opening of this dialog can re-select them
            // in Load.
            frmUploadFile.FrmSelGroups_Users = lstSelUses.Items;

            DialogResult = DialogResult.OK;
        }

        private void kryptonPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lstAllContacts_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shows the hover text for the contact under the cursor. A contact with no entry in
        /// _htAllContacts, such as one made with New Guest and then moved left, makes the lookup
        /// return null. The ToString call then throws, and the catch falls back to the default
        /// text.
        /// </summary>
        private void lstAllContacts_MouseMove(object sender, MouseEventArgs e)
        {
            lblUserInfo.Text = DefaultTextUserInfo;

            Point p = lstAllContacts.PointToClient(Cursor.Position);
            int index = lstAllContacts.IndexFromPoint(p);
            if (index != -1)
            {
                try
                {
                    frmListBase.ListItem item = (frmListBase.ListItem)lstAllContacts.ListBox.Items[index];
                    string userId = item.Value.ToString();
                    lblUserInfo.Text = _htAllContacts[userId].ToString();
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
        /// Non-guests get the user-creation dialog, and on OK the new user goes straight into the
        /// right list. That user gets no entry in _htAllContacts, so it has no hover text. Guests
        /// get an error message instead.
        /// </summary>
        private void lnkCreateGuest_LinkClicked(object sender, EventArgs e)
        {
            DALTENIA.DAC.Servers oServer = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
            if (!oServer.IsGuestUser)
            {
                //performa create new user functionality here
                using (frmUserAddModify FrmUi = new frmUserAddModify(ServerIP, true, true))
                {
                    DialogResult result = FrmUi.ShowDialog(this);

                    if (result == DialogResult.OK)
                    {
                        int userId = FrmUi.UserId;
                        string userName = FrmUi.UserName;

                        frmListBase.ListItem item1 = new frmListBase.ListItem(userName, userId, true);
                        lstSelUses.Items.Add(item1);
                    }
                }
            }
            else
            {
                ShowErrorMsg(
                    "Sorry you are a guest. Guests cannot add their own guests, however if your organization licences its own goTransfer MFT server then you can send files to your collogues and to guests.");
            }
        }

        private void lstAllContacts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double-click has already selected the item, so SelectedItem is the one that gets
            // moved; the index only checks that an item was hit.
            int index = this.lstAllContacts.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                frmListBase.ListItem theElement = (frmListBase.ListItem)this.lstAllContacts.SelectedItem;
                lstSelUses.Items.Add(theElement);
                int userId = int.Parse(theElement.Value.ToString());

                RemoveItemsFromAllContactsList(userId);
            }
        }

        /// <summary>
        /// Ids are collected first and removed afterwards, because removing from the left list
        /// while enumerating SelectedItems would break that enumeration.
        /// </summary>
        private void btnPushToRight_Click(object sender, EventArgs e)
        {
            List<int> itNums = new List<int>();
            foreach (object item in lstAllContacts.SelectedItems)
            {
                lstSelUses.Items.Add(item);
                frmListBase.ListItem item1 = (frmListBase.ListItem)item;
                itNums.Add(int.Parse(item1.Value.ToString()));
            }

            foreach (var itNum in itNums)
            {
                RemoveItemsFromAllContactsList(itNum);
            }
        }

        /// <summary>
        /// Same two-pass pattern as the single move, over every visible left item. Items hidden by
        /// a search stay in allItems1 and are not moved.
        /// </summary>
        private void btnPushAllToRight_Click(object sender, EventArgs e)
        {
            List<int> itNums = new List<int>();
            foreach (object item in lstAllContacts.Items)
            {
                lstSelUses.Items.Add(item);
                frmListBase.ListItem item1 = (frmListBase.ListItem)item;
                itNums.Add(int.Parse(item1.Value.ToString()));
            }

            foreach (var itNum in itNums)
            {
                RemoveItemsFromAllContactsList(itNum);
            }
        }

        /// <summary>
        /// Adding the element to allItems1 as well lets later searches and the clear button see it
        /// on the left side.
        /// </summary>
        private void lstSelUses_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = this.lstSelUses.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                frmListBase.ListItem theElement = (frmListBase.ListItem)this.lstSelUses.SelectedItem;
                lstAllContacts.Items.Add(theElement);
                allItems1.Add(theElement);

                int userId = int.Parse(theElement.Value.ToString());

                RemoveItemsFromSelUsersList(userId);
            }
        }

        /// <summary>
        /// Moves each selected right item back to the left list and to allItems1, then removes them
        /// by id after the loop.
        /// </summary>
        private void btnPushToLeft_Click(object sender, EventArgs e)
        {
            List<int> itNums = new List<int>();
            foreach (object item in lstSelUses.SelectedItems)
            {
                frmListBase.ListItem item1 = (frmListBase.ListItem)item;

                allItems1.Add(item1);
                lstAllContacts.Items.Add(item);
                itNums.Add(int.Parse(item1.Value.ToString()));
            }

            foreach (var itNum in itNums)
            {
                RemoveItemsFromSelUsersList(itNum);
            }
        }

        /// <summary>
        /// Moves the whole right list back to the left; removal waits until after the loop so the
        /// enumeration stays valid.
        /// </summary>
        private void btnPushAllToLeft_Click(object sender, EventArgs e)
        {
            List<int> itNums = new List<int>();
            foreach (object item in lstSelUses.Items)
            {
                frmListBase.ListItem item1 = (frmListBase.ListItem)item;

                allItems1.Add(item1);
                lstAllContacts.Items.Add(item);
                itNums.Add(int.Parse(item1.Value.ToString()));
            }

            foreach (var itNum in itNums)
            {
                RemoveItemsFromSelUsersList(itNum);
            }
        }

        /// <summary>
        /// Ctrl+A selects every left item; SuppressKeyPress keeps the keystroke from reaching the
        /// list box.
        /// </summary>
        private void lstAllContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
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
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
            {
                e.SuppressKeyPress = true;

                for (int i = 0; i < lstSelUses.Items.Count; i++)
                {
                    lstSelUses.SetSelected(i, true);
                }
            }
        }

        /// <summary>
        /// While a search is active and the box is emptied, the clear icon stays visible so the
        /// filter can still be removed. Any typed text brings back the search icon. Empty text
        /// outside search mode changes nothing.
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

        /// <summary>
        /// AcceptButton is removed while typing so that Return runs a search instead of triggering
        /// Accept.
        /// </summary>
        private void txtSearch1_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        /// <summary>
        /// Return is consumed here so it runs the search rather than being handled as a key press.
        /// </summary>
        private void txtSearch1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                btnTxtSearch1_Click(sender, e);
            }
        }

        /// <summary>
        /// Restores Accept as the form's Return button once focus leaves the search box.
        /// </summary>
        private void txtSearch1_Leave(object sender, EventArgs e)
        {
            AcceptButton = btnSave;
        }

        /// <summary>
        /// Empty text does nothing. Otherwise the clear icon replaces the search icon, the left
        /// list is filtered, and search mode starts.
        /// </summary>
        private void btnTxtSearch1_Click(object sender, EventArgs e)
        {
            string str = txtSearch1.Text;

            if (string.IsNullOrEmpty(str)) return;

            btnTxtClearSearch1.Visible = true;
            btnTxtSearch1.Visible = false;

            Search1(str);

            _isSearchMode1 = true;
        }

        /// <summary>
        /// Filters the left list against allItems1 with a case-insensitive substring test on Text.
        /// For the term "an", Dana is kept or added back and Bob is removed. Matches that were
        /// missing are added at the end, so the order can differ from allItems1. If allItems1 is
        /// empty it is first filled from the current list.
        /// </summary>
        public void Search1(string term)
        {
            if (string.IsNullOrEmpty(term)) return;

            if (allItems1 == null || allItems1.Count == 0) SaveItems1();

            var filter = term.ToLower();

            List<frmListBase.ListItem> tempItems = new List<frmListBase.ListItem>();

            foreach (var item in allItems1)
            {
                if (item.Text.ToLower().Contains(filter))
                {
                    if (!lstAllContacts.Items.Contains(item))
                    {
                        lstAllContacts.Items.Add(item);
                    }
                }
                else if (lstAllContacts.Items.Contains(item))
                {
                    lstAllContacts.Items.Remove(item);
                }
            }

            if (tempItems.Count > 0)
            {
                foreach (var item in tempItems)
                {
                    lstAllContacts.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Replaces the copy with the left list's current items, in their current order.
        /// </summary>
        protected void SaveItems1()
        {
            allItems1.Clear();

            foreach (frmListBase.ListItem item in lstAllContacts.Items)
            {
                allItems1.Add(item);
            }
        }

        /// <summary>
        /// Empties both the left list and its copy together so they stay in step.
        /// </summary>
        protected void ClearItems1()
        {
            lstAllContacts.Items.Clear();
            allItems1.Clear();
        }

        /// <summary>
        /// Ends search mode and rebuilds the left list from allItems1 in that list's order; this
        /// includes contacts moved back during the search and excludes those moved right.
        /// </summary>
        private void btnTxtClearSearch1_Click(object sender, EventArgs e)
        {
            if (!_isSearchMode1) return;

            _isSearchMode1 = false;

            txtSearch1.Text = string.Empty;
            btnTxtClearSearch1.Visible = false;
            btnTxtSearch1.Visible = true;

            lstAllContacts.Items.Clear();
            lstAllContacts.Items.AddRange(allItems1.ToArray());
        }
    }
}
