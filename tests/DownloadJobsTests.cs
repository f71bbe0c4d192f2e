/*
 * Drives goTransfer's downloads page end to end. Each test has carol share a file or folder from a
 * temporary folder through the uploads-module helpers in UploadJobsTests, then opens the main
 * window logged in as admin and works the ribbon buttons and dialogs. Results are checked in the
 * page's private DataTable, in the files saved to disk, and in notes or records read back from the
 * server through a separate client. The constructor adds two staff users, lays out report.txt and
 * a photos folder, and writes the app's settings before any window starts. Dispose switches
 * automatic download off again, disposes the server and deletes the folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALTENIA;
using DALTENIA.Dialogs;
using Xunit;
using static GoTransferApp;

// goTransfer's downloads module against the running server stand-in: carol uploads through the
// uploads module, admin downloads.
public class DownloadJobsTests : IDisposable
{
    readonly GoTransferServer server = new GoTransferServer();
    /// <summary>
    /// A new GUID per test instance keeps each test's source files and downloads apart; Dispose
    /// deletes the whole tree.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "dl" + Guid.NewGuid().ToString("N"));
    readonly string downloads;
    /// <summary>
    /// User ids returned by AddStaff: carol's is passed when building her saved server entry and
    /// when granting access, and dave's when reading his downloads from the server.
    /// </summary>
    readonly int carol, dave;

    public DownloadJobsTests()
    {
        carol = server.AddStaff("carol", "pw");
        dave = server.AddStaff("dave", "pw");
        downloads = Path.Combine(folder, "downloads");
        Directory.CreateDirectory(Path.Combine(folder, "photos"));
        Directory.CreateDirectory(downloads);
        File.WriteAllText(Path.Combine(folder, "report.txt"), "quarterly report");
        File.WriteAllText(Path.Combine(folder, "photos", "a.txt"), "photo a");
        File.WriteAllText(Path.Combine(folder, "photos", "b.txt"), "photo b");
        // Settings are written into the app's static Settings.Default, so they outlive the test;
        // automatic download stays off except in the one test that switches it on, and Dispose
        // switches it off again.
        Setting("DefaultDownloadsFolder", downloads);
        Setting("AutoDownloadIfAvailable", false);
    }

    /// <summary>
    /// Finds the app's generated Settings type by name in frmMain's assembly, reads its static
    /// Default instance and sets the named property on it; a name that does not exist gives null
    /// from GetProperty and so a NullReferenceException.
    /// </summary>
    static void Setting(string name, object value)
    {
        var settings = typeof(frmMain).Assembly.GetType("DALTENIA.Properties.Settings");
        settings.GetProperty(name).SetValue(settings.GetProperty("Default").GetValue(null), value);
    }

    /// <summary>carol uploads the file through the uploads module to the contact; returns its FileId.</summary>
    string Share(string file, string contact = "admin", string password = null)
    {
        // The using block disposes carol's window before the FileId is returned, so only one
        // window is open when the test then opens admin's.
        using (var app = UploadJobsTests.Start(server.Saved("Office", "carol", "pw", true, carol), folder, file))
            return UploadJobsTests.Upload(app, password, false, contact);
    }

    GoTransferApp Admin()
    {
        // The caller owns the returned window; the wait on the page's private
        // _dtAllDownloadsFilled flag means grid and table reads afterwards see the list loaded
        // from the server.
        var app = new GoTransferApp(server.Saved("Office", "admin", "admin", true));
        app.ShowModule("Downloads", "_downloadsPage");
        WaitFor(() => app.Ui(() => Get<bool>(Page(app), "_dtAllDownloadsFilled")));
        return app;
    }

    static object Page(GoTransferApp app)
    {
        // Kept as object because the page is reached only through reflection on its private
        // fields.
        return Get<object>(app.Main, "_downloadsPage");
    }

    static DataGridView Grid(GoTransferApp app)
    {
        return Get<DataGridView>(Page(app), "DGViewFiles");
    }

    static string[] FileIds(GoTransferApp app)
    {
        return app.Column(Grid(app), "FileId");
    }

    static string Cell(GoTransferApp app, string fileId, string column)
    {
        // Reads the page's private _dtAllDownloads on the UI thread, filtered with a
        // DataTable.Select expression built by concatenation; no matching row gives null, and more
        // than one row makes SingleOrDefault throw.
        return app.Ui(() => Get<DataTable>(Page(app), "_dtAllDownloads").Select("FileId='" + fileId + "'").Select(r => r[column].ToString()).SingleOrDefault());
    }

    static void SelectFile(GoTransferApp app, string fileId)
    {
        // The row index is looked up again after the wait, because the grid can be refilled in the
        // meantime.
        WaitFor(() => FileIds(app).Contains(fileId));
        app.Select(Grid(app), Array.IndexOf(FileIds(app), fileId));
    }

    /// <summary>Download, in the download dialog: this name, not shown afterwards.</summary>
    static void Download(GoTransferApp app, string fileId, string name)
    {
        // The name is typed without an extension: sharing report.txt and typing "mine" ends in the
        // status "Saved As mine.txt". Unchecking show-after-download runs on the dialog's thread
        // through Invoke. Only the dialog's closing is awaited; callers wait on the status for the
        // transfer itself.
        SelectFile(app, fileId);
        app.ClickRibbon("rbBtnDownloadFile");
        var dialog = WaitForForm<frmDownloadFile>();
        SetText(dialog, "txtFilename", name);
        dialog.Invoke(new MethodInvoker(() => Get<CheckBox>(dialog, "chkShowAfterDownload").Checked = false));
        ClickButton(dialog, "Download");
        WaitFor(() => dialog.IsDisposed);
    }

    static void WaitForStatus(GoTransferApp app, string fileId, string status)
    {
        // StartsWith lets callers pass just "Saved As"; a missing row reads as "" rather than
        // null, and on timeout the current status is put into the exception message.
        try
        {
            WaitFor(() => (Cell(app, fileId, "DownloadStatus") ?? "").StartsWith(status));
        }
        catch (TimeoutException)
        {
            throw new TimeoutException("Status: " + Cell(app, fileId, "DownloadStatus"));
        }
    }

    string[] Notes(string fileId)
    {
        // Reads the notes straight from the server, so a match proves the note got there and not
        // only into the window.
        return server.Client().GetUploadNotes(fileId).Tables[0].Rows.Cast<DataRow>().Select(r => r["Note"].ToString()).ToArray();
    }

    [Fact]
    public void DownloadSavesTheFileUnderTheChosenNameAndTellsTheUploader()
    {
        var fileId = Share("report.txt");
        using (var app = Admin())
        {
            SelectFile(app, fileId);
            app.ClickRibbon("rbBtnDownloadFile");
            var dialog = WaitForForm<frmDownloadFile>();
            // With the download folder cleared, Download shows the Download Folder Required box;
            // after OK the dialog stays open and Cancel closes it, and then the real download
            // follows.
            SetText(dialog, "txtDownloadFolder", "");
            ClickButton(dialog, "Download");
            Answer("Download Folder Required", "OK");
            ClickButton(dialog, "Cancel");
            WaitFor(() => dialog.IsDisposed);

            Download(app, fileId, "mine");
            WaitForStatus(app, fileId, "Saved As mine.txt");
            Assert.Equal("quarterly report", File.ReadAllText(Path.Combine(downloads, "mine.txt")));
            // The app's DownloadsLocal.xml in the data folder must name the downloaded FileId.
            Assert.Contains(fileId, File.ReadAllText(Path.Combine(DataFolder, "DownloadsLocal.xml")));
            // The server gets a note for the uploader once the download ends, found by its prefix.
            WaitFor(() => Notes(fileId).Any(n => n.StartsWith("Downloaded by admin")));
        }
    }

    [Fact]
    public void FolderDownloadSavesItsFilesUnderTheChosenName()
    {
        // Sharing a folder: with no extension the status is "Saved As pics", and the folder's
        // files land in downloads/pics.
        var fileId = Share("photos");
        using (var app = Admin())
        {
            Download(app, fileId, "pics");
            WaitForStatus(app, fileId, "Saved As pics");
            Assert.Equal("photo b", File.ReadAllText(Path.Combine(downloads, "pics", "b.txt")));
            Assert.Equal("photo a", File.ReadAllText(Path.Combine(downloads, "pics", "a.txt")));
        }
    }

    [Fact]
    public void PasswordProtectedFileAsksAgainForAWrongPasswordAndDownloadsWithTheRightOne()
    {
        // The first window answers a wrong password, is asked again, cancels and ends at "Invalid
        // Password". The second window starts on a freshly wiped data folder and downloads with
        // the right password.
        var fileId = Share("report.txt", password: "s3cret");
        using (var app = Admin())
        {
            Download(app, fileId, "report");
            var ask = WaitForForm<frmAskUserPswd>();
            SetText(ask, "txtPassword", "wrong");
            ClickButton(ask, "OK");
            WaitFor(() => ask.IsDisposed);
            ask = WaitForForm<frmAskUserPswd>();
            ClickButton(ask, "Cancel");
            WaitFor(() => ask.IsDisposed);
            WaitForStatus(app, fileId, "Invalid Password");
        }
        using (var app = Admin())
        {
            Download(app, fileId, "report");
            var ask = WaitForForm<frmAskUserPswd>();
            SetText(ask, "txtPassword", "s3cret");
            ClickButton(ask, "OK");
            WaitFor(() => ask.IsDisposed);
            WaitForStatus(app, fileId, "Saved As report.txt");
            Assert.Equal("quarterly report", File.ReadAllText(Path.Combine(downloads, "report.txt")));
        }
    }

    [Fact]
    public void DownloadViaPinRefusesAWrongPinAndDownloadsWithTheRightOne()
    {
        var fileId = Share("report.txt", "dave");
        // The pin comes straight from the server's upload record. The file is shared with dave
        // only, so admin's grid is empty and the pin dialog is the only way in.
        var pin = (string)server.Client().GetUploadRecordById(fileId).Tables[0].Rows[0]["AccessPin"];
        using (var app = Admin())
        {
            Assert.Empty(FileIds(app));
            app.ClickRibbon("rbBtnDownloadFilePin");
            var dialog = WaitForForm<frmDownloadFilePin>();
            // A pin other than the server's is refused with the Invalid Pin box, and the dialog
            // stays open for a second try.
            SetText(dialog, "txtCheckPin", "000000");
            ClickButton(dialog, "Check Pin");
            Answer("Invalid Pin", "OK");
            SetText(dialog, "txtCheckPin", pin);
            ClickButton(dialog, "Check Pin");
            // A right pin fills in the file name without its extension; the folder is set
            // explicitly and the file is then downloaded as from the grid.
            WaitFor(() => GetText(dialog, "txtFilename") == "report");
            SetText(dialog, "txtDownloadFolder", downloads);
            dialog.Invoke(new MethodInvoker(() => Get<CheckBox>(dialog, "chkShowAfterDownload").Checked = false));
            ClickButton(dialog, "Download");
            WaitFor(() => dialog.IsDisposed);
            WaitForStatus(app, fileId, "Saved As report.txt");
            Assert.True(File.Exists(Path.Combine(downloads, "report.txt")));
        }
    }

    [Fact]
    public void EnterInThePinBoxChecksNothingWhileNoServerIsOnline()
    {
        using (var app = Admin())
        {
            // Logs off the only saved server first, so no server is online when the pin dialog
            // opens.
            app.ShowModule("Servers", "_serversPanel");
            app.Select(app.ServersGrid, 0);
            app.ClickRibbon("rbtnLogoff");
            WaitFor(() => app.Column(app.ServersGrid, "ServerStatus")[0] == "LoggedOff");
            app.ShowModule("Downloads", "_downloadsPage");
            app.ClickRibbon("rbBtnDownloadFilePin");
            var dialog = WaitForForm<frmDownloadFilePin>();
            SetText(dialog, "txtCheckPin", "000000");
            var pinBox = Get<Control>(dialog, "txtCheckPin");
            // OnKeyDown is protected, so it is called by reflection on the dialog's thread with
            // Keys.Return; the button keeping its "Check Pin" text shows that no check began.
            dialog.Invoke(new MethodInvoker(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pinBox, new object[] { new KeyEventArgs(Keys.Return) })));
            Assert.Equal("Check Pin", GetText(dialog, "btnCheckPin"));
        }
    }

    /// <summary>
    /// Linux signal numbers for libc's kill, used to pause and resume the server process.
    /// </summary>
    const int SIGCONT = 18, SIGSTOP = 19;

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int kill(int pid, int signal);

    /// <summary>Shares a 40 MB file of random bytes; returns its FileId.</summary>
    string ShareBigFile()
    {
        // 40 MB is 41,943,040 bytes; seed 1 gives the same bytes on every run, and the size keeps
        // the transfer running long enough for the test to act during it.
        var data = new byte[40 * 1024 * 1024];
        new Random(1).NextBytes(data);
        File.WriteAllBytes(Path.Combine(folder, "big.bin"), data);
        return Share("big.bin");
    }

    /// <summary>Downloads the file and runs then on the server as soon as the transfer is under way
    /// (watched from before the Download click, since the whole file can pass in less time than the
    /// dialog takes to close).</summary>
    static void DownloadAndThen(GoTransferApp app, string fileId, Action then)
    {
        // Temp-folder .part files that exist before the click are ignored. The task waits for a
        // new one, spinning with Sleep(0) for at most 60 s, and then runs then whether or not one
        // appeared. Wait passes on any exception thrown by then, wrapped in an AggregateException.
        var parts = Directory.GetFiles(Path.GetTempPath(), "*.part");
        var held = System.Threading.Tasks.Task.Run(() =>
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!Directory.GetFiles(Path.GetTempPath(), "*.part").Except(parts).Any() && DateTime.Now < end)
                System.Threading.Thread.Sleep(0);
            then();
        });
        Download(app, fileId, "big");
        held.Wait();
    }

    [Fact]
    public void CancelStopsARunningDownloadAndTheFileCanBeDownloadedAgain()
    {
        var fileId = ShareBigFile();
        using (var app = Admin())
        {
            // Holds the server still, so that Cancel meets a running download; it goes on after at
            // most ten seconds whatever happens.
            DownloadAndThen(app, fileId, () =>
            {
                kill(server.ProcessId, SIGSTOP);
                System.Threading.Tasks.Task.Delay(10000).ContinueWith(t => kill(server.ProcessId, SIGCONT));
            });
            try
            {
                // Cancel is clicked while the server is stopped. The wait below passes once the
                // worker under this FileId in _htDWorkers is gone or has CancellationPending set.
                app.ClickRibbon("rbBtnCancelDownload");
                // A progress report already queued may notice the cancel and drop the worker first.
                WaitFor(() => app.Ui(() => !(Get<System.Collections.Hashtable>(Page(app), "_htDWorkers")[fileId] is System.ComponentModel.BackgroundWorker worker) || worker.CancellationPending));
            }
            finally
            {
                // Resumes the server as soon as the cancel is seen, without waiting out the ten
                // seconds; a second SIGCONT to a running process does nothing.
                kill(server.ProcessId, SIGCONT);
            }
            // After a cancel the row is back to Available to Download at 0 percent with no file
            // written, and a fresh download then gives bytes equal to the source.
            WaitForStatus(app, fileId, "Available to Download");
            Assert.Equal("0", Cell(app, fileId, "DownloadPercent"));
            Assert.False(File.Exists(Path.Combine(downloads, "big.bin")));

            Download(app, fileId, "big");
            WaitForStatus(app, fileId, "Saved As big.bin");
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "big.bin")), File.ReadAllBytes(Path.Combine(downloads, "big.bin")));
        }
    }

    [Fact]
    public void LostConnectionDuringADownloadIsToldAndTheFileCanBeStartedAgain()
    {
        var fileId = ShareBigFile();
        using (var app = Admin())
        {
            // Stopping the server mid-transfer must bring the connection-closed message, put the
            // row back to Available at 0 percent and enable Download again.
            DownloadAndThen(app, fileId, server.Stop);
            Answer("The connection was closed", "OK");
            WaitForStatus(app, fileId, "Available to Download");
            Assert.Equal("0", Cell(app, fileId, "DownloadPercent"));
            WaitFor(() => app.Ui(() => Get<Control>(app.Main, "rbBtnDownloadFile").Enabled));
        }
    }

    [Fact]
    public void OpenOpensTheDownloadedFile()
    {
        var exe = Path.Combine(folder, "hello.exe");
        var marker = Path.Combine(folder, "opened.txt");
        // Compiles a tiny executable that writes the marker file; the marker path is embedded in a
        // verbatim string. Opening the downloaded copy runs it, so the marker's existence proves
        // Open started it.
        new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
            "class P { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"opened\"); } }");
        var fileId = Share("hello.exe");
        using (var app = Admin())
        {
            Download(app, fileId, "hello");
            WaitForStatus(app, fileId, "Saved As hello.exe");
            app.ClickRibbon("rbBtnOpenFile");
            WaitFor(() => File.Exists(marker));
        }
    }

    [Fact]
    public void PropertiesAndShareWorkFromThisPage()
    {
        var fileId = Share("report.txt");
        using (var app = Admin())
        {
            Download(app, fileId, "report");
            // Once the download is saved, Properties must show its full path in the downloads
            // folder, and Share must give dave the file, checked in his downloads list on the
            // server.
            WaitForStatus(app, fileId, "Saved As");
            app.ClickRibbon("rbBtnFileProperties");
            var properties = WaitForForm<frmFileProperties>();
            Assert.Equal(Path.Combine(downloads, "report.txt"), GetText(properties, "txtLocation"));
            ClickButton(properties, "Cancel");
            WaitFor(() => properties.IsDisposed);

            app.ClickRibbon("rbBtnShareDownloadFile");
            var share = WaitForForm<frmShareFile>();
            UploadJobsTests.MoveContact(share, "dave");
            ClickButton(share, "Share");
            Answer("File shared with selected contacts successfully.", "OK");
            WaitFor(() => share.IsDisposed);
            Assert.Contains(server.Client().GetAllDownloads(dave).Tables[0].Rows.Cast<DataRow>(), r => (string)r["FileId"] == fileId);
        }
    }

    [Fact]
    public void AddNoteAddsANoteTheUploaderSees()
    {
        var fileId = Share("report.txt");
        using (var app = Admin())
        {
            SelectFile(app, fileId);
            var page = Page(app);
            // The text is set on the UI thread. Click only posts the press, so both the note on
            // the server and the cleared box are awaited.
            app.Ui(() => Get<Control>(page, "txtAddNote").Text = "Thanks, got it");
            Click(Get<Control>(page, "btnAddNote"));
            WaitFor(() => Notes(fileId).Contains("Thanks, got it"));
            WaitFor(() => app.Ui(() => Get<Control>(page, "txtAddNote").Text == ""));
        }
    }

    [Fact]
    public void RefreshBringsInANewlySharedFileAndDropsADeletedOne()
    {
        // Admin first sees only the file shared with him; the server then deletes it and grants
        // admin access to the other, and a manual refresh must leave exactly that one.
        var deleted = Share("report.txt");
        var shared = Share("photos", "dave");
        using (var app = Admin())
        {
            Assert.Equal(new[] { deleted }, FileIds(app));
            server.Client().DeleteFile(deleted);
            server.Client().AddFileAccessNewUsers(shared, new[] { "admin" }, new[] { 1 }, carol, "carol", "127.0.0.1");
            app.ClickRibbon("rbtnRefreshPanel");
            WaitFor(() => FileIds(app).SequenceEqual(new[] { shared }));
        }
    }

    [Fact]
    public void TimedRefreshBringsInANewlySharedFileAndDownloadsItWhenAutomatic()
    {
        // Automatic download is on for this test only. Shortening the page's timer to 500 ms lets
        // a timed refresh fall inside WaitFor's 30 seconds.
        Setting("AutoDownloadIfAvailable", true);
        var shared = Share("report.txt", "dave");
        using (var app = Admin())
        {
            Assert.Empty(FileIds(app));
            server.Client().AddFileAccessNewUsers(shared, new[] { "admin" }, new[] { 1 }, carol, "carol", "127.0.0.1");
            app.Ui(() => Get<Timer>(Page(app), "timerAutoDownload").Interval = 500);
            WaitFor(() => FileIds(app).Contains(shared));
            WaitForStatus(app, shared, "Saved As");
            Assert.True(File.Exists(Path.Combine(downloads, "report.txt")));
        }
    }

    [Fact]
    public void GoDownloadFileSelectsItsFileInDownloadsAtStartup()
    {
        Share("photos");
        var fileId = Share("report.txt");
        var goDownload = Path.Combine(DataFolder, "goDownload.txt");
        // No saved servers are passed. The prepare step writes goDownload.txt, an encrypted entry
        // of pipe-separated fields that ends in the FileId, after the data folder is wiped and
        // before the window starts. Sharing a second file first means the grid holds more than one
        // row to select from.
        using (var app = new GoTransferApp(new string[0][], () => File.WriteAllText(goDownload,
            goLib.Classes.Utils.GetEncryptedString("Office|127.0.0.1|" + server.Port + "|" + GoTransferServer.PassKey + "|admin|admin|1|1|" + fileId))))
        {
            WaitFor(() => app.Ui(() => Grid(app).Visible && Grid(app).SelectedRows.Count == 1 && Grid(app).SelectedRows[0].Cells["FileId"].Value.ToString() == fileId));
        }
    }

    /// <summary>
    /// Runs after each test even when it fails, so the automatic-download setting does not carry
    /// over.
    /// </summary>
    public void Dispose()
    {
        Setting("AutoDownloadIfAvailable", false);
        server.Dispose();
        Directory.Delete(folder, true);
    }
}
