/*
 * Shows a user's server and account details in a label. On Send, it asks the connected server
 * object for this address to mail those details to the user, then reports success or the server's
 * error. The caller passes the server address to the constructor and must call Load with the
 * user's row before showing the dialog, because btnSend_Click reads the row that Load stores.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using DALTENIA.DAC;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Shows a user's server and login details, and has the server mail them to the user.
    /// </summary>
    public class frmSendLoginDetails : DALTENIA.Dialogs.DialogBase
    {
        private string _serverIP;
        private DataRow _userRow;

        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnSend;
        private KryptonLabel lblDetails;

        public frmSendLoginDetails(string serverIP)
        {
            this.InitializeComponent();
            _serverIP = serverIP;
        }

        /// <summary>
        /// Takes the user's row of the users list (GetAllUsersFullInfo).
        /// </summary>
        public new void Load(DataRow userRow)
        {
            _userRow = userRow;
            // Takes the first saved server row with this address. Quotes in the address are
            // doubled so the DataTable filter expression stays valid.
            DataRow server = Common.TblServers.Select("ServerIP='" + _serverIP.Replace("'", "''") + "'")[0];
            this.lblDetails.Text = "Server: " + server["ServerName"] + " (" + _serverIP + ":" + server["Port"] + ")" + Environment.NewLine +
                "Name: " + userRow["FirstName"] + " " + userRow["Surname"] + Environment.NewLine +
                "Email: " + userRow["Email"] + Environment.NewLine +
                "Username: " + userRow["Username"];
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Servers srv = (Servers)frmMain.instance.HT_Servers[_serverIP];
            DataRow server = Common.TblServers.Select("ServerIP='" + _serverIP.Replace("'", "''") + "'")[0];
            // The stored password is decrypted before it is sent. The last argument is the saved
            // server row's UserId, which is the signed-in user's id on that server, not the id of
            // the user whose details are sent.
            srv.ResendLoginDetails(_serverIP, srv.Port, srv.PassKey, _userRow["FirstName"].ToString(), _userRow["Surname"].ToString(),
                _userRow["Email"].ToString(), _userRow["Username"].ToString(), Utils.GetDecryptedString(_userRow["HashPass"].ToString()),
                int.Parse(_userRow["UserId"].ToString()), _userRow["IsAdmin"].ToString(), int.Parse(server["UserId"].ToString()));
            // An empty ErrorMessage means success, and the dialog closes with OK. Otherwise it
            // stays open and shows the server's message.
            if (srv.ErrorMessage == "")
            {
                KryptonMessageBox.Show(this, "The login details were sent to " + _userRow["Email"], Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(srv.ErrorMessage);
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
            this.btnSend = new KryptonButton();
            this.lblDetails = new KryptonLabel();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSend);
            this.kryptonPanel.Controls.Add(this.lblDetails);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(256, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Values.Text = "Close";
            // 
            // btnSend
            // 
            this.btnSend.Location = new Point(153, 95);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(97, 25);
            this.btnSend.TabIndex = 0;
            this.btnSend.Values.Text = "Send by email";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // lblDetails
            // 
            this.lblDetails.Location = new Point(8, 10);
            this.lblDetails.Name = "lblDetails";
            // 
            // frmSendLoginDetails
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(345, 130);
            this.Name = "frmSendLoginDetails";
            this.Text = "Server/login Details";
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
