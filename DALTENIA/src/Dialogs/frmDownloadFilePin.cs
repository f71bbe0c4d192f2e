/*
 * Two panels fill the same space, and the dialog moves from one to the other. On the PIN panel the
 * user picks an online server and enters a PIN. A BackgroundWorker then asks that server's entry
 * in frmMain.instance.HT_Servers for the matching file record. When exactly one record comes back,
 * it is kept in RowFileRecord, tagged with the server name and IP, and the download panel is
 * brought forward with the file name and extension filled in. Download validates the folder and
 * name, finds the user id for the selected IP in Common.TblServers, asks the same server object to
 * add file access, and closes with OK or No depending on its ErrorMessage.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using System.Security.Principal;
using System.Threading;
using System.IO;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Look up a shared file by its pin and download it.
    /// </summary>
    public class frmDownloadFilePin : DialogBase
    {
        #region Variables
        #region IContainer
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnDownload;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox txtDownloadFolder;
        private ButtonSpecAny buttonSpecAny1;
        private KryptonTextBox txtFilename;
        private KryptonLabel lblFileName;
        private KryptonTextBox txtFileExt;
        private KryptonLabel kryptonLabel3;
        private KryptonCheckBox chkShowAfterDownload;
        private KryptonPanel pnlDownload;
        private KryptonPanel pnlPin;
        private KryptonTextBox txtCheckPin;
        private KryptonLabel kryptonLabel4;
        private KryptonButton btnCancelPin;
        private KryptonButton btnCheckPin;
        /// <summary>
        /// Holds frmListBase.ListItem entries whose Text is the server name and whose Value is the
        /// IP, which is why ServerIP and ServerName cast SelectedItem back to that type.
        /// </summary>
        private KryptonComboBox cmbServer;
        private KryptonLabel kryptonLabel8;
        /// <summary>
        /// Hidden in the designer and shown by the worker's ProgressChanged handler once a single
        /// record is found.
        /// </summary>
        private KryptonLabel lblPinVerified;
        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// Null until a PIN lookup returns exactly one row, after which the completed handler
        /// stores that row here and btnDownload_Click reads its FileId.
        /// </summary>
        internal DataRow RowFileRecord { get; set; }

        /// <summary>
        /// Any failure here, such as no selected item, yields an empty string rather than an
        /// exception.
        /// </summary>
        internal string ServerIP
        {
            get
            {
                try
                {
                    return ((frmListBase.ListItem)cmbServer.SelectedItem).Value.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Uses the same catch-all as ServerIP, so it yields an empty string when the combo is
        /// empty, for example when no server is online.
        /// </summary>
        internal string ServerName
        {
            get
            {
                try
                {
                    return ((frmListBase.ListItem)cmbServer.SelectedItem).Text.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }
        internal string FileName { get; set; }
        internal string FileExt { get; set; }
        internal string DownloadFolder
        {
            get
            {
                return txtDownloadFolder.Text;
            }
        }
        /// <summary>
        /// Trimmed the same way IsValid trims txtFilename, so a name made only of spaces fails
        /// validation and is never returned as a usable name.
        /// </summary>
        internal string FileOrFolderName
        {
            get
            {
                return txtFilename.Text.Trim();
            }
        }
        internal bool ShowAfterDownload
        {
            get
            {
                return chkShowAfterDownload.Checked;
            }
        }

        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the frmDownloadFilePin class.
        /// </summary>
        public frmDownloadFilePin()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            // Bind the combos first with data.
            BindServersCmb();

            // The download folder defaults to Downloads\<appShortName> under the user profile, and
            // that folder is created if missing. If the Downloads folder is absent or any step
            // throws, the box stays empty and IsValid later asks for a folder.
            try
            {
                var UsersPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                var downloadsPath = Path.Combine(UsersPath, "Downloads");
                if (Directory.Exists(downloadsPath))
                {
                    var appPath = Path.Combine(downloadsPath, Common.appShortName);
                    // Both branches set the same path; the branch only decides whether the folder
                    // has to be created first.
                    if (!Directory.Exists(appPath))
                    {
                        Directory.CreateDirectory(appPath);
                        txtDownloadFolder.Text = appPath;
                    }
                    else
                    {
                        txtDownloadFolder.Text = appPath;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only servers whose ServerStatus equals the Online name are offered, with the server name
        /// shown and the IP as the value. With none online, Check Pin is disabled so a lookup never
        /// runs with an empty ServerIP.
        /// </summary>
        void BindServersCmb()
        {
            // Counts the servers added to the combo, so zero means the combo is empty and nothing
            // can be selected.
            int i = 0;
            for (int index = 0; index < Common.TblServers.Rows.Count; index++)
            {
                // The status column and the enum are compared as text: the column value must equal
                // the enum member name exactly, including case.
                if (Common.TblServers.Rows[index]["ServerStatus"].ToString() == Common.ServerStatus.Online.ToString())
                {
                    this.cmbServer.Items.Add(new frmListBase.ListItem(Common.TblServers.Rows[index]["ServerName"].ToString(),
                                                                        Common.TblServers.Rows[index]["ServerIP"].ToString(), true));
                    i++;
                }
            }
            if (i > 0)
            {
                this.cmbServer.SelectedIndex = 0;
            }
            else
            {
                btnCheckPin.Enabled = false;
            }

        }
        #endregion

        #region Events & EventHandlers
        #region Events
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; the designer also gives btnCancel
            // DialogResult.Cancel, so the button cancels even without this handler.
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Event Handler: Grant the user access to the file on the selected server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, System.EventArgs ee)
        {
            // IsValid already focuses the empty field and shows the message, so the handler only
            // needs to stop here.
            if (!IsValid)
                return;

            // Stays 0 if no server row matches ServerIP.
            var userId = 0;

            // Single quotes are doubled so the IP cannot break the DataTable filter expression.
            // Only the first matching row's UserId is used.
            var rows = Common.TblServers.Select("ServerIP='" + ServerIP.Replace("'", "''") + "'");
            foreach (var row in rows)
            {
                // int.Parse throws a FormatException if the UserId column holds text that is not
                // an integer.
                userId = int.Parse(row["UserId"].ToString());
                break;
            }

            // HT_Servers is keyed by server IP. Failure is read from ErrorMessage, where an empty
            // string means success.
            var _Servers = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
            _Servers.AddFileAccessUser(RowFileRecord["FileId"].ToString(), userId, "1");
            if (_Servers.ErrorMessage == "")
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Any DialogResult other than None closes a modal form, so the dialog closes on
                // failure too, and No tells the two outcomes apart.
                DialogResult = DialogResult.No;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Checks run in on-screen order, and the first empty field gets focus. The file name
        /// message is built from the label text, so "File Name:" gives "File Name: Required".
        /// </summary>
        private bool IsValid
        {
            get
            {
                // Trimming first means a folder made only of whitespace counts as missing.
                if (String.IsNullOrEmpty(txtDownloadFolder.Text.Trim()))
                {
                    this.txtDownloadFolder.Focus();
                    ShowErrorMsg("Download Folder Required");
                    return false;
                }
                if (String.IsNullOrEmpty(txtFilename.Text.Trim()))
                {
                    this.txtFilename.Focus();
                    ShowErrorMsg(lblFileName.Text + " Required");
                    return false;
                }
                return true;
            }
        }
        #endregion

        /// <summary>
        /// The folder box is read-only, so this "..." button on it is the only way to change the
        /// folder. Browsing starts at the current folder when one is set, and cancelling the
        /// browser leaves the text unchanged.
        /// </summary>
        private void buttonSpecAny1_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                if (txtDownloadFolder.Text != "")
                {
                    fbd.SelectedPath = txtDownloadFolder.Text;
                }
                DialogResult result = fbd.ShowDialog();

                if (result == DialogResult.OK)
                {
                    txtDownloadFolder.Text = fbd.SelectedPath;
                }
            }
        }

        private void kryptonLabel4_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Looks up the PIN on the selected server off the UI thread. ServerIP and the PIN are read
        /// here on the UI thread and handed to the worker. The button stays disabled while checking
        /// and is re-enabled only when the PIN is rejected.
        /// </summary>
        private void btnCheckPin_Click(object sender, EventArgs ee)
        {
            var pin = txtCheckPin.Text.Trim();
            using (var worker = new BackgroundWorker())
            {
                worker.WorkerReportsProgress = true;
                worker.DoWork += (s, e) =>
                {
                    // This local shadows the ServerIP property. It holds the value passed to
                    // RunWorkerAsync, so changing the combo during a lookup does not change which
                    // server is queried.
                    var ServerIP = e.Argument.ToString();
                    var _Servers = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[ServerIP];
                    var allData = _Servers.GetFileRecordViaPin(pin);

                    if (allData.Tables.Count > 0)
                    {
                        // Only exactly one row counts as a match. Zero or several rows are treated
                        // as an invalid PIN.
                        if (allData.Tables[0].Rows.Count == 1)
                        {
                            // The value 1 is a signal, not a percentage. The one-second pause
                            // keeps "Pin verified" visible before the panels swap.
                            worker.ReportProgress(1);
                            Thread.Sleep(1000);
                        }
                    }
                    // Set the e.Result property 
                    e.Result = allData;
                };
                // A BackgroundWorker started from the UI thread raises ProgressChanged and
                // RunWorkerCompleted on that thread, so these handlers may touch controls
                // directly.
                worker.ProgressChanged += (s, e) =>
                {
                    if (e.ProgressPercentage == 1)
                    {
                        // This stays "Checked" on success because the panel swap hides the button;
                        // only the failure paths reset it to "Check Pin".
                        btnCheckPin.Text = "Checked";
                        lblPinVerified.Visible = true;
                    }
                };

                worker.RunWorkerCompleted += (s, e) =>
                {
                    // If DoWork threw, for example because HT_Servers has no entry for the IP,
                    // reading e.Result throws here instead of returning a DataSet.
                    var allData = (DataSet)e.Result;
                    if (allData.Tables.Count > 0)
                    {
                        if (allData.Tables[0].Rows.Count == 1)
                        {
                            // The returned table must already have ServerName and ServerIP
                            // columns, or these assignments throw. They record which server the
                            // file came from.
                            RowFileRecord = allData.Tables[0].Rows[0];
                            this.RowFileRecord["ServerName"] = this.ServerName;
                            this.RowFileRecord["ServerIP"] = this.ServerIP;
                            txtFilename.Text = RowFileRecord["FileName"].ToString();
                            txtFileExt.Text = RowFileRecord["FileExt"].ToString();
                            // Both panels fill the form, so bringing this one forward replaces the
                            // PIN panel.
                            pnlDownload.BringToFront();
                            // The extension is upper-cased before the case-sensitive check, so a
                            // stored ".exe" is compared as ".EXE".
                            ChekFileExtension(txtFileExt.Text.ToUpper());
                        }
                        else
                        {
                            // show zero records found.
                            btnCheckPin.Enabled = true;
                            // Undoes the "Checking" state set before the worker started, so the
                            // user can correct the PIN and try again.
                            btnCheckPin.Text = "Check Pin";
                            ShowErrorMsg("Invalid Pin");
                        }
                    }
                    else
                    {
                        btnCheckPin.Enabled = true;
                        btnCheckPin.Text = "Check Pin";
                        ShowErrorMsg("Invalid Pin");
                    }
                };
                // The button is disabled before the worker starts, so further clicks are ignored
                // while the lookup runs.
                btnCheckPin.Text = "Checking";
                btnCheckPin.Enabled = false;
                // Run the BackgroundWorker
                worker.RunWorkerAsync(ServerIP);
            }
        }

        /// <summary>
        /// Unticks "Show after downloading" when the extension matches one in
        /// ExecutableFileExtensions. This method only ever unticks and never re-ticks the box.
        /// </summary>
        private void ChekFileExtension(string fileExt)
        {
            // Each value's ToString gives the member name, which the loop prefixes with a dot.
            var exeExtensions = System.Enum.GetValues(typeof(Common.ExecutableFileExtensions));
            var tmpExt = "";
            foreach (var extVal in exeExtensions)
            {
                // The comparison is case-sensitive against "." plus the member name, so a member
                // named EXE matches ".EXE".
                tmpExt = "." + extVal.ToString();
                if (fileExt == tmpExt)
                {
                    chkShowAfterDownload.Checked = false;
                    break;
                }
            }
        }

        private void txtCheckPin_KeyDown(object sender, KeyEventArgs e)
        {
            // The PIN box is multiline, so without suppressing the key, Enter would also insert a
            // line break into the PIN.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true; // Stops the ding.
                e.Handled = true;
                // Checking Enabled makes Enter follow the button's rules: it does nothing while a
                // lookup runs or when no server is online.
                if (btnCheckPin.Enabled)
                    btnCheckPin_Click(sender, e);
            }
        }
        #endregion

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only during an explicit dispose; the base class then
            // releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region IDE generated Code
        #region Designer-generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDownload = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtDownloadFolder = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.buttonSpecAny1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.lblFileName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtFilename = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtFileExt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.chkShowAfterDownload = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.pnlDownload = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlPin = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblPinVerified = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbServer = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnCancelPin = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCheckPin = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtCheckPin = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDownload)).BeginInit();
            this.pnlDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPin)).BeginInit();
            this.pnlPin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.pnlPin);
            this.kryptonPanel.Controls.Add(this.pnlDownload);
            this.kryptonPanel.Size = new System.Drawing.Size(418, 144);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(329, 109);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(246, 109);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(77, 25);
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Values.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(3, 13);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(107, 20);
            this.kryptonLabel1.TabIndex = 65;
            this.kryptonLabel1.Values.Text = "Download Folder:";
            // 
            // txtDownloadFolder
            // 
            this.txtDownloadFolder.AlwaysActive = false;
            this.txtDownloadFolder.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny1});
            this.txtDownloadFolder.Location = new System.Drawing.Point(110, 7);
            this.txtDownloadFolder.Name = "txtDownloadFolder";
            this.txtDownloadFolder.ReadOnly = true;
            this.txtDownloadFolder.Size = new System.Drawing.Size(301, 26);
            this.txtDownloadFolder.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtDownloadFolder.TabIndex = 63;
            this.txtDownloadFolder.TabStop = false;
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Text = "...";
            this.buttonSpecAny1.UniqueName = "E39DD9E793D145E99180C43CDD05DF9C";
            this.buttonSpecAny1.Click += new System.EventHandler(this.buttonSpecAny1_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(3, 43);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(68, 20);
            this.lblFileName.TabIndex = 66;
            this.lblFileName.Values.Text = "File Name:";
            // 
            // txtFilename
            // 
            this.txtFilename.AlwaysActive = false;
            this.txtFilename.Location = new System.Drawing.Point(110, 39);
            this.txtFilename.Multiline = true;
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(213, 26);
            this.txtFilename.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtFilename.TabIndex = 67;
            this.txtFilename.TabStop = false;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(329, 43);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(29, 20);
            this.kryptonLabel3.TabIndex = 68;
            this.kryptonLabel3.Values.Text = "Ext:";
            // 
            // txtFileExt
            // 
            this.txtFileExt.AlwaysActive = false;
            this.txtFileExt.Location = new System.Drawing.Point(361, 39);
            this.txtFileExt.Multiline = true;
            this.txtFileExt.Name = "txtFileExt";
            this.txtFileExt.ReadOnly = true;
            this.txtFileExt.Size = new System.Drawing.Size(50, 26);
            this.txtFileExt.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtFileExt.TabIndex = 69;
            this.txtFileExt.TabStop = false;
            // 
            // chkShowAfterDownload
            // 
            this.chkShowAfterDownload.Checked = true;
            this.chkShowAfterDownload.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAfterDownload.Location = new System.Drawing.Point(110, 72);
            this.chkShowAfterDownload.Name = "chkShowAfterDownload";
            this.chkShowAfterDownload.Size = new System.Drawing.Size(157, 20);
            this.chkShowAfterDownload.TabIndex = 70;
            this.chkShowAfterDownload.Values.Text = "Show after downloading";
            // 
            // pnlDownload
            // 
            this.pnlDownload.Controls.Add(this.chkShowAfterDownload);
            this.pnlDownload.Controls.Add(this.txtFileExt);
            this.pnlDownload.Controls.Add(this.kryptonLabel3);
            this.pnlDownload.Controls.Add(this.txtFilename);
            this.pnlDownload.Controls.Add(this.lblFileName);
            this.pnlDownload.Controls.Add(this.btnCancel);
            this.pnlDownload.Controls.Add(this.btnDownload);
            this.pnlDownload.Controls.Add(this.kryptonLabel1);
            this.pnlDownload.Controls.Add(this.txtDownloadFolder);
            this.pnlDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownload.Location = new System.Drawing.Point(0, 0);
            this.pnlDownload.Name = "pnlDownload";
            this.pnlDownload.Size = new System.Drawing.Size(418, 144);
            this.pnlDownload.TabIndex = 71;
            // 
            // pnlPin
            // 
            this.pnlPin.Controls.Add(this.lblPinVerified);
            this.pnlPin.Controls.Add(this.cmbServer);
            this.pnlPin.Controls.Add(this.kryptonLabel8);
            this.pnlPin.Controls.Add(this.btnCancelPin);
            this.pnlPin.Controls.Add(this.btnCheckPin);
            this.pnlPin.Controls.Add(this.txtCheckPin);
            this.pnlPin.Controls.Add(this.kryptonLabel4);
            this.pnlPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPin.Location = new System.Drawing.Point(0, 0);
            this.pnlPin.Name = "pnlPin";
            this.pnlPin.Size = new System.Drawing.Size(418, 144);
            this.pnlPin.TabIndex = 0;
            // 
            // lblPinVerified
            // 
            this.lblPinVerified.Location = new System.Drawing.Point(168, 77);
            this.lblPinVerified.Name = "lblPinVerified";
            this.lblPinVerified.Size = new System.Drawing.Size(71, 20);
            this.lblPinVerified.StateNormal.ShortText.Color1 = System.Drawing.Color.Navy;
            this.lblPinVerified.TabIndex = 78;
            this.lblPinVerified.Values.Text = "Pin verified ";
            this.lblPinVerified.Visible = false;
            // 
            // cmbServer
            // 
            this.cmbServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.DropDownWidth = 121;
            this.cmbServer.Location = new System.Drawing.Point(85, 13);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(321, 21);
            this.cmbServer.TabIndex = 77;
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(6, 14);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(83, 20);
            this.kryptonLabel8.TabIndex = 76;
            this.kryptonLabel8.Values.Text = "Select Server:";
            // 
            // btnCancelPin
            // 
            this.btnCancelPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelPin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelPin.Location = new System.Drawing.Point(329, 109);
            this.btnCancelPin.Name = "btnCancelPin";
            this.btnCancelPin.Size = new System.Drawing.Size(77, 25);
            this.btnCancelPin.TabIndex = 70;
            this.btnCancelPin.Values.Text = "Cancel";
            // 
            // btnCheckPin
            // 
            this.btnCheckPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckPin.Location = new System.Drawing.Point(85, 72);
            this.btnCheckPin.Name = "btnCheckPin";
            this.btnCheckPin.Size = new System.Drawing.Size(77, 25);
            this.btnCheckPin.TabIndex = 69;
            this.btnCheckPin.Values.Text = "Check Pin";
            this.btnCheckPin.Click += new System.EventHandler(this.btnCheckPin_Click);
            // 
            // txtCheckPin
            // 
            this.txtCheckPin.AlwaysActive = false;
            this.txtCheckPin.Location = new System.Drawing.Point(85, 39);
            this.txtCheckPin.Multiline = true;
            this.txtCheckPin.Name = "txtCheckPin";
            this.txtCheckPin.Size = new System.Drawing.Size(321, 21);
            this.txtCheckPin.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtCheckPin.TabIndex = 68;
            this.txtCheckPin.TabStop = false;
            this.txtCheckPin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCheckPin_KeyDown);
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(9, 42);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel4.TabIndex = 0;
            this.kryptonLabel4.Values.Text = "Enter Pin:";
            this.kryptonLabel4.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonLabel4_Paint);
            // 
            // frmDownloadFilePin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(418, 144);
            this.Name = "frmDownloadFilePin";
            this.Text = "Download with Pin";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDownload)).EndInit();
            this.pnlDownload.ResumeLayout(false);
            this.pnlDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPin)).EndInit();
            this.pnlPin.ResumeLayout(false);
            this.pnlPin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
