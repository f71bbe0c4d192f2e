/*
 * Lets the user pick recipient users on the server keyed by ServerIP, sharing its selection with
 * frmUploadFile through the static FrmSelGroups_Users and TblSelectedUsers. For a non-guest login,
 * groups load into lstGroups and double-clicking a group merges its users into chklstUsers. For a
 * guest login, the group list is hidden and the checklist is filled with the staff that login can
 * reach. On load, items kept from an earlier session are merged back and rows already in
 * TblSelectedUsers are re-checked. Save rewrites TblSelectedUsers from the checked items and
 * stores the checklist's item collection for the next opening.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using DALTENIA.DAC;

#endregion

namespace DALTENIA.Dialogs
{
    public partial class frmSelectGroups : DialogBase
    {
        /// <summary>
        /// Set from the second table of the group query; it decides whether clicking a guest group
        /// reveals lnkCreateGuest.
        /// </summary>
        private bool _canAddGuest;
        private string ServerIP { get; set; }

        public frmSelectGroups(string serverIP)
        {
            ServerIP = serverIP;
            InitializeComponent();
            // The handlers are attached to the inner ListBox of lstGroups, which supplies
            // IndexFromPoint and SelectedItem.
            lstGroups.ListBox.MouseDoubleClick += new MouseEventHandler(lstGroups_MouseDoubleClick);
            lstGroups.ListBox.MouseClick += new MouseEventHandler(lstGroups_MouseClick);
            // Must run after InitializeComponent because it moves designer-created controls, and
            // after ServerIP is set because it looks up the server by that key.
            CheckForGuestSettings();
        }

        private void CheckForGuestSettings()
        {
            Servers vServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
            if (vServer.IsGuestUser)
            {
                // The guest layout hides the group list and its labels, moves the links and
                // checklist to the left, and narrows the form to 198 pixels.
                this.lstGroups.Visible = this.kryptonLabel3.Visible = this.kryptonLabel2.Visible = false;
                this.kryptonLabel1.Text = "Contacts:";

                this.lnkSelectAll.Location = new System.Drawing.Point(8, 258);
                this.lnkUnSelectAll.Location = new System.Drawing.Point(71, 258);

                this.chklstUsers.Location = new System.Drawing.Point(12, 36);

                this.Width = 198;
            }
        }

        private void frmSelectGroups_Load(object sender, EventArgs e)
        {
            //Fill Groups
            int clientStaffId = 0;


            // Single quotes are doubled so the IP stays inside the filter literal, e.g. a'b
            // becomes 'a''b'. Only the first matching row is used; with no match, clientStaffId
            // stays 0.
            DataRow[] d = Common.TblServers.Select("ServerIP='" + (ServerIP ?? "").Replace("'", "''") + "'");
            foreach (DataRow dr in d)
            {
                clientStaffId = int.Parse(dr["UserId"].ToString());
                break;
            }

            Servers vServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
            if (!vServer.IsGuestUser)
            {

                // Two tables are expected back: the groups, and a one-cell table whose value "1"
                // grants permission to add guests.
                DataSet ds = vServer.GetAllGroupsAndGuestAddPermission(clientStaffId);
                // An empty ErrorMessage means success; on failure the lists are left as they are
                // and no message is shown.
                if (vServer.ErrorMessage == "")
                {
                    lstGroups.Items.Clear();
                    //Fill Data
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string groupId = dr["GroupId"].ToString();
                        string groupName = dr["GroupName"].ToString();
                        // Guest groups get the " (Guests)" suffix, which lstGroups_MouseClick
                        // later detects by text.
                        var isGuestGrp = (dr["GuestGroup"].ToString() == "1") ? true : false;
                        if (isGuestGrp)
                        {
                            groupName += " (Guests)";
                        }
                        var li = new frmListBase.ListItem(groupName, groupId, true);
                        lstGroups.Items.Add(li);
                    }
                    // Reads Rows[0] directly, so the second table must contain at least one row.
                    _canAddGuest = (ds.Tables[1].Rows[0][0].ToString() == "1") ? true : false;
                }

                
            }
            else
            {
                DataSet ds = vServer.GetGuestAccessStaff(clientStaffId);
                if (vServer.ErrorMessage == "")
                {
                    //Fill Data
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        int staffId = int.Parse(dr["StaffId"].ToString());
                        string userName = dr["UserName"].ToString();
                        chklstUsers.Items.Add(new frmListBase.ListItem(userName, staffId, true));
                    }
                }
            }

            //Adding previous selected values
            if (frmUploadFile.FrmSelGroups_Users != null)
            {
                
                //Taking all items
                foreach (frmListBase.ListItem li in frmUploadFile.FrmSelGroups_Users)
                {
                    // Stored values are parsed as integers, which lets string ids from group
                    // queries and int ids from guest staff compare equal.
                    int userId = int.Parse(li.Value.ToString());
                    string userName = li.Text;

                    //Check here existing userId
                    bool isUserExist = false;
                    // Skips ids already in the list, so restoring earlier items never duplicates
                    // an entry loaded above.
                    foreach (frmListBase.ListItem li1 in chklstUsers.Items)
                    {
                        if (int.Parse(li1.Value.ToString()) == userId)
                        {
                            isUserExist = true;
                            break;
                        }
                    }

                    //Previous ID does not exist in list
                    if (!isUserExist)
                    {
                        chklstUsers.Items.Add(new frmListBase.ListItem(userName, userId, true));
                    }

                }

                //Now Check Items which are checked
                if (frmUploadFile.TblSelectedUsers != null)
                {
                    // Every list item whose id equals any stored UserId is checked; an id that
                    // appears more than once is simply checked again.
                    foreach (DataRow dr in frmUploadFile.TblSelectedUsers.Rows)
                    {
                        for (int i = 0; i < chklstUsers.Items.Count; i++)
                        {
                            if (int.Parse(dr["UserId"].ToString()) == int.Parse(((frmListBase.ListItem)chklstUsers.Items[i]).Value.ToString()))
                            {
                                chklstUsers.SetItemChecked(i, true);
                            }
                        }
                    }
                }


            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        private void btnSave_Click(object sender, EventArgs e)
        {

            if (frmUploadFile.TblSelectedUsers != null)
            {
                // Only the rows are cleared; the same table object is refilled, so frmUploadFile
                // keeps its reference.
                frmUploadFile.TblSelectedUsers.Rows.Clear();
            }
            for (int i = 0; i < chklstUsers.CheckedItems.Count; i++)
            {
                frmListBase.ListItem li = (frmListBase.ListItem)chklstUsers.CheckedItems[i];
                int id = int.Parse(li.Value.ToString());
                string text = li.Text.ToString();
                try
                {
                    // Each row is (id, text); if adding one row throws, that item is skipped and
                    // the loop carries on.
                    frmUploadFile.TblSelectedUsers.Rows.Add(new object[] { id, text });
                }
                catch
                {
                }
            }
            // Stores the whole item collection, unchecked items included, so the next opening can
            // restore the same list.
            frmUploadFile.FrmSelGroups_Users = chklstUsers.Items;
            DialogResult = DialogResult.OK;
        }

        private void kryptonPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lstGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 for a click outside any item. The group id itself is then
            // read from SelectedItem, not from that index.
            int itemIndex = lstGroups.IndexFromPoint(e.Location);
            if (itemIndex != -1)
            {
                string selectedGroup = ((frmListBase.ListItem)lstGroups.SelectedItem).Value.ToString();


                Servers vServer = (Servers)frmMain.instance.HT_Servers[ServerIP];
                // The group id is passed as its string value.
                DataSet ds = vServer.GetDistinctUsersForGroupIds(selectedGroup.ToString());
                if (vServer.ErrorMessage == String.Empty)
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string userId = dr["UserId"].ToString();
                        string userName = dr["Username"].ToString();
                        frmListBase.ListItem li = new frmListBase.ListItem(userName, userId, true);


                        //Check here existing userId
                        bool isUserExist = false;
                        foreach (frmListBase.ListItem li1 in chklstUsers.Items)
                        {
                            // Ids are compared numerically, so a user already listed from another
                            // group or an earlier session is not added twice.
                            if (int.Parse(li1.Value.ToString()) == int.Parse(userId))
                            {
                                isUserExist = true;
                                break;
                            }
                        }
                        if (!isUserExist)
                        {
                            chklstUsers.Items.Add(li);
                        }
                    }
                }
            }
        }

        private void lstGroups_MouseClick(object sender, MouseEventArgs e)
        {
            // Hidden first, so clicking empty space or a non-guest group always leaves the link
            // hidden.
            lnkCreateGuest.Visible = false;
            int itemIndex = lstGroups.IndexFromPoint(e.Location);
            if (itemIndex != -1)
            {
                string selectedGroupId = ((frmListBase.ListItem)lstGroups.SelectedItem).Value.ToString();
                string selectedGroupVal = ((frmListBase.ListItem)lstGroups.SelectedItem).Text.ToString();
                // The non-short-circuit & evaluates both sides, but with bools the result equals
                // &&: the link needs the guest suffix and the permission.
                if (selectedGroupVal.Contains(" (Guests)") & _canAddGuest)
                {
                    lnkCreateGuest.Visible = true;
                }
            }
        }

        private void lnkSelectAll_LinkClicked(object sender, EventArgs e)
        {
            for (int i = 0; i < chklstUsers.Items.Count; i++)
            {
                chklstUsers.SetItemChecked(i, true);
            }
        }

        private void lnkUnSelectAll_LinkClicked(object sender, EventArgs e)
        {
            for (int i = 0; i < chklstUsers.Items.Count; i++)
            {
                chklstUsers.SetItemChecked(i, false);
            }
        }

        private void lnkCreateGuest_LinkClicked(object sender, EventArgs e)
        {
            using (var dlg = new frmUserAddModify(ServerIP, true, true))
            {
                //Pick 
                DialogResult result = dlg.ShowDialog(this);

                //If All Okay
                if (result == DialogResult.OK)
                {
                    int userId = dlg.UserId;
                    string userName = dlg.UserName;
                    frmListBase.ListItem li = new frmListBase.ListItem(userName, userId, true);

                    // Add returns the new item's index, which is used to check it at once; no
                    // duplicate test is made for the created user.
                    int c = chklstUsers.Items.Add(li);
                    chklstUsers.SetItemChecked(c, true);
                }
            }
        }
    }
}
