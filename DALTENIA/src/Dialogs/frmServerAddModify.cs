/*
 * Edits one row of the shared servers table. btnSave_Click validates the six text fields, writes
 * them into a new or the existing row, saves the table to the XML file, and then calls OnSaved. In
 * modify mode, set by LoadData, OnSaved also runs AddServerSettings. That method swaps the
 * connection object in frmMain's table, tries to sign in, stores the resulting status, role and id
 * in the row, and writes the file again. Subclasses reach the text fields, which are protected,
 * and can override OnSaved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using DALTENIA.DAC;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Dialog for adding a server to the saved list or changing one. It is in add mode unless
    /// LoadData runs before it is shown. Save writes the list to ServersList.xml with the password
    /// encrypted.
    /// </summary>
    public class frmServerAddModify : DALTENIA.Dialogs.DialogBase
    {
        /// <summary>
        /// _saved becomes true only after a successful save and gates AddServerSettings.
        /// _oldServerIP keeps the address the row had when it was loaded, so the row can still be
        /// found after the user edits the address.
        /// </summary>
        private bool _modifyMode = false;
        private bool _saved = false;
        private string _oldServerIP = "";

        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnSave;
        protected KryptonTextBox txtServerName;
        protected KryptonTextBox txtServerIP;
        protected KryptonTextBox txtPort;
        protected KryptonTextBox txtPassKey;
        protected KryptonTextBox txtUsername;
        protected KryptonTextBox txtPassword;
        private KryptonCheckBox chkAutoLogin;

        public frmServerAddModify()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets modify mode and fills the fields from the saved row of this address.
        /// </summary>
        public void LoadData(string serverIP)
        {
            _modifyMode = true;
            _oldServerIP = serverIP;
            // The row is found by its address, with quotes doubled for the filter. The password is
            // shown decrypted.
            foreach (DataRow row in Common.TblServers.Select("ServerIP='" + serverIP.Replace("'", "''") + "'"))
            {
                this.txtServerName.Text = row["ServerName"].ToString();
                this.txtServerIP.Text = row["ServerIP"].ToString();
                this.txtPort.Text = row["Port"].ToString();
                this.txtPassKey.Text = row["Passkey"].ToString();
                this.txtUsername.Text = row["Username"].ToString();
                this.txtPassword.Text = Utils.GetDecryptedString(row["Password"].ToString());
                this.chkAutoLogin.Checked = bool.Parse(row["AutoLogin"].ToString());
            }
        }

        /// <summary>
        /// Connects the server added by this dialog and signs in; does nothing if nothing was saved.
        /// </summary>
        public void AddServerSettings()
        {
            if (!_saved)
                return;

            string serverIP = this.txtServerIP.Text.Trim();
            DataRow row = Common.TblServers.Select("ServerIP='" + serverIP.Replace("'", "''") + "'")[0];
            // The old connection is dropped under the row's previous address. In add mode
            // _oldServerIP is empty.
            frmMain.instance.HT_Servers.Remove(_oldServerIP);
            Servers srv = new Servers(serverIP, int.Parse(row["Port"].ToString()), row["Passkey"].ToString());
            // A non-empty ErrorMessage right after construction marks the server Offline and keeps
            // it out of frmMain's table.
            if (srv.ErrorMessage != "")
            {
                row["ServerStatus"] = Common.ServerStatus.Offline.ToString();
            }
            else
            {
                frmMain.instance.HT_Servers[serverIP] = srv;
                string userRole;
                int userId;
                bool isLicValid;
                if (srv.AuthUser(row["Username"].ToString(), this.txtPassword.Text, out userRole, out userId, out srv.IsGuestUser, out isLicValid))
                {
                    row["ServerStatus"] = Common.ServerStatus.Online.ToString();
                    row["UserRole"] = userRole;
                    row["UserId"] = userId;
                    // Both pages reload their lists the next time they are shown.
                    frmMain.instance._uploadsPage.refreshRequired = frmMain.instance._downloadsPage.refreshRequired = true;
                }
                else
                {
                    // A failed sign-in with no error message means the credentials were rejected
                    // (InvalidLogin). With a message, the server counts as Offline.
                    row["ServerStatus"] = (srv.ErrorMessage == "" ? Common.ServerStatus.InvalidLogin : Common.ServerStatus.Offline).ToString();
                }
            }
            // The file is written again so the new status, role and id persist.
            Common.TblServers.WriteXml(Common.serversXML);
        }

        /// <summary>
        /// Runs after the row is saved: the modal dialog closes with OK, connecting a modified
        /// server first.
        /// </summary>
        protected virtual void OnSaved()
        {
            // In add mode nothing connects here. Because _saved is already true, AddServerSettings
            // still works if a subclass or caller runs it.
            if (_modifyMode)
                AddServerSettings();
            this.DialogResult = DialogResult.OK;
        }

        #region Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.IsValid)
                return;

            DataRow row;
            if (_modifyMode)
                row = Common.TblServers.Select("ServerIP='" + _oldServerIP.Replace("'", "''") + "'")[0];
            else
            {
                row = Common.TblServers.NewRow();
                // A new row starts as a plain user with id 0 until a sign-in sets both values.
                row["UserRole"] = "USER";
                row["UserId"] = 0;
            }
            try
            {
                row["ServerName"] = this.txtServerName.Text.Trim();
                row["ServerIP"] = this.txtServerIP.Text.Trim();
                row["Port"] = this.txtPort.Text.Trim();
                row["Passkey"] = this.txtPassKey.Text.Trim();
                row["Username"] = this.txtUsername.Text.Trim();
                // The password is the only field stored encrypted, and it is not trimmed.
                row["Password"] = Utils.GetEncryptedString(this.txtPassword.Text);
                // The status resets to Offline until AddServerSettings signs in again.
                row["ServerStatus"] = Common.ServerStatus.Offline.ToString();
                row["AutoLogin"] = this.chkAutoLogin.Checked.ToString();
                if (!_modifyMode)
                    Common.TblServers.Rows.Add(row);
            }
            catch (ConstraintException)
            {
                // The message treats a ConstraintException as a repeated address. The row's edits
                // are rolled back, nothing is written, and _saved stays false.
                row.RejectChanges();
                this.ShowErrorMsg("The server " + this.txtServerIP.Text.Trim() + " is already in the list");
                return;
            }
            // The data folder is created if it is missing so that WriteXml can create the file.
            Directory.CreateDirectory(Common.dalteniaDataFolder);
            Common.TblServers.WriteXml(Common.serversXML);
            _saved = true;
            OnSaved();
        }
        #endregion

        private bool IsValid
        {
            get
            {
                foreach (KryptonTextBox txt in new KryptonTextBox[] { txtServerName, txtServerIP, txtPort, txtPassKey, txtUsername, txtPassword })
                {
                    // Fields are checked in tab order. The first blank one, where only spaces
                    // counts as blank, gets focus and a message built from its Tag, for example
                    // "Enter Port".
                    if (string.IsNullOrEmpty(txt.Text.Trim()))
                    {
                        txt.Focus();
                        this.ShowErrorMsg("Enter " + txt.Tag);
                        return false;
                    }
                }
                int port;
                // The port only has to parse as an int: "21" passes and "ftp" fails.
                if (!int.TryParse(this.txtPort.Text.Trim(), out port))
                {
                    this.txtPort.Focus();
                    this.ShowErrorMsg("Port must be a number");
                    return false;
                }
                return true;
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.btnCancel = new KryptonButton();
            this.btnSave = new KryptonButton();
            this.chkAutoLogin = new KryptonCheckBox();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel: one label and text box for each field
            // 
            this.txtServerName = AddField("Server Name", 0);
            this.txtServerIP = AddField("Server IP", 1);
            this.txtPort = AddField("Port", 2);
            this.txtPassKey = AddField("Pass Key", 3);
            this.txtUsername = AddField("Username", 4);
            this.txtPassword = AddField("Password", 5);
            this.txtPassword.PasswordChar = '*';
            this.kryptonPanel.Controls.Add(this.chkAutoLogin);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Location = new Point(95, 180);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.TabIndex = 6;
            this.chkAutoLogin.Values.Text = "Log on at startup";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(196, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(113, 210);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(77, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Values.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // frmServerAddModify
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(285, 245);
            this.Name = "frmServerAddModify";
            this.Text = "Add/Modify Server";
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places field number index on a 28-pixel grid. For example, index 2 (Port) puts its label
        /// at y 68 and its box at y 65. The Tag keeps the display name for validation messages, and
        /// the box is named from the name without spaces, as in txtServerIP.
        /// </summary>
        private KryptonTextBox AddField(string name, int index)
        {
            KryptonLabel label = new KryptonLabel();
            label.Location = new Point(3, 12 + index * 28);
            label.Values.Text = name + ":";
            KryptonTextBox txt = new KryptonTextBox();
            txt.Location = new Point(95, 9 + index * 28);
            txt.Name = "txt" + name.Replace(" ", "");
            txt.Size = new Size(178, 20);
            txt.TabIndex = index;
            txt.Tag = name;
            this.kryptonPanel.Controls.Add(label);
            this.kryptonPanel.Controls.Add(txt);
            return txt;
        }
        #endregion
    }
}
