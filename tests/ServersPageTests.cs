/*
 * Exercises the Servers page while no server is running: saved rows point at ports from FreePort()
 * that nothing listens on, so every connection fails and each status stays Offline. Each test
 * starts GoTransferApp with rows built by Server(...), drives the ribbon and the add or modify
 * dialog, and then checks both the grid and the stored list returned by SavedServers(). Dialog
 * fields are read and written inside Invoke, because the controls belong to the UI thread.
 */
using System.Linq;
using DALTENIA.Dialogs;
using Xunit;
using static GoTransferApp;

// The Servers page of goTransfer with no server running.
public class ServersPageTests
{
    [Fact]
    public void StartupListsSavedServersOffline()
    {
        // Beta also has auto-login and is named by localhost, yet both must still show Offline.
        using (var app = new GoTransferApp(Server("Alpha", "127.0.0.1", FreePort(), "key", "admin", "pw"), Server("Beta", "localhost", FreePort(), "key", "bob", "pw", true)))
        {
            Assert.Equal(new[] { "Alpha", "Beta" }, app.Column(app.ServersGrid, "ServerName"));
            Assert.Equal(new[] { "Offline", "Offline" }, app.Column(app.ServersGrid, "ServerStatus"));
        }
    }

    [Fact]
    public void AddServerSavesItWithItsPasswordEncrypted()
    {
        using (var app = new GoTransferApp())
        {
            app.ClickRibbon("rbtnAddServer");
            var dialog = WaitForForm<frmServerAddModify>();
            // All six fields are set in a single call on the dialog's thread.
            dialog.Invoke(new System.Action(() =>
            {
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtServerName").Text = "Gamma";
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtServerIP").Text = "127.0.0.1";
                // A free port means nothing answers, so the new server is stored as Offline.
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtPort").Text = FreePort().ToString();
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtPassKey").Text = "key";
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtUsername").Text = "admin";
                Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtPassword").Text = "secret";
            }));
            ClickButton(dialog, "Save");
            WaitFor(() => app.Column(app.ServersGrid, "ServerName").Contains("Gamma"));
            // With no saved list at the start, the grid takes clicks once a server is added.
            Assert.True(app.Ui(() => app.ServersGrid.Enabled));
            // The stored list is read directly, not through the grid.
            var saved = SavedServers().Rows[0];
            Assert.Equal("Gamma", saved["ServerName"]);
            // The stored password differs from what was typed, yet decrypts back to it with the
            // app's own helper.
            Assert.NotEqual("secret", saved["Password"]);
            Assert.Equal("secret", goLib.Classes.Utils.GetDecryptedString((string)saved["Password"]));
            Assert.Equal("Offline", saved["ServerStatus"]);
        }
    }

    [Fact]
    public void RefreshWorksAgainAfterLeavingDownloads()
    {
        using (var app = new GoTransferApp())
        {
            // With no server the downloads page's Refresh command stays disabled.
            app.ShowModule("Downloads", "_downloadsPage");
            app.ShowModule("Servers", "_serversPanel");
            // The ribbon's Refresh command must be enabled again once the Servers page is shown.
            Assert.True(app.Ui(() => Get<System.Windows.Forms.Control>(app.Main, "rbtnRefreshPanel").Enabled));
        }
    }

    [Fact]
    public void ModifyChangesTheSavedServer()
    {
        using (var app = new GoTransferApp(Server("Alpha", "127.0.0.1", FreePort(), "key", "admin", "pw")))
        {
            app.Select(app.ServersGrid, 0);
            app.ClickRibbon("rbtnModifyServer");
            var dialog = WaitForForm<frmServerAddModify>();
            var name = Get<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(dialog, "txtServerName");
            // The dialog opens filled in from the selected row.
            Assert.Equal("Alpha", (string)dialog.Invoke(new System.Func<string>(() => name.Text)));
            dialog.Invoke(new System.Action(() => name.Text = "Alpha Two"));
            ClickButton(dialog, "Save");
            // The save finishes after the click returns, so the stored name is polled.
            WaitFor(() => (string)SavedServers().Rows[0]["ServerName"] == "Alpha Two");
            Assert.Equal(new[] { "Alpha Two" }, app.Column(app.ServersGrid, "ServerName"));
        }
    }

    [Fact]
    public void DeleteAsksThenRemovesTheServer()
    {
        using (var app = new GoTransferApp(Server("Alpha", "127.0.0.1", FreePort(), "key", "admin", "pw"), Server("Beta", "localhost", FreePort(), "key", "bob", "pw")))
        {
            app.Select(app.ServersGrid, 0);
            app.ClickRibbon("rbtnDelServer");
            // Answering No leaves both rows; the second click is then confirmed with Yes.
            Answer("Are you sure to delete this server?", "No");
            app.ClickRibbon("rbtnDelServer");
            Answer("Are you sure to delete this server?", "Yes");
            // The first row, Alpha, was selected, so only Beta may remain.
            WaitFor(() => SavedServers().Rows.Count == 1);
            Assert.Equal("Beta", SavedServers().Rows[0]["ServerName"]);
        }
    }

    [Fact]
    public void UpAndDownReorderTheSavedServers()
    {
        using (var app = new GoTransferApp(Server("Alpha", "127.0.0.1", FreePort(), "key", "admin", "pw"), Server("Beta", "localhost", FreePort(), "key", "bob", "pw")))
        {
            // Up on row 1 moves Beta to the top; Down on the new row 0 then moves it back.
            app.Select(app.ServersGrid, 1);
            app.ClickRibbon("btnServerUp");
            WaitFor(() => (string)SavedServers().Rows[0]["ServerName"] == "Beta");
            app.Select(app.ServersGrid, 0);
            app.ClickRibbon("btnServerDown");
            WaitFor(() => (string)SavedServers().Rows[0]["ServerName"] == "Alpha");
            // The grid must follow the stored order.
            Assert.Equal(new[] { "Alpha", "Beta" }, app.Column(app.ServersGrid, "ServerName"));
        }
    }
}
