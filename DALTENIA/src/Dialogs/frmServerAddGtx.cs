namespace DALTENIA.Dialogs
{
    /// <summary>
    /// The add-server dialog opened, modeless, with the fields of a dropped .gtx server file. Save
    /// adds and connects the server and refreshes the servers page.
    /// </summary>
    public class frmServerAddGtx : frmServerAddModify
    {
        public void FillFields(string serverName, string serverIP, string port, string passKey, string username, string password)
        {
            this.txtServerName.Text = serverName;
            this.txtServerIP.Text = serverIP;
            this.txtPort.Text = port;
            this.txtPassKey.Text = passKey;
            this.txtUsername.Text = username;
            this.txtPassword.Text = password;
        }

        protected override void OnSaved()
        {
            AddServerSettings();
            frmMain.instance._serversPanel.ReloadServersGrid();
            this.Close();
        }
    }
}
