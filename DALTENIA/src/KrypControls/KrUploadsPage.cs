/*
 * Keeps one DataTable of uploads, merged from every Online server and bound to a read-only grid,
 * and carries each new upload from server record to finished transfer. frmMain calls Showing,
 * which binds the ribbon buttons to this page's commands and turns a pending refreshRequired into
 * a reset. InitContents then loads the table once until the next ResetPanel. UploadFileRequest
 * creates the server record and adds its row. A BackgroundWorker then zips and sends the files,
 * reporting each stage through SetProgress. SetProgress updates the server record and, on the UI
 * thread, the row found by FileId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using belviVexDataAccessLib.FTClient;
using ComponentFactory.Krypton.Toolkit;
using DALTENIA.DAC;
using DALTENIA.Dialogs;
using Ionic.Zip;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// The uploads module: what the signed-in user uploaded on each Online server, and the uploads
    /// that the upload wizard hands to it. Each upload is zipped into a temp file, recorded with
    /// AddUpload and sent to the server's transfer port as "FileId._zip".
    /// </summary>
    public class KrUploadsPage : KrBasePanel
    {
        /// <summary>
        /// Set after a server signs in. Showing turns it into a reset so that the next InitContents
        /// reloads.
        /// </summary>
        internal bool refreshRequired = false;

        /// <summary>
        /// Stays null until the first load or upload creates it. UploadRow, LogoutServer and
        /// SetProgress all look up rows here by FileId.
        /// </summary>
        private DataTable _dtAllUploads;
        private KryptonDataGridView DGViewUploads;
        private KryptonCommand cmdUploadFile, cmdShareUploadFile, cmdUploadFileProperties, cmdDeleteUploadFile;

        public KrUploadsPage()
        {
            this.DGViewUploads = new KryptonDataGridView();
            this.DGViewUploads.Dock = DockStyle.Fill;
            this.DGViewUploads.AutoGenerateColumns = false;
            this.DGViewUploads.AllowUserToAddRows = false;
            this.DGViewUploads.ReadOnly = true;
            this.DGViewUploads.MultiSelect = false;
            this.DGViewUploads.RowHeadersVisible = false;
            this.DGViewUploads.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // FileId and ServerIP are hidden but stay in each row, so SelectedRow and the commands
            // can find the row and its server.
            AddColumn(new DataGridViewTextBoxColumn(), "FileId", "FileId", "").Visible = false;
            AddColumn(new DataGridViewTextBoxColumn(), "colServerIP", "ServerIP", "").Visible = false;
            AddColumn(new DataGridViewTextBoxColumn(), "colServerName", "ServerName", "Server");
            AddColumn(new DataGridViewTextBoxColumn(), "FileName", "FileName", "File Name").Width = 200;
            AddColumn(new DataGridViewTextBoxColumn(), "FileExt", "FileExt", "Type");
            // Groups thousands, so 1234567 shows as 1,234,567 KB.
            AddColumn(new DataGridViewTextBoxColumn(), "FileSize", "SizeKB", "Size").DefaultCellStyle.Format = "###,### KB";
            AddColumn(new DataGridViewTextBoxColumn(), "colUploadedOn", "UploadedOn", "Uploaded On").DefaultCellStyle.Format = "dd MMM yy HH:mm";
            AddColumn(new DataGridViewTextBoxColumn(), "colAccessPin", "AccessPin", "PIN");
            AddColumn(new DataGridViewProgressColumn(), "colUploadProgress", "UploadPercentage", "Progress");
            AddColumn(new DataGridViewTextBoxColumn(), "colUploadStatus", "UploadStatus", "Status").AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.krPanel.Panel.Controls.Add(this.DGViewUploads);

            // Opens the upload wizard with no files preselected.
            this.cmdUploadFile = NewCommand("Upload", (s, e) => frmMain.instance.ShowUploadForm(new List<string>()));
            this.cmdShareUploadFile = NewCommand("Share", cmdShareUploadFile_Execute);
            this.cmdUploadFileProperties = NewCommand("Properties", cmdUploadFileProperties_Execute);
            this.cmdDeleteUploadFile = NewCommand("Delete", cmdDeleteUploadFile_Execute);
        }

        private DataGridViewColumn AddColumn(DataGridViewColumn column, string name, string dataPropertyName, string headerText)
        {
            column.Name = name;
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            this.DGViewUploads.Columns.Add(column);
            return column;
        }

        private static KryptonCommand NewCommand(string text, EventHandler execute)
        {
            var command = new KryptonCommand();
            command.TextLine1 = text;
            command.Execute += execute;
            return command;
        }

        #region Page
        public override void Showing()
        {
            frmMain.instance.rbBtnUploadFile.KryptonCommand = cmdUploadFile;
            frmMain.instance.rbBtnShareUploadFile.KryptonCommand = cmdShareUploadFile;
            frmMain.instance.rbBtnUploadFileProperties.KryptonCommand = cmdUploadFileProperties;
            frmMain.instance.rbBtnDeleteUploadFile.KryptonCommand = cmdDeleteUploadFile;
            frmMain.instance.rbGrpUploads.Visible = true;
            // Resets only when something was loaded, because an unloaded page loads fresh anyway.
            if (refreshRequired)
            {
                refreshRequired = false;
                if (IsInitilized)
                    ResetPanel();
            }
            base.Showing();
        }

        public override void Hiding()
        {
            frmMain.instance.SaveDefaultSetting(this);
            frmMain.instance.rbGrpUploads.Visible = false;
            base.Hiding();
        }

        /// <summary>
        /// Loads the uploads of every Online server: the first answer gives the table's schema,
        /// newest first.
        /// </summary>
        public override void InitContents()
        {
            // Loads only once. ResetPanel clears IsInitilized to force a reload.
            if (IsInitilized)
                return;
            DataTable uploads = null;
            foreach (DataRow rwServer in Common.TblServers.Select("ServerStatus='" + Common.ServerStatus.Online + "'"))
            {
                var serverIP = rwServer["ServerIP"].ToString();
                var oServer = (Servers)frmMain.instance.HT_Servers[serverIP];
                int userId;
                // The user id from the server row selects that user's uploads. A value that does
                // not parse gives 0.
                int.TryParse(rwServer["UserId"].ToString(), out userId);
                DataSet ds = oServer.GetAllUploads(userId);
                // A failing server is skipped so the others still load.
                if (oServer.ErrorMessage != "" || ds.Tables.Count == 0)
                    continue;
                if (uploads == null)
                    uploads = NewTable(ds.Tables[0]);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The local path of a row already known is taken from the old table by FileId,
                    // so it survives the reload. New rows get an empty path.
                    DataRow loaded = UploadRow(row["FileId"].ToString());
                    AddRow(uploads, row, rwServer["ServerName"].ToString(), serverIP, loaded == null ? "" : loaded["FullPath"].ToString());
                }
            }
            // If no Online server answers, the grid keeps its previous table and data source.
            if (uploads != null)
            {
                // Sorting the view rather than the table shows the grid newest first.
                uploads.DefaultView.Sort = "UploadedOn desc";
                _dtAllUploads = uploads;
                DGViewUploads.DataSource = _dtAllUploads;
            }
            IsInitilized = true;
            base.InitContents();
        }

        /// <summary>
        /// An empty table of the server's upload schema, with FileId unique and a local FullPath:
        /// the files' place on this computer.
        /// </summary>
        private static DataTable NewTable(DataTable schema)
        {
            DataTable table = schema.Clone();
            table.Columns["FileId"].Unique = true;
            // FullPath is added only when the server's schema lacks it.
            if (!table.Columns.Contains("FullPath"))
                table.Columns.Add("FullPath");
            return table;
        }

        private static DataRow AddRow(DataTable table, DataRow record, string serverName, string serverIP, string fullPath)
        {
            DataRow row = table.NewRow();
            // Copies the record column by column by name. ServerName and ServerIP must exist in
            // the schema, since they are overwritten afterwards.
            foreach (DataColumn column in record.Table.Columns)
                row[column.ColumnName] = record[column];
            row["ServerName"] = serverName;
            row["ServerIP"] = serverIP;
            row["FullPath"] = fullPath;
            table.Rows.Add(row);
            return row;
        }

        private DataRow UploadRow(string fileId)
        {
            if (_dtAllUploads == null)
                return null;
            // Does a linear search by FileId text. Returns null when the table or the row is
            // missing.
            return _dtAllUploads.AsEnumerable().FirstOrDefault(r => r.Field<string>("FileId") == fileId);
        }

        private DataRow SelectedRow
        {
            get
            {
                if (DGViewUploads.SelectedRows.Count == 0)
                    return null;
                // The hidden FileId cell maps the grid row back to its data row, whatever order
                // the view is sorted in.
                return UploadRow(DGViewUploads.SelectedRows[0].Cells["FileId"].Value.ToString());
            }
        }

        internal void LogoutServer(string serverIP)
        {
            if (_dtAllUploads == null)
                return;
            // Matching rows are collected into a list first and removed afterwards, so the Rows
            // collection is not changed while it is being enumerated. AcceptChanges then commits
            // the removals.
            _dtAllUploads.AsEnumerable().Where(r => r.Field<string>("ServerIP") == serverIP).ToList().ForEach(r => _dtAllUploads.Rows.Remove(r));
            _dtAllUploads.AcceptChanges();
        }

        /// <summary>
        /// Reads the upload's record again after it was shared; a file not in the table is left alone.
        /// </summary>
        internal void RefreshGridItem(string fileId, string serverIP)
        {
            DataRow row = UploadRow(fileId);
            if (row == null)
                return;
            var oServer = (Servers)frmMain.instance.HT_Servers[serverIP];
            DataSet ds = oServer.GetUploadRecordById(fileId);
            // Only an answer with exactly one row updates the grid.
            if (oServer.ErrorMessage != "" || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count != 1)
                return;
            // ServerName and ServerIP are this page's own values, so they are kept. Every other
            // column of the answer must exist in the table.
            foreach (DataColumn column in ds.Tables[0].Columns)
                if (column.ColumnName != "ServerName" && column.ColumnName != "ServerIP")
                    row[column.ColumnName] = ds.Tables[0].Rows[0][column];
        }
        #endregion

        #region Commands
        private void cmdShareUploadFile_Execute(object sender, EventArgs e)
        {
            DataRow row = SelectedRow;
            if (row == null)
                return;
            var fileId = row["FileId"].ToString();
            var serverIP = row["ServerIP"].ToString();
            // The downloads page supplies the ids of users who already have access, and they are
            // passed to the share dialog.
            var fileAccessUserIDs = frmMain.instance._downloadsPage.GetFileAccessUserIDs(serverIP, fileId);
            using (frmShareFile dlg = new frmShareFile(fileId, row["FileName"].ToString(), row["FileExt"].ToString(), fileAccessUserIDs, serverIP))
            {
                dlg.ShowDialog();
            }
        }

        private void cmdUploadFileProperties_Execute(object sender, EventArgs e)
        {
            DataRow row = SelectedRow;
            if (row == null)
                return;
            // FullPath is the local file or folder recorded at upload. It is empty for rows first
            // seen in a load.
            using (frmFileProperties dlg = new frmFileProperties(row["FileName"].ToString(), row["FileExt"].ToString(), row["FullPath"].ToString()))
            {
                dlg.ShowDialog();
            }
        }

        private void cmdDeleteUploadFile_Execute(object sender, EventArgs e)
        {
            DataRow row = SelectedRow;
            if (row == null)
                return;
            if (KryptonMessageBox.Show(this, "Are you sure to delete this file?", Common.appShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            var oServer = (Servers)frmMain.instance.HT_Servers[row["ServerIP"].ToString()];
            // The row leaves the grid only when DeleteFile reports success and ErrorMessage is
            // also empty.
            if (oServer.DeleteFile(row["FileId"].ToString()) && oServer.ErrorMessage == "")
                _dtAllUploads.Rows.Remove(row);
            else
                KryptonMessageBox.Show(this, "Sorry, file not deleted! " + oServer.ErrorMessage, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        #endregion

        #region Upload
        /// <summary>
        /// Called by the wizard just before it closes: its values are copied at once, the record
        /// is created with AddUpload, and a worker zips and sends the files.
        /// </summary>
        internal void UploadFileRequest(frmUploadFile dlg)
        {
            // Every value the worker needs is read now, on the UI thread, because the wizard is
            // closing. The worker never touches the wizard.
            var serverIP = dlg.ServerIP;
            var serverName = dlg.ServerName;
            var fileName = dlg.FileName_DB;
            var fileExt = dlg.FileExt_DB;
            var password = dlg.UploadPassword;
            var userNote = dlg.UserNote;
            var sendEmailToContacts = dlg.SendEmailToContacts;
            var sendEmailOnNote = dlg.SendEmailOnNote;
            // A copy, so later changes to the wizard's list do not reach the worker.
            var files = new List<string>(dlg._filesLst);
            var accessUsers = frmUploadFile.TblSelectedUsers.AsEnumerable().Select(r => r["UserName"].ToString()).ToArray();
            // Both arrays are projected from the same rows in the same order, so names and ids
            // line up by index.
            var accessUsersIds = frmUploadFile.TblSelectedUsers.AsEnumerable().Select(r => int.Parse(r["UserId"].ToString())).ToArray();

            // The first server row with this address supplies the uploader's name and id.
            DataRow rwServer = Common.TblServers.Select("ServerIP='" + serverIP + "'")[0];
            var uploadedBy = rwServer["Username"].ToString();
            var uploadedById = int.Parse(rwServer["UserId"].ToString());
            var oServer = (Servers)frmMain.instance.HT_Servers[serverIP];

            // The record starts as Initializing with the total size of the chosen files. The first
            // row of the answer carries the new FileId.
            DataSet ds = oServer.AddUpload(fileName, fileExt, dlg.AccessPin, dlg.AccessType.ToString(), Common.UploadStatus.Initializing,
                uploadedBy, uploadedById, accessUsers, accessUsersIds, userNote, dlg.SizeOfAllFilesInBytes);
            if (oServer.ErrorMessage != "" || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                KryptonMessageBox.Show(this, "Sorry, file not uploaded! " + oServer.ErrorMessage, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            DataRow record = ds.Tables[0].Rows[0];
            var fileId = record["FileId"].ToString();
            // With no table yet, for example when no server was Online at load, the answer's
            // schema creates it.
            if (_dtAllUploads == null)
            {
                _dtAllUploads = NewTable(ds.Tables[0]);
                _dtAllUploads.DefaultView.Sort = "UploadedOn desc";
                DGViewUploads.DataSource = _dtAllUploads;
            }
            // The row is added only once. Its local path is the item itself for a single item,
            // otherwise the folder of the first item, so C:\a\x.txt and C:\a\y.txt give C:\a.
            if (UploadRow(fileId) == null)
                AddRow(_dtAllUploads, record, serverName, serverIP, files.Count == 1 ? files[0] : Path.GetDirectoryName(files[0]));

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                var zipPath = Common.GetTempFile();
                int sizeKB = 0;
                string sizeStr = "";
                try
                {
                    // Passing the server also records the stage there. The per-entry ticks below
                    // pass null and only update the grid.
                    SetProgress(oServer, fileId, 0, "", Common.UploadStatus.Compressing, 0);
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.UseUnicodeAsNecessary = true;
                        // An empty password leaves the archive unencrypted.
                        if (password != "")
                            zip.Password = password;
                        // A single folder's contents go at the root; with several items each
                        // folder keeps its name.
                        if (files.Count == 1 && Directory.Exists(files[0]))
                            zip.AddDirectory(files[0], "");
                        else
                            foreach (var file in files)
                            {
                                // Each folder goes in under its own name, and each file goes at
                                // the archive root.
                                if (Directory.Exists(file))
                                    zip.AddDirectory(file, Path.GetFileName(file));
                                else
                                    zip.AddFile(file, "");
                            }
                        zip.SaveProgress += (ss, ze) =>
                        {
                            // Progress counts entries, not bytes: after 3 of 12 entries the bar
                            // shows 3*100/12 = 25 %. A zero total is skipped so there is no
                            // division by zero.
                            if (ze.EventType == ZipProgressEventType.Saving_AfterWriteEntry && ze.EntriesTotal > 0)
                                SetProgress(null, fileId, 0, "", Common.UploadStatus.Compressing, ze.EntriesSaved * 100 / ze.EntriesTotal);
                        };
                        zip.Save(zipPath);
                    }
                    // The size is rounded up to whole KB, so 1025 bytes give 2 KB and the text "2
                    // KB".
                    sizeKB = (int)Math.Ceiling((decimal)new FileInfo(zipPath).Length / 1024);
                    sizeStr = sizeKB.ToString("###,###,###,##0") + " KB";
                }
                catch (Exception ex)
                {
                    // A zip failure marks the upload CompressError, removes the temp file, and
                    // skips the transfer.
                    Program.AddLog("Compress error " + fileId + ": " + ex.Message);
                    SetProgress(oServer, fileId, 0, "", Common.UploadStatus.CompressError, 0);
                    File.Delete(zipPath);
                    return;
                }
                try
                {
                    SetProgress(oServer, fileId, sizeKB, sizeStr, Common.UploadStatus.Uploading, 0);
                    // The archive goes to the port after the server's own port, named by FileId
                    // with a ._zip suffix. The number of connections is chosen from the size.
                    using (FileTransferClient ftClient = new FileTransferClient(serverIP, oServer.Port + 1, oServer.PassKey))
                    {
                        ftClient.ReportProgress += (t) => SetProgress(null, fileId, sizeKB, sizeStr, Common.UploadStatus.Uploading, t.ProgressValue);
                        ftClient.Upload(zipPath, fileId.Trim() + "._zip", Common.GetNumberOfConnection(sizeKB), false);
                    }
                    // The full record update runs only after the transfer. A server error is
                    // rethrown so the catch marks the upload UploadError.
                    oServer.UpdateUpload(fileId, sizeKB, sizeStr, Common.UploadStatus.Uploaded, 100, accessUsersIds, uploadedById, fileName, fileExt,
                        serverName, serverIP, oServer.Port, oServer.PassKey, userNote, sendEmailToContacts, sendEmailOnNote);
                    if (oServer.ErrorMessage != "")
                        throw new Exception(oServer.ErrorMessage);
                    SetProgress(null, fileId, sizeKB, sizeStr, Common.UploadStatus.Uploaded, 100);
                }
                catch (Exception ex)
                {
                    Program.AddLog("Upload error " + fileId + ": " + ex.Message);
                    SetProgress(oServer, fileId, sizeKB, sizeStr, Common.UploadStatus.UploadError, 0);
                }
                finally
                {
                    // The temp archive is deleted whether or not the send succeeded.
                    File.Delete(zipPath);
                }
            };
            // The worker disposes itself when it finishes, since no field keeps it.
            worker.RunWorkerCompleted += (s, e) => worker.Dispose();
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the upload's status in its row; with a server, also records it there.
        /// </summary>
        private void SetProgress(Servers oServer, string fileId, int sizeKB, string sizeStr, string status, int percent)
        {
            // The server call runs on the caller's thread, which is the worker during an upload.
            if (oServer != null)
                oServer.UpdateUpload(fileId, sizeKB, sizeStr, status, percent);
            // Row edits are queued with BeginInvoke so the bound table changes only on the UI
            // thread. A row removed in the meantime, for example by LogoutServer, is skipped.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                DataRow row = UploadRow(fileId);
                if (row == null)
                    return;
                row["UploadStatus"] = status;
                row["UploadPercentage"] = percent;
                row["SizeKB"] = sizeKB;
                row["SizeStr"] = sizeStr;
            }));
        }
        #endregion
    }
}
