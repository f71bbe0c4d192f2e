/*
 * Drives the goTransfer UI through GoTransferApp against a server process started for each test,
 * since xUnit builds a new class instance per test and disposes it afterwards, so each test gets
 * its own port and data folder. Tests save a server row that points at it, start the app, act
 * through ribbon clicks, dialogs and message-box answers, and then check both the grids and the
 * server's own state through its client proxy, CanSignIn or the outbox. WaitForForm and Answer
 * make each step wait for the window that the previous click opens, and WaitFor polls for results
 * that appear asynchronously.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALTENIA;
using DALTENIA.Dialogs;
using Xunit;
using static GoTransferApp;

// goTransfer's Servers and Users jobs against the running server stand-in.
public class ServerJobsTests : IDisposable
{
    readonly GoTransferServer server = new GoTransferServer();

    string Status(GoTransferApp app)
    {
        // Only the first row is read; each test that uses this helper saves one server.
        return app.Column(app.ServersGrid, "ServerStatus")[0];
    }

    void LogOn(GoTransferApp app, string password)
    {
        // The logon prompt asks only for the password; the username comes from the saved row.
        app.ClickRibbon("rbtnLogon");
        var ask = WaitForForm<frmAskUserPswd>();
        SetText(ask, "txtPassword", password);
        ClickButton(ask, "OK");
    }

    [Fact]
    public void LogOnShowsOnlineOrInvalidLoginAndLogOffShowsLoggedOff()
    {
        // The row is saved without auto-login, so the status starts at LoggedOff.
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin")))
        {
            Assert.Equal("LoggedOff", Status(app));
            // Logon acts on the selected row, so a row is selected first.
            app.Select(app.ServersGrid, 0);
            LogOn(app, "wrong");
            // The status changes asynchronously after the OK click, so it is polled rather than
            // asserted.
            WaitFor(() => Status(app) == "InvalidLogin");
            LogOn(app, "admin");
            WaitFor(() => Status(app) == "Online");
            app.ClickRibbon("rbtnLogoff");
            WaitFor(() => Status(app) == "LoggedOff");
        }
    }

    [Fact]
    public void AutoLoginSignsInAtStartup()
    {
        // With auto-login the status must already be Online when the constructor returns.
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
            Assert.Equal("Online", Status(app));
    }

    [Fact]
    public void StoppedServerShowsOfflineAfterTheNextStart()
    {
        // The same rows serve both starts, so only the server's state differs between them.
        var saved = server.Saved("Office", "admin", "admin", true);
        using (var app = new GoTransferApp(saved))
            Assert.Equal("Online", Status(app));
        // Once the server process has been killed, the second start's auto-login has nothing to
        // reach and shows Offline.
        server.Stop();
        using (var app = new GoTransferApp(saved))
            Assert.Equal("Offline", Status(app));
    }

    [Fact]
    public void GtxFileOpensTheFilledInServerDialogAndSavesTheServer()
    {
        // Writing the file into the server's data folder lets Dispose remove it.
        var gtx = Path.Combine(server.DataFolder, "office.gtx");
        // The fields are encrypted with the app's own helper so that the app can read them back.
        File.WriteAllText(gtx, goLib.Classes.Utils.GetEncryptedString("Office|127.0.0.1|" + server.Port + "|" + GoTransferServer.PassKey + "|admin|admin|1|1"));
        // The private static field is set through reflection so that the app, started next, opens
        // this file.
        typeof(frmMain).Assembly.GetType("DALTENIA.Common").GetField("GTX_FilePath", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, gtx);
        using (var app = new GoTransferApp())
        {
            var dialog = WaitForForm<frmServerAddGtx>();
            Assert.Equal(server.Port.ToString(), GetText(dialog, "txtPort"));
            ClickButton(dialog, "Save");
            // The grid must end up with exactly one row, showing Online.
            WaitFor(() => app.Column(app.ServersGrid, "ServerStatus").SequenceEqual(new[] { "Online" }));
            Assert.Equal("Office", SavedServers().Rows[0]["ServerName"]);
        }
    }

    [Fact]
    public void GoDownloadFileAddsItsServerAtStartupAndIsDeleted()
    {
        // Through the static import, DataFolder here is GoTransferApp's, not the server's.
        var goDownload = Path.Combine(DataFolder, "goDownload.txt");
        // No rows are saved; the callback writes the encrypted file, and the assertions then
        // expect the app to have added the server from it and deleted it.
        using (var app = new GoTransferApp(new string[0][], () => File.WriteAllText(goDownload,
            goLib.Classes.Utils.GetEncryptedString("Office|127.0.0.1|" + server.Port + "|" + GoTransferServer.PassKey + "|admin|admin|1|1"))))
        {
            Assert.Equal(new[] { "Online" }, app.Column(app.ServersGrid, "ServerStatus"));
            Assert.False(File.Exists(goDownload));
            Assert.Equal("ADMIN", SavedServers().Rows[0]["UserRole"]);
        }
    }

    [Fact]
    public void UsersListShowsTheServersUsers()
    {
        // The user is added before the app starts, so the list it fetches already holds both
        // users.
        server.AddStaff("carol", "pw");
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            // The admin comes first and the added user second.
            Assert.Equal(new[] { "admin", "carol" }, app.Column(app.UsersGrid, "colUsername_UsersGrid"));
        }
    }

    frmUserAddModify FillUser(GoTransferApp app, string button, string username)
    {
        app.ClickRibbon(button);
        return FillUser(username);
    }

    /// <summary>Fills the open user dialog for a new user with this username and the password pw1.</summary>
    internal static frmUserAddModify FillUser(string username)
    {
        // This overload is internal and static so that other test classes can reuse it; it fills
        // the dialog but does not save it.
        var form = WaitForForm<frmUserAddModify>();
        SetText(form, "txtFirstName", "Dan");
        SetText(form, "txtSurname", "Smith");
        SetText(form, "txtEmail", username + "@mail.example");
        SetText(form, "txtUsername", username);
        SetText(form, "txtPassword", "pw1");
        return form;
    }

    [Fact]
    public void AddStaffWithANewGroupCreatesAUserWhoCanSignIn()
    {
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            var form = FillUser(app, "rbtnAddUser", "dan");
            // The link's protected OnClick is reached through reflection and queued with
            // BeginInvoke: the groups dialog then runs modally, and Invoke would block the test
            // thread until it closed.
            form.BeginInvoke(new MethodInvoker(() => Get<Control>(form, "lnkDefineGroups").GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Get<Control>(form, "lnkDefineGroups"), new object[] { EventArgs.Empty })));
            var groups = WaitForForm<frmGroups>();
            ClickButton(groups, "Add");
            var group = WaitForForm<frmGroupAddModify>();
            SetText(group, "txtGroup", "Sales");
            ClickButton(group, "Save");
            // The group dialog must be closed before the groups list is closed.
            WaitFor(() => !group.Visible);
            ClickButton(groups, "Close");
            // The item count is read on the form's thread and polled until the group list has
            // refreshed with exactly one group.
            WaitFor(() => (int)form.Invoke(new Func<int>(() => Get<CheckedListBox>(form, "chklstGroups").Items.Count)) == 1);
            SetChecked(form, "chklstGroups", 0);
            // In WinForms a doubled ampersand is a literal one, so the caption reads "Save &
            // Close".
            ClickButton(form, "Save && Close");
            WaitFor(() => app.Column(app.UsersGrid, "colUsername_UsersGrid").Contains("dan"));
            // The server itself must accept the new credentials, not just the grid.
            Assert.True(server.CanSignIn("dan", "pw1"));
        }
    }

    [Fact]
    public void AddGuestCreatesAGuestWhoCanSignIn()
    {
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            var form = FillUser(app, "rbtnAddGuestUser", "gina");
            // This button saves and keeps the form open for the next entry; the emptied username
            // shows that the save has finished.
            ClickButton(form, "Save && Add New");
            WaitFor(() => GetText(form, "txtUsername") == "");
            // The static overload refills the same form, which is still the open one.
            FillUser("gwen");
            ClickButton(form, "Save && Close");
            WaitFor(() => app.Column(app.UsersGrid, "colUsername_UsersGrid").Contains("gwen"));
            // Skipping the admin's row leaves the two new users, and both must be guests.
            Assert.Equal(new[] { "Guest", "Guest" }, app.Column(app.UsersGrid, "colUserType").Skip(1));
            Assert.True(server.CanSignIn("gina", "pw1"));
        }
    }

    [Fact]
    public void AddGuestWithNoGuestGroupAsksForOne()
    {
        var client = server.Client();
        // Every guest group is deleted before the app starts, so the dialog finds none.
        foreach (System.Data.DataRow group in client.GetAllGuestsGroups().Tables[0].Rows)
            client.DeleteGroup(Convert.ToInt32(group["GroupId"]));
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            var form = FillUser(app, "rbtnAddGuestUser", "gina");
            ClickButton(form, "Save && Close");
            // The save is refused with this message, so the form stays open and must be cancelled.
            Answer("Select a Guest Group", "OK");
            ClickButton(form, "Cancel");
            WaitFor(() => !form.Visible);
            Assert.False(server.CanSignIn("gina", "pw1"));
        }
    }

    [Fact]
    public void DuplicateUsernameIsRefused()
    {
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            var form = FillUser(app, "rbtnAddGuestUser", "admin");
            ClickButton(form, "Save && Close");
            // The message must match this text exactly.
            Answer("Username [admin] Already Exist Please Choose another Username", "OK");
            ClickButton(form, "Cancel");
            WaitFor(() => !form.Visible);
            // A single row means only the admin remains.
            Assert.Single(app.Column(app.UsersGrid, "colUsername_UsersGrid"));
        }
    }

    [Fact]
    public void EmptyTitleIsRefused()
    {
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            app.ClickRibbon("rbtnAddUser");
            var form = WaitForForm<frmUserAddModify>();
            // The title combo has exactly one button among its descendants, and it opens the
            // titles list.
            Click(All(Get<Control>(form, "cmbTitle")).OfType<Button>().Single());
            var titles = WaitForForm<frmTitles>();
            ClickButton(titles, "Add");
            var title = WaitForForm<frmTitleAddModify>();
            // Saving with no title entered triggers the refusal.
            ClickButton(title, "Save");
            Answer("Enter Title", "OK");
            ClickButton(title, "Cancel");
            WaitFor(() => !title.Visible);
            ClickButton(titles, "Close");
            WaitFor(() => !titles.Visible);
            ClickButton(form, "Cancel");
            WaitFor(() => !form.Visible);
            // The server must still hold exactly one title.
            Assert.Single(server.Client().GetAllTitles().Tables[0].Rows);
        }
    }

    [Fact]
    public void ModifyChangesTheUser()
    {
        server.AddStaff("carol", "pw");
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            // Row 1 is the added user, since the admin is row 0.
            app.Select(app.UsersGrid, 1);
            app.ClickRibbon("rbtnModUser");
            var form = WaitForForm<frmUserAddModify>();
            Assert.Equal("carol", GetText(form, "txtUsername"));
            SetText(form, "txtSurname", "Jones");
            ClickButton(form, "Save && Close");
            WaitFor(() => app.Column(app.UsersGrid, "colSurname").Contains("Jones"));
            // Changing the surname leaves the password alone, so the old one still signs in.
            Assert.True(server.CanSignIn("carol", "pw"));
        }
    }

    [Fact]
    public void DeleteRemovesTheUserAfterConfirmation()
    {
        server.AddStaff("carol", "pw");
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            app.Select(app.UsersGrid, 1);
            app.ClickRibbon("rbtnDelUser");
            Answer("Are you sure to delete this user?", "Yes");
            WaitFor(() => !app.Column(app.UsersGrid, "colUsername_UsersGrid").Contains("carol"));
            // The server no longer accepts the deleted user's login.
            Assert.False(server.CanSignIn("carol", "pw"));
        }
    }

    [Fact]
    public void LoginDetailsLeaveAMailInTheOutbox()
    {
        server.AddStaff("carol", "pw");
        using (var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true)))
        {
            app.OpenUsersList();
            app.Select(app.UsersGrid, 1);
            app.ClickRibbon("rbtnUSendDetails");
            ClickButton(WaitForForm<frmSendLoginDetails>(), "Send by email");
            Answer("The login details were sent to carol@mail.example", "OK");
            // Single requires exactly one mail file in the outbox.
            var mail = server.Outbox().Single();
            Assert.Contains("To: carol@mail.example", mail);
            Assert.Contains("Username: carol", mail);
            // The mail carries the password in plain text.
            Assert.Contains("Password: pw", mail);
        }
    }

    public void Dispose()
    {
        // Each test's Dispose stops its server and deletes its data folder.
        server.Dispose();
    }
}
