/*
 * Drives the goTransfer desktop client through its upload wizard and uploads ribbon, then checks
 * the server side: the stored zip archive, each recipient's download list and the outgoing mail.
 * xUnit builds a new instance for each fact, so every test gets its own server and temp folder
 * holding one text file and a two-file subfolder. Start fills the client's static upload list by
 * reflection before constructing the app, so the wizard opens already holding those files. Upload
 * walks the wizard pages, waits until the uploads table shows one finished row, and returns that
 * row's FileId. The tests use the FileId to find the archive and the download rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALTENIA;
using DALTENIA.Dialogs;
using Ionic.Zip;
using Xunit;
using static GoTransferApp;

// goTransfer's uploads module and upload wizard against the running server stand-in, signed in as admin.
public class UploadJobsTests : IDisposable
{
    /// <summary>
    /// Its DataFolder holds the uploaded archives that Archive points at.
    /// </summary>
    readonly GoTransferServer server = new GoTransferServer();
    /// <summary>
    /// The GUID in N format adds 32 hex digits with no dashes, so every test instance writes to its
    /// own folder.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "up" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Id of the staff user created in the constructor, which HasDownload checks against.
    /// </summary>
    readonly int carol;

    public UploadJobsTests()
    {
        // The user is created before any test starts the app.
        carol = server.AddStaff("carol", "pw");
        // Test files are named relative to folder: "report.txt" at the root, and "photos" as a
        // folder holding two files.
        Directory.CreateDirectory(Path.Combine(folder, "photos"));
        File.WriteAllText(Path.Combine(folder, "report.txt"), "quarterly report");
        File.WriteAllText(Path.Combine(folder, "photos", "a.txt"), "photo a");
        File.WriteAllText(Path.Combine(folder, "photos", "b.txt"), "photo b");
    }

    /// <summary>Starts goTransfer as the command line "goTransfer.exe files..." does; with files the wizard opens.</summary>
    GoTransferApp Start(params string[] files)
    {
        // Relative names are turned into full paths under folder by the static overload.
        return Start(server.Saved("Office", "admin", "admin", true), folder, files);
    }

    internal static GoTransferApp Start(string[] saved, string folder, params string[] files)
    {
        // FilesToUpload is a non-public static List<string> on DALTENIA.Common, and AddRange
        // appends to it. It is filled before the app is constructed.
        var filesToUpload = (System.Collections.Generic.List<string>)typeof(frmMain).Assembly.GetType("DALTENIA.Common")
            .GetField("FilesToUpload", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        filesToUpload.AddRange(files.Select(f => Path.Combine(folder, f)));
        return new GoTransferApp(saved);
    }

    static DataTable Uploads(GoTransferApp app)
    {
        // Both fields are private and are read through Get. The table can be null before the
        // uploads page loads, which is why Upload checks for null first.
        return Get<DataTable>(Get<object>(app.Main, "_uploadsPage"), "_dtAllUploads");
    }

    static string[] FilesInWizard(frmUploadFile wizard)
    {
        // Runs on the wizard's UI thread and takes the text in column index 1 of each grid row.
        // That is the bare name, such as "report.txt" or "photos", not the full path.
        return (string[])wizard.Invoke(new Func<string[]>(() => Get<DataGridView>(wizard, "grdFiles").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray()));
    }

    static void Drop(Form wizard, string path)
    {
        // Calls the protected Control.OnDragDrop through reflection with a one-path FileDrop
        // payload. This raises the form's DragDrop handler as a real drop would, without any mouse
        // drag.
        var drop = new DataObject(DataFormats.FileDrop, new[] { path });
        wizard.Invoke(new MethodInvoker(() => typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(wizard, new object[] { new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) })));
    }

    internal static void MoveContact(Form form, string username)
    {
        // The selection is retried until some list item's text contains the username. The contact
        // list may still be loading, and any item holding the name as a substring is accepted.
        WaitFor(() => (bool)form.Invoke(new Func<bool>(() =>
        {
            var contacts = Get<ListBox>(form, "lstAllContacts");
            contacts.SelectedItem = contacts.Items.Cast<object>().FirstOrDefault(i => i.ToString().Contains(username));
            return contacts.SelectedItem != null;
        })));
        // The ">" button moves the selected contact into the recipient list.
        ClickButton(form, ">");
    }

    /// <summary>Goes through the wizard's pages: files, contacts (carol, or the one named, and optionally a new guest), notes.</summary>
    internal static string Upload(GoTransferApp app, string password = null, bool newGuest = false, string contact = "carol")
    {
        var wizard = WaitForForm<frmUploadFile>();
        WaitFor(() => FilesInWizard(wizard).Length > 0);
        // With a password, the Options dialog turns on protection and sets it. The code waits for
        // that dialog to close before going on to Next.
        if (password != null)
        {
            ClickButton(wizard, "Options");
            var options = WaitForForm<Form>(f => f.Text == "Upload file Options");
            options.Invoke(new MethodInvoker(() => Get<CheckBox>(options, "chkAdd_PassProtect").Checked = true));
            SetText(options, "txtAdd_Password", password);
            ClickButton(options, "Accept");
            WaitFor(() => options.IsDisposed);
        }
        ClickButton(wizard, "Next");
        MoveContact(wizard, contact);
        if (newGuest)
        {
            ClickButton(wizard, "New Guest");
            // FillUser fills the new-user form with the name "gina", and Save adds that guest as a
            // second recipient.
            var guest = ServerJobsTests.FillUser("gina");
            ClickButton(guest, "Save");
            WaitFor(() => guest.IsDisposed);
        }
        ClickButton(wizard, "Next");
        ClickButton(wizard, "Upload");
        WaitFor(() => wizard.IsDisposed);
        // Done means the table exists, holds exactly one row, and that row's UploadStatus is
        // "Uploaded". The check is evaluated on the UI thread through app.Ui.
        WaitFor(() => app.Ui(() => Uploads(app) != null && Uploads(app).Rows.Count == 1 && (string)Uploads(app).Rows[0]["UploadStatus"] == "Uploaded"));
        // Once the status reads Uploaded, the progress column must also read 100.
        Assert.Equal(100, app.Ui(() => Uploads(app).Rows[0]["UploadPercentage"]));
        return app.Ui(() => (string)Uploads(app).Rows[0]["FileId"]);
    }

    string Archive(string fileId)
    {
        // The server stores each upload as DataFolder/files/<FileId>._zip.
        return Path.Combine(server.DataFolder, "files", fileId + "._zip");
    }

    bool HasDownload(int userId, string fileId)
    {
        // Asks the server client directly rather than the UI, and matches rows by FileId.
        return server.Client().GetAllDownloads(userId).Tables[0].Rows.Cast<DataRow>().Any(r => (string)r["FileId"] == fileId);
    }

    void ShowUploadsPage(GoTransferApp app)
    {
        app.ShowModule("Uploads", "_uploadsPage");
        // A visible delete button shows that the uploads ribbon is active. Selecting row 0 makes
        // Share, Properties and Delete act on the one uploaded file.
        WaitFor(() => app.Ui(() => Get<Control>(app.Main, "rbBtnDeleteUploadFile").Visible));
        var grid = Get<DataGridView>(Get<object>(app.Main, "_uploadsPage"), "DGViewUploads");
        if (app.Ui(() => grid.Rows.Count) > 0)
            app.Select(grid, 0);
    }

    [Fact]
    public void FileUploadToCarolAndANewGuestReachesBothWithMails()
    {
        using (var app = Start("report.txt"))
        {
            var fileId = Upload(app, newGuest: true);
            using (var zip = ZipFile.Read(Archive(fileId)))
                Assert.Equal(new[] { "report.txt" }, zip.Entries.Select(e => e.FileName));
            // Single fails the test if no user, or more than one user, has that name.
            int gina = server.Client().GetAllUsers_Usernames().Tables[0].Rows.Cast<DataRow>().Where(r => (string)r["UserName"] == "gina").Select(r => (int)r["UserId"]).Single();
            Assert.True(HasDownload(carol, fileId));
            Assert.True(HasDownload(gina, fileId));
            var mails = server.Outbox().Where(m => m.Contains("New file: report.txt")).ToArray();
            // One mail per recipient is expected, so exactly two mails mention the file.
            Assert.Equal(2, mails.Length);
            Assert.Contains(mails, m => m.Contains("To: carol@mail.example"));
            Assert.Contains(mails, m => m.Contains("To: gina@mail.example"));
        }
    }

    [Fact]
    public void FolderUploadStoresItsFilesAtTheArchiveRoot()
    {
        using (var app = Start("photos"))
        {
            var fileId = Upload(app);
            // A folder upload is recorded with FileExt ".folder". Its files sit at the archive
            // root with no "photos/" prefix, and sorting removes any dependence on entry order.
            Assert.Equal(".folder", app.Ui(() => Uploads(app).Rows[0]["FileExt"]));
            using (var zip = ZipFile.Read(Archive(fileId)))
                Assert.Equal(new[] { "a.txt", "b.txt" }, zip.Entries.Select(e => e.FileName).OrderBy(n => n));
            Assert.True(HasDownload(carol, fileId));
            Assert.Contains(server.Outbox(), m => m.Contains("To: carol@mail.example") && m.Contains("New file: photos"));
        }
    }

    [Fact]
    public void PasswordProtectedUploadOpensOnlyWithThatPassword()
    {
        using (var app = Start("report.txt"))
        {
            var fileId = Upload(app, "s3cret");
            using (var zip = ZipFile.Read(Archive(fileId)))
            {
                // The wrong password must throw BadPasswordException, while the right one yields
                // the original text.
                Assert.Throws<BadPasswordException>(() => zip[0].ExtractWithPassword(new MemoryStream(), "wrong"));
                var content = new MemoryStream();
                zip[0].ExtractWithPassword(content, "s3cret");
                Assert.Equal("quarterly report", System.Text.Encoding.UTF8.GetString(content.ToArray()));
            }
        }
    }

    [Fact]
    public void WizardRefusesAnEmptyFilesListAndAnEmptyName()
    {
        // No files are given, so the wizard does not open by itself and is opened from the ribbon
        // instead.
        using (var app = Start())
        {
            ShowUploadsPage(app);
            app.ClickRibbon("rbBtnUploadFile");
            var wizard = WaitForForm<frmUploadFile>();
            ClickButton(wizard, "Next");
            Answer("No file(s) are added to the files list.", "OK");
            Drop(wizard, Path.Combine(folder, "report.txt"));
            WaitFor(() => FilesInWizard(wizard).SequenceEqual(new[] { "report.txt" }));
            // The name is cleared after a file is added, which fills it, so the second refusal
            // comes from the empty name.
            SetText(wizard, "txtUploadFileName", "");
            ClickButton(wizard, "Next");
            Answer("Enter Upload file as", "OK");
            ClickButton(wizard, "Cancel");
            WaitFor(() => wizard.IsDisposed);
        }
    }

    [Fact]
    public void CommandLineFilesOpenTheWizardHoldingThem()
    {
        using (var app = Start("report.txt", "photos"))
        {
            var wizard = WaitForForm<frmUploadFile>();
            // A file and a folder passed together both appear in the grid.
            WaitFor(() => FilesInWizard(wizard).OrderBy(n => n).SequenceEqual(new[] { "photos", "report.txt" }));
            ClickButton(wizard, "Cancel");
            WaitFor(() => wizard.IsDisposed);
        }
    }

    [Fact]
    public void WizardListsOnlyTheFilesThatStillExist()
    {
        File.WriteAllText(Path.Combine(folder, "old.txt"), "old");
        using (var app = Start("report.txt", "old.txt"))
        {
            var wizard = WaitForForm<frmUploadFile>();
            WaitFor(() => FilesInWizard(wizard).Length == 2);
            // The file is deleted after the wizard has listed it. The drop makes the grid rebuild,
            // and the rebuilt list must leave the missing file out.
            File.Delete(Path.Combine(folder, "old.txt"));
            Drop(wizard, Path.Combine(folder, "photos"));
            WaitFor(() => FilesInWizard(wizard).OrderBy(n => n).SequenceEqual(new[] { "photos", "report.txt" }));
            WaitFor(() => GetText(wizard, "lblFilesGridTitle") == "Files to Upload:");
            ClickButton(wizard, "Cancel");
            WaitFor(() => wizard.IsDisposed);
        }
    }

    [Fact]
    public void ShareAddsAContactWhoThenHasTheFile()
    {
        // Added before the app starts, but not picked as a recipient in Upload, so only Share can
        // give this user the file.
        int dave = server.AddStaff("dave", "pw");
        using (var app = Start("report.txt"))
        {
            var fileId = Upload(app);
            ShowUploadsPage(app);
            app.ClickRibbon("rbBtnShareUploadFile");
            var share = WaitForForm<frmShareFile>();
            MoveContact(share, "dave");
            ClickButton(share, "Share");
            Answer("File shared with selected contacts successfully.", "OK");
            WaitFor(() => share.IsDisposed);
            Assert.True(HasDownload(dave, fileId));
        }
    }

    [Fact]
    public void PropertiesShowTheFilesDetails()
    {
        using (var app = Start("report.txt"))
        {
            Upload(app);
            ShowUploadsPage(app);
            app.ClickRibbon("rbBtnUploadFileProperties");
            var properties = WaitForForm<frmFileProperties>();
            Assert.Equal("report.txt", GetText(properties, "txtOrignalFilename"));
            // Location shows the full source path the upload came from.
            Assert.Equal(Path.Combine(folder, "report.txt"), GetText(properties, "txtLocation"));
            ClickButton(properties, "Cancel");
            WaitFor(() => properties.IsDisposed);
        }
    }

    [Fact]
    public void DeleteRemovesTheFileFromTheStoreAndTheContactsDownloads()
    {
        using (var app = Start("report.txt"))
        {
            var fileId = Upload(app);
            ShowUploadsPage(app);
            app.ClickRibbon("rbBtnDeleteUploadFile");
            // Confirming deletion must empty the uploads table, remove the archive file and drop
            // the recipient's download row.
            Answer("Are you sure to delete this file?", "Yes");
            WaitFor(() => app.Ui(() => Uploads(app).Rows.Count == 0));
            Assert.False(File.Exists(Archive(fileId)));
            Assert.False(HasDownload(carol, fileId));
        }
    }

    public void Dispose()
    {
        // The server is disposed before the folder is deleted recursively along with anything the
        // tests left in it.
        server.Dispose();
        Directory.Delete(folder, true);
    }
}
