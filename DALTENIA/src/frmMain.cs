/*
 * Builds the main window in code: a ribbon of button groups, a navigation column of module
 * buttons, and a page area holding the Servers, Uploads and Downloads pages, one visible at a
 * time. ShowPage switches between pages and records the current one in _activePage, which Refresh
 * acts on. Through the static instance and the GTX path and upload list in Common, other code can
 * reach this form and hand over command-line work via checkForGTXFile and checkForUploadFiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ComponentFactory.Krypton.Ribbon;

using DALTENIA.Dialogs;
using DALTENIA.KrypControls;
using DALTENIA.Properties;

namespace DALTENIA
{
    /// <summary>
    /// The main window: the ribbon, whose buttons the pages bind to their own commands, the module
    /// navigation, and the Servers, Uploads and Downloads pages.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Set by the constructor before InitializeComponent, so code that runs while the pages are
        /// built already finds the form here.
        /// </summary>
        internal static frmMain instance;

        /// <summary>
        /// The connected servers: server IP to DALTENIA.DAC.Servers.
        /// </summary>
        internal Hashtable HT_Servers = new Hashtable();

        internal KrServersPage _serversPanel;
        internal KrUploadsPage _uploadsPage;
        internal KrDownloadsPage _downloadsPage;
        internal string _fileToBeSelectedInDownloadsOnAppStart = "";
        /// <summary>
        /// True from the moment ShowUploadForm opens the wizard; while it is true, further files go
        /// to that open wizard instead of a new one.
        /// </summary>
        internal bool UploadsFormBeingShown = false;

        /// <summary>
        /// Null until Load shows the Servers page; the refresh handler assumes it has been set.
        /// </summary>
        private KrBasePanel _activePage;
        private frmUploadFile _uploadForm;

        internal Panel pnlModulesNav;
        private Panel pnlPages;
        private KryptonRibbon ribbon;

        internal KryptonRibbonGroup KRGrpEditServers, KRGrpServerLogon, rbGrpEditUsers, rbGrpUsersEmails,
            rbGrpDownloadTransfer, rbGrpDownloadedFiles, rbGrpUploads, rbGrpPanel, rbGrpPayments;

        internal KryptonRibbonGroupButton rbtnAddServer, rbtnModifyServer, rbtnDelServer, btnServerUp, btnServerDown,
            rbtnUsersList, rbtnLogon, rbtnLogoff, rbtnAddUser, rbtnAddGuestUser, rbtnModUser, rbtnDelUser, rbtnUSendDetails,
            rbBtnUploadFile, rbBtnShareUploadFile, rbBtnUploadFileProperties, rbBtnDeleteUploadFile, rbBtnDownloadFile, rbBtnDownloadFilePin, rbBtnCancelDownload, rbBtnOpenFile, rbBtnFileProperties, rbBtnShareDownloadFile,
            rbtnRefreshPanel, rbtnPaymentFetchInvoice, rbtnPmtMakePaymentFullAmt, rbtnPmtMakePaymentOvrDueAmt, rbtnPmtMakePaymentSelAmt;

        public frmMain()
        {
            instance = this;
            InitializeComponent();
            this.Load += new EventHandler(frmMain_Load);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            _serversPanel.ResetPanel();
            ShowPage(_serversPanel);
        }

        /// <summary>
        /// Switches the module: Hiding on the page left, Showing and InitContents on the page shown.
        /// </summary>
        private void ShowPage(KrBasePanel page)
        {
            // Clicking the button of the page already shown does nothing, so Showing and
            // InitContents run once per switch, not once per click.
            if (_activePage == page)
                return;
            if (_activePage != null)
            {
                _activePage.Hiding();
                _activePage.Visible = false;
            }
            _activePage = page;
            page.Visible = true;
            page.Showing();
            page.InitContents();
        }

        private void rbtnRefreshPanel_Click(object sender, EventArgs e)
        {
            // ResetPanel runs before InitContents, the same order as on first load.
            _activePage.ResetPanel();
            _activePage.InitContents();
        }

        internal void LaunchDownloadsModule()
        {
            ShowPage(_downloadsPage);
        }

        /// <summary>
        /// Opens the add-server dialog for a .gtx file given on the command line.
        /// </summary>
        internal void checkForGTXFile()
        {
            if (Common.GTX_FilePath != "")
            {
                _serversPanel.GTXFileDropped = true;
                _serversPanel.Handle_GTX_FileDropped(new FileInfo(Common.GTX_FilePath));
                // Cleared after use, so a second call does nothing until a new path is set.
                Common.GTX_FilePath = "";
            }
        }

        /// <summary>
        /// Opens the upload wizard with the files given on the command line, or adds them to the
        /// wizard already open.
        /// </summary>
        internal void checkForUploadFiles()
        {
            if (Common.FilesToUpload.Count == 0)
                return;
            // The list is copied and cleared before the wizard opens, so the same paths are not
            // handed over twice if this runs again.
            List<string> files = new List<string>(Common.FilesToUpload);
            Common.FilesToUpload.Clear();
            ShowUploadForm(files);
        }

        /// <summary>
        /// Opens the upload wizard with these files, or adds them to the wizard already open.
        /// </summary>
        internal void ShowUploadForm(List<string> files)
        {
            if (UploadsFormBeingShown)
            {
                _uploadForm.AddNewFiles(files.ToArray());
                _uploadForm.Activate();
                return;
            }
            _uploadForm = new frmUploadFile(files);
            UploadsFormBeingShown = true;
            _uploadForm.Show(this);
        }

        /// <summary>
        /// Saves the layout of the page being left.
        /// </summary>
        internal void SaveDefaultSetting(KrBasePanel page)
        {
            // Only the Servers and Downloads pages store their layout; for any other page the
            // settings are saved unchanged.
            if (page == _serversPanel)
            {
                Settings.Default.ServersPageGridColumns = _serversPanel.GetServerGridColumnsWidth();
                Settings.Default.UsersPageGridColumns = _serversPanel.GetUsersGridColumnsWidth();
            }
            else if (page == _downloadsPage)
            {
                Settings.Default.DownloadsPageGridColumnsWidth = _downloadsPage.GetGridColumnsWidth();
                Settings.Default.DownloadsPageMaxMode = _downloadsPage.GetMaxModeSetting();
            }
            Settings.Default.Save();
        }

        private KryptonRibbonGroup AddGroup(string text, bool visible, params KryptonRibbonGroupButton[] buttons)
        {
            KryptonRibbonGroup group = new KryptonRibbonGroup();
            group.TextLine1 = text;
            group.Visible = visible;
            group.Items.AddRange(buttons);
            this.ribbon.Controls.Add(group);
            return group;
        }

        private KryptonRibbonGroupButton NewButton(string text)
        {
            KryptonRibbonGroupButton button = new KryptonRibbonGroupButton();
            button.Text = text;
            return button;
        }

        /// <summary>
        /// Each button docks to the top and is brought to the front. Docked controls are laid out
        /// from the back of the z-order, so later modules land below earlier ones: Servers,
        /// Uploads, Downloads from the top down. The page starts hidden until ShowPage picks it.
        /// </summary>
        private void AddModule(string text, KrBasePanel page)
        {
            Button button = new Button();
            button.Text = text;
            button.Dock = DockStyle.Top;
            button.Height = 40;
            button.Click += (s, e) => ShowPage(page);
            this.pnlModulesNav.Controls.Add(button);
            button.BringToFront();
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            this.pnlPages.Controls.Add(page);
        }

        /// <summary>
        /// Controls are added with the fill panel first and the ribbon last. Docking lays out from
        /// the last-added control, so the ribbon and the navigation column take their space before
        /// the pages panel fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbon = new KryptonRibbon();
            this.pnlModulesNav = new Panel();
            this.pnlPages = new Panel();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.rbtnAddServer = NewButton("Add");
            this.rbtnModifyServer = NewButton("Modify");
            this.rbtnDelServer = NewButton("Delete");
            this.btnServerUp = NewButton("Up");
            this.btnServerDown = NewButton("Down");
            this.rbtnUsersList = NewButton("Users List");
            this.rbtnLogon = NewButton("Log On");
            this.rbtnLogoff = NewButton("Log Off");
            this.rbtnAddUser = NewButton("Add Staff");
            this.rbtnAddGuestUser = NewButton("Add Guest");
            this.rbtnModUser = NewButton("Modify");
            this.rbtnDelUser = NewButton("Delete");
            this.rbtnUSendDetails = NewButton("Server/login Details");
            this.rbBtnUploadFile = NewButton("Upload");
            this.rbBtnShareUploadFile = NewButton("Share");
            this.rbBtnUploadFileProperties = NewButton("Properties");
            this.rbBtnDeleteUploadFile = NewButton("Delete");
            this.rbBtnDownloadFile = NewButton("Download");
            this.rbBtnDownloadFilePin = NewButton("Download via PIN");
            this.rbBtnCancelDownload = NewButton("Cancel");
            this.rbBtnOpenFile = NewButton("Open");
            this.rbBtnFileProperties = NewButton("Properties");
            this.rbBtnShareDownloadFile = NewButton("Share");
            this.rbtnRefreshPanel = NewButton("Refresh");
            this.rbtnRefreshPanel.Click += new EventHandler(this.rbtnRefreshPanel_Click);
            this.rbtnPaymentFetchInvoice = NewButton("Fetch Invoice");
            this.rbtnPmtMakePaymentFullAmt = NewButton("Pay Full Amount");
            this.rbtnPmtMakePaymentOvrDueAmt = NewButton("Pay Overdue Amount");
            this.rbtnPmtMakePaymentSelAmt = NewButton("Pay Selected Amount");
            this.rbGrpPanel = AddGroup("Panel", true, rbtnRefreshPanel);
            this.KRGrpEditServers = AddGroup("Servers", false, rbtnAddServer, rbtnModifyServer, rbtnDelServer, btnServerUp, btnServerDown);
            this.KRGrpServerLogon = AddGroup("Server", false, rbtnUsersList, rbtnLogon, rbtnLogoff);
            this.rbGrpEditUsers = AddGroup("Users", false, rbtnAddUser, rbtnAddGuestUser, rbtnModUser, rbtnDelUser);
            this.rbGrpUsersEmails = AddGroup("Emails", false, rbtnUSendDetails);
            this.rbGrpUploads = AddGroup("Uploads", false, rbBtnUploadFile, rbBtnShareUploadFile, rbBtnUploadFileProperties, rbBtnDeleteUploadFile);
            this.rbGrpDownloadTransfer = AddGroup("Transfer", false, rbBtnDownloadFile, rbBtnDownloadFilePin, rbBtnCancelDownload);
            this.rbGrpDownloadedFiles = AddGroup("Files", false, rbBtnOpenFile, rbBtnFileProperties, rbBtnShareDownloadFile);
            this.rbGrpPayments = AddGroup("Payments", false, rbtnPaymentFetchInvoice, rbtnPmtMakePaymentFullAmt, rbtnPmtMakePaymentOvrDueAmt, rbtnPmtMakePaymentSelAmt);
            // 
            // pnlModulesNav
            // 
            this.pnlModulesNav.Dock = DockStyle.Left;
            this.pnlModulesNav.Name = "pnlModulesNav";
            this.pnlModulesNav.Width = 110;
            // 
            // pnlPages
            // 
            this.pnlPages.Dock = DockStyle.Fill;
            this.pnlPages.Name = "pnlPages";
            this._serversPanel = new KrServersPage();
            this._uploadsPage = new KrUploadsPage();
            this._downloadsPage = new KrDownloadsPage();
            AddModule("Servers", this._serversPanel);
            AddModule("Uploads", this._uploadsPage);
            AddModule("Downloads", this._downloadsPage);
            // 
            // frmMain
            // 
            this.ClientSize = new Size(1100, 720);
            this.Controls.Add(this.pnlPages);
            this.Controls.Add(this.pnlModulesNav);
            this.Controls.Add(this.ribbon);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Common.appShortName;
            this.ResumeLayout(false);
        }
    }
}
