/*
 * Starts goTransferServer.exe under mono as a child process on a free loopback port with a new
 * temporary data folder, and gives tests three ways to reach it: a saved-server row for the app, a
 * remoting client proxy for direct calls, and a reader for the mails left in its outbox. The
 * constructor starts the process and blocks until its first output line. Stop kills the process,
 * and Start may run it again on the same port and folder. Dispose stops it if it is still running
 * and deletes the folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using belviVexDataAccessLib.Client;
using DALTENIA.DAC;

// The goTransfer server stand-in, started as the README starts it, on a free loopback port with a
// new data folder; its first admin is admin/admin.
class GoTransferServer : IDisposable
{
    /// <summary>
    /// The same key goes into the launch arguments, the saved-server row and the client proxy, so
    /// all three agree.
    /// </summary>
    public const string PassKey = "testKey";
    public readonly int Port = GoTransferApp.FreePort();
    /// <summary>
    /// The path reaches the server on its command line; this class only deletes it, in Dispose.
    /// </summary>
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "gts" + Guid.NewGuid().ToString("N"));
    Process process;

    public GoTransferServer()
    {
        Start();
    }

    public void Start()
    {
        // The path climbs four levels from the test output folder to the stubs project's Debug
        // net48 build, so that project must be built first.
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "goTransferServer", "bin", "Debug", "net48", "goTransferServer.exe");
        process = Process.Start(new ProcessStartInfo("mono", exe + " port=" + Port + " passkey=" + PassKey + " datafolder=" + DataFolder) { UseShellExecute = false, RedirectStandardOutput = true });
        // The first output line marks the server as ready; without this wait the first call could
        // reach the port before anything listens.
        process.StandardOutput.ReadLine();
    }

    public int ProcessId
    {
        get { return process.Id; }
    }

    public void Stop()
    {
        process.Kill();
        // Waiting for the exit means the next app start really finds no server.
        process.WaitForExit();
    }

    public string[] Saved(string name, string username, string password, bool autoLogin = false, int userId = 1)
    {
        return GoTransferApp.Server(name, "127.0.0.1", Port, PassKey, username, password, autoLogin, userId);
    }

    public IServers Client()
    {
        // Each call builds a new client and proxy.
        return new DataAccessClientCore("127.0.0.1", Port, PassKey, true).CreateServerObjectProxy<IServers>("DALTENIADac.Servers");
    }

    public bool CanSignIn(string username, string password)
    {
        // Sign-in counts only when the first table of AuthUser holds exactly one row.
        return Client().AuthUser(username, password).Tables[0].Rows.Count == 1;
    }

    /// <summary>Adds a staff user in a new group, as the users form sends it; returns the id.</summary>
    public int AddStaff(string username, string password)
    {
        // The group is added first and then read back: the id of the last row in GetAllGroups is
        // taken as the new group's id.
        var client = Client();
        client.AddGroup("Staff " + username);
        var groups = client.GetAllGroups().Tables[0];
        var user = new DataTable();
        // Rows.Add fills columns by position, so this order must match the values on the next row
        // one for one.
        foreach (var column in "UserTypeId TitleId FirstName Surname CompanyId Email Username Pass IsAdmin UserId CanAddGuest AddedById ServerIP Port Passkey OldUsername SuperUser".Split(' '))
            user.Columns.Add(column);
        user.Rows.Add("1", "1", "First " + username, "Last", "1", username + "@mail.example", username, password, "0", "0", "0", "1", "127.0.0.1", Port, PassKey, null, "False");
        var group = new DataTable();
        group.Columns.Add("GroupId");
        group.Rows.Add(groups.Rows[groups.Rows.Count - 1]["GroupId"]);
        var ds = new DataSet();
        ds.Tables.Add(user);
        ds.Tables.Add(group);
        return client.AddUser_UserIdRtn(ds);
    }

    public string[] Outbox()
    {
        var outbox = Path.Combine(DataFolder, "outbox");
        // Each .txt file in the outbox folder becomes one string; Directory.GetFiles throws if the
        // folder is missing.
        return Array.ConvertAll(Directory.GetFiles(outbox, "*.txt"), File.ReadAllText);
    }

    public void Dispose()
    {
        // The HasExited check lets Dispose run after a test has already called Stop.
        if (!process.HasExited)
            Stop();
        Directory.Delete(DataFolder, true);
    }
}
