namespace DALTENIA.KrypControls
{
    partial class KrDownloadsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KrDownloadsPage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlUploads = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlUploadsContainer = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.DGViewFiles = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.FileId = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colServerIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServerName = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FileName = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FileExt = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.FileSize = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.UploadedBy = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colUploadedOn = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerColumn();
            this.colDownloadProgress = new DALTENIA.KrypControls.DataGridViewProgressColumn();
            this.colDownloadStatus = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colOrgSizeBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlInvTitle = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.expGrid = new DALTENIA.KrypControls.ExpandButton();
            this.dottedLineControl1 = new DALTENIA.KrypControls.DottedLineControl();
            this.lblDownloadsTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.krSplt1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.pnlTransactionLog = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlTransactionLogContainer = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.DGVTransactionLog = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colTLTransType = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colTLTransDate = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerColumn();
            this.colTLInvoiceNum = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.kryptonDataGridViewTextBoxColumn10 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.kryptonDataGridViewTextBoxColumn11 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.kryptonDataGridViewTextBoxColumn12 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.kryptonDataGridViewTextBoxColumn13 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colTLRecvAmount = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.kryptonDataGridViewTextBoxColumn14 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTransactionLogTitle = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.expTransLog = new DALTENIA.KrypControls.ExpandButton();
            this.dottedLineControl2 = new DALTENIA.KrypControls.DottedLineControl();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlNotes = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlNotesContainer = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlNotesTxtBox = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnAddNote = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonSeparator();
            this.txtAddNote = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.pnlProgress = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlProgressContent = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.prgTransfer = new System.Windows.Forms.ProgressBar();
            this.lblProgressComplateLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblProgressPanelUploadSpeed = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblProgressCompleted = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressProgressStartedAt = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblProgressFileLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblProgressStartedAtLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressProgressFileName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressItemsRemaining = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressTotalItemsLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressCurrentItemNum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressCurrentItemNumLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressTotalItems = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblCompressItemsRemainingLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlProgressErr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnProgressErrRetry = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnProgressErrDelete = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtProgressErr = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblProgressHeading = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pnlNotesList = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnlNotesTitle = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.picServerStatus = new System.Windows.Forms.PictureBox();
            this.lblServerName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dottedLineControl4 = new DALTENIA.KrypControls.DottedLineControl();
            this.expNotes = new DALTENIA.KrypControls.ExpandButton();
            this.dottedLineControl3 = new DALTENIA.KrypControls.DottedLineControl();
            this.lblFileNotes = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.buttonSpecAny1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.buttonSpecAny2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            ((System.ComponentModel.ISupportInitialize)(this.krPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.krPanel.Panel)).BeginInit();
            this.krPanel.Panel.SuspendLayout();
            this.krPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUploads)).BeginInit();
            this.pnlUploads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUploadsContainer)).BeginInit();
            this.pnlUploadsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGViewFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInvTitle)).BeginInit();
            this.pnlInvTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1.Panel1)).BeginInit();
            this.krSplt1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1.Panel2)).BeginInit();
            this.krSplt1.Panel2.SuspendLayout();
            this.krSplt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLog)).BeginInit();
            this.pnlTransactionLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLogContainer)).BeginInit();
            this.pnlTransactionLogContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVTransactionLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLogTitle)).BeginInit();
            this.pnlTransactionLogTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).BeginInit();
            this.pnlNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesContainer)).BeginInit();
            this.pnlNotesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesTxtBox)).BeginInit();
            this.pnlNotesTxtBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).BeginInit();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgressContent)).BeginInit();
            this.pnlProgressContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgressErr)).BeginInit();
            this.pnlProgressErr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesTitle)).BeginInit();
            this.pnlNotesTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picServerStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // krPanel
            // 
            this.krPanel.Panel.Controls.Add(this.krSplt1);
            this.krPanel.Size = new System.Drawing.Size(654, 758);
            this.krPanel.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.krPanel.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            // 
            // pnlUploads
            // 
            this.pnlUploads.Controls.Add(this.pnlUploadsContainer);
            this.pnlUploads.Controls.Add(this.pnlInvTitle);
            this.pnlUploads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUploads.Location = new System.Drawing.Point(0, 0);
            this.pnlUploads.Name = "pnlUploads";
            this.pnlUploads.Size = new System.Drawing.Size(361, 756);
            this.pnlUploads.TabIndex = 1;
            // 
            // pnlUploadsContainer
            // 
            this.pnlUploadsContainer.AutoScroll = true;
            this.pnlUploadsContainer.Controls.Add(this.DGViewFiles);
            this.pnlUploadsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUploadsContainer.Location = new System.Drawing.Point(0, 28);
            this.pnlUploadsContainer.Name = "pnlUploadsContainer";
            this.pnlUploadsContainer.Size = new System.Drawing.Size(361, 728);
            this.pnlUploadsContainer.TabIndex = 8;
            // 
            // DGViewFiles
            // 
            this.DGViewFiles.AllowUserToAddRows = false;
            this.DGViewFiles.AllowUserToDeleteRows = false;
            this.DGViewFiles.AllowUserToResizeRows = false;
            this.DGViewFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileId,
            this.colServerIP,
            this.colServerName,
            this.FileName,
            this.FileExt,
            this.FileSize,
            this.UploadedBy,
            this.colUploadedOn,
            this.colDownloadProgress,
            this.colDownloadStatus,
            this.colOrgSizeBytes});
            this.DGViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGViewFiles.Location = new System.Drawing.Point(0, 0);
            this.DGViewFiles.MultiSelect = false;
            this.DGViewFiles.Name = "DGViewFiles";
            this.DGViewFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGViewFiles.Size = new System.Drawing.Size(361, 728);
            this.DGViewFiles.StateCommon.Background.Color1 = System.Drawing.Color.White;
            this.DGViewFiles.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.DGViewFiles.StateSelected.DataCell.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(205)))), ((int)(((byte)(240)))));
            this.DGViewFiles.TabIndex = 1;
            this.DGViewFiles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGViewFiles_CellDoubleClick);
            this.DGViewFiles.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGViewFiles_CellMouseDown);
            this.DGViewFiles.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGViewFiles_ColumnWidthChanged);
            this.DGViewFiles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGViewFiles_DataError);
            this.DGViewFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DGViewFiles_MouseClick);
            // 
            // FileId
            // 
            this.FileId.DataPropertyName = "FileId";
            this.FileId.HeaderText = "FileId";
            this.FileId.Name = "FileId";
            this.FileId.ReadOnly = true;
            this.FileId.Visible = false;
            this.FileId.Width = 100;
            // 
            // colServerIP
            // 
            this.colServerIP.DataPropertyName = "ServerIP";
            this.colServerIP.HeaderText = "ServerIP";
            this.colServerIP.Name = "colServerIP";
            this.colServerIP.ReadOnly = true;
            this.colServerIP.Visible = false;
            // 
            // colServerName
            // 
            this.colServerName.DataPropertyName = "ServerName";
            this.colServerName.HeaderText = "Server";
            this.colServerName.Name = "colServerName";
            this.colServerName.ReadOnly = true;
            this.colServerName.Width = 100;
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "File Name";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 100;
            // 
            // FileExt
            // 
            this.FileExt.DataPropertyName = "FileExt";
            this.FileExt.HeaderText = "Ext";
            this.FileExt.Name = "FileExt";
            this.FileExt.ReadOnly = true;
            this.FileExt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FileExt.Width = 48;
            // 
            // FileSize
            // 
            this.FileSize.DataPropertyName = "SizeKB";
            dataGridViewCellStyle2.Format = "###,###,###,###,###,###,###,### KB";
            dataGridViewCellStyle2.NullValue = null;
            this.FileSize.DefaultCellStyle = dataGridViewCellStyle2;
            this.FileSize.HeaderText = "Size";
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            this.FileSize.Width = 60;
            // 
            // UploadedBy
            // 
            this.UploadedBy.DataPropertyName = "UploadedBy";
            this.UploadedBy.HeaderText = "Uploaded By";
            this.UploadedBy.Name = "UploadedBy";
            this.UploadedBy.ReadOnly = true;
            this.UploadedBy.Width = 100;
            // 
            // colUploadedOn
            // 
            this.colUploadedOn.Checked = false;
            this.colUploadedOn.CustomFormat = "dd MMM yy";
            this.colUploadedOn.DataPropertyName = "UploadedOn";
            this.colUploadedOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.colUploadedOn.HeaderText = "Uploaded On";
            this.colUploadedOn.Name = "colUploadedOn";
            this.colUploadedOn.ReadOnly = true;
            this.colUploadedOn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUploadedOn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colUploadedOn.Width = 100;
            // 
            // colDownloadProgress
            // 
            this.colDownloadProgress.DataPropertyName = "DownloadPercent";
            this.colDownloadProgress.HeaderText = "Progress";
            this.colDownloadProgress.Name = "colDownloadProgress";
            this.colDownloadProgress.ProgressBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(255)))), ((int)(((byte)(168)))));
            this.colDownloadProgress.ReadOnly = true;
            this.colDownloadProgress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colDownloadProgress.Width = 55;
            // 
            // colDownloadStatus
            // 
            this.colDownloadStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDownloadStatus.DataPropertyName = "DownloadStatus";
            this.colDownloadStatus.HeaderText = "Download Status";
            this.colDownloadStatus.MinimumWidth = 180;
            this.colDownloadStatus.Name = "colDownloadStatus";
            this.colDownloadStatus.ReadOnly = true;
            this.colDownloadStatus.Width = 180;
            // 
            // colOrgSizeBytes
            // 
            this.colOrgSizeBytes.DataPropertyName = "OrgSizeBytes";
            this.colOrgSizeBytes.HeaderText = "OrgSizeBytes";
            this.colOrgSizeBytes.Name = "colOrgSizeBytes";
            this.colOrgSizeBytes.ReadOnly = true;
            this.colOrgSizeBytes.Visible = false;
            // 
            // pnlInvTitle
            // 
            this.pnlInvTitle.Controls.Add(this.expGrid);
            this.pnlInvTitle.Controls.Add(this.dottedLineControl1);
            this.pnlInvTitle.Controls.Add(this.lblDownloadsTitle);
            this.pnlInvTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInvTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlInvTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInvTitle.Name = "pnlInvTitle";
            this.pnlInvTitle.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlInvTitle.Size = new System.Drawing.Size(361, 28);
            this.pnlInvTitle.TabIndex = 7;
            // 
            // expGrid
            // 
            this.expGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expGrid.AutoSize = true;
            this.expGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.expGrid.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.expGrid.Location = new System.Drawing.Point(339, 5);
            this.expGrid.Name = "expGrid";
            this.expGrid.Size = new System.Drawing.Size(16, 16);
            this.expGrid.StateCheckedNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expGrid.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expGrid.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expGrid.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.expGrid.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2);
            this.expGrid.StateNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expGrid.StateTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expGrid.TabIndex = 53;
            this.expGrid.Values.Image = ((System.Drawing.Image)(resources.GetObject("expGrid.Values.Image")));
            this.expGrid.Values.Text = "";
            this.expGrid.Click += new System.EventHandler(this.expGrid_Click);
            // 
            // dottedLineControl1
            // 
            this.dottedLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dottedLineControl1.BackColor = System.Drawing.Color.Transparent;
            this.dottedLineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dottedLineControl1.Location = new System.Drawing.Point(7, 26);
            this.dottedLineControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dottedLineControl1.MinimumSize = new System.Drawing.Size(0, 1);
            this.dottedLineControl1.Name = "dottedLineControl1";
            this.dottedLineControl1.Size = new System.Drawing.Size(348, 2);
            this.dottedLineControl1.TabIndex = 52;
            this.dottedLineControl1.Visible = false;
            // 
            // lblDownloadsTitle
            // 
            this.lblDownloadsTitle.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lblDownloadsTitle.Location = new System.Drawing.Point(7, 3);
            this.lblDownloadsTitle.Name = "lblDownloadsTitle";
            this.lblDownloadsTitle.Size = new System.Drawing.Size(71, 20);
            this.lblDownloadsTitle.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.EllipsisCharacter;
            this.lblDownloadsTitle.TabIndex = 51;
            this.lblDownloadsTitle.Values.Text = "Downloads";
            // 
            // krSplt1
            // 
            this.krSplt1.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.krSplt1.Cursor = System.Windows.Forms.Cursors.Default;
            this.krSplt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.krSplt1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.krSplt1.Location = new System.Drawing.Point(0, 0);
            this.krSplt1.Name = "krSplt1";
            // 
            // krSplt1.Panel1
            // 
            this.krSplt1.Panel1.Controls.Add(this.pnlUploads);
            this.krSplt1.Panel1.Controls.Add(this.pnlTransactionLog);
            this.krSplt1.Panel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            // 
            // krSplt1.Panel2
            // 
            this.krSplt1.Panel2.Controls.Add(this.pnlNotes);
            this.krSplt1.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.krSplt1.Panel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.krSplt1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.krSplt1.Size = new System.Drawing.Size(652, 756);
            this.krSplt1.SplitterDistance = 361;
            this.krSplt1.SplitterWidth = 4;
            this.krSplt1.TabIndex = 8;
            this.krSplt1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.krSplt1_SplitterMoved);
            // 
            // pnlTransactionLog
            // 
            this.pnlTransactionLog.Controls.Add(this.pnlTransactionLogContainer);
            this.pnlTransactionLog.Controls.Add(this.pnlTransactionLogTitle);
            this.pnlTransactionLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTransactionLog.Location = new System.Drawing.Point(0, 0);
            this.pnlTransactionLog.Name = "pnlTransactionLog";
            this.pnlTransactionLog.Size = new System.Drawing.Size(361, 756);
            this.pnlTransactionLog.TabIndex = 2;
            // 
            // pnlTransactionLogContainer
            // 
            this.pnlTransactionLogContainer.Controls.Add(this.DGVTransactionLog);
            this.pnlTransactionLogContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTransactionLogContainer.Location = new System.Drawing.Point(0, 28);
            this.pnlTransactionLogContainer.Name = "pnlTransactionLogContainer";
            this.pnlTransactionLogContainer.Size = new System.Drawing.Size(361, 728);
            this.pnlTransactionLogContainer.TabIndex = 8;
            // 
            // DGVTransactionLog
            // 
            this.DGVTransactionLog.AllowUserToAddRows = false;
            this.DGVTransactionLog.AllowUserToDeleteRows = false;
            this.DGVTransactionLog.AllowUserToResizeRows = false;
            this.DGVTransactionLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTLTransType,
            this.colTLTransDate,
            this.colTLInvoiceNum,
            this.kryptonDataGridViewTextBoxColumn10,
            this.kryptonDataGridViewTextBoxColumn11,
            this.kryptonDataGridViewTextBoxColumn12,
            this.kryptonDataGridViewTextBoxColumn13,
            this.colTLRecvAmount,
            this.kryptonDataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn1});
            this.DGVTransactionLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGVTransactionLog.Location = new System.Drawing.Point(0, 0);
            this.DGVTransactionLog.MultiSelect = false;
            this.DGVTransactionLog.Name = "DGVTransactionLog";
            this.DGVTransactionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGVTransactionLog.Size = new System.Drawing.Size(361, 728);
            this.DGVTransactionLog.StateCommon.Background.Color1 = System.Drawing.Color.White;
            this.DGVTransactionLog.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.DGVTransactionLog.TabIndex = 2;
            // 
            // colTLTransType
            // 
            this.colTLTransType.DataPropertyName = "TranType";
            this.colTLTransType.HeaderText = "TransType";
            this.colTLTransType.Name = "colTLTransType";
            this.colTLTransType.ReadOnly = true;
            this.colTLTransType.Width = 100;
            // 
            // colTLTransDate
            // 
            this.colTLTransDate.Checked = false;
            this.colTLTransDate.CustomFormat = "dd MMM yyyy";
            this.colTLTransDate.DataPropertyName = "TranDate";
            this.colTLTransDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.colTLTransDate.HeaderText = "TransDate";
            this.colTLTransDate.Name = "colTLTransDate";
            this.colTLTransDate.ReadOnly = true;
            this.colTLTransDate.Width = 100;
            // 
            // colTLInvoiceNum
            // 
            this.colTLInvoiceNum.DataPropertyName = "MultiInvoiceId";
            this.colTLInvoiceNum.HeaderText = "InvoiceNumber";
            this.colTLInvoiceNum.Name = "colTLInvoiceNum";
            this.colTLInvoiceNum.ReadOnly = true;
            this.colTLInvoiceNum.Width = 100;
            // 
            // kryptonDataGridViewTextBoxColumn10
            // 
            this.kryptonDataGridViewTextBoxColumn10.DataPropertyName = "App";
            this.kryptonDataGridViewTextBoxColumn10.HeaderText = "Application";
            this.kryptonDataGridViewTextBoxColumn10.Name = "kryptonDataGridViewTextBoxColumn10";
            this.kryptonDataGridViewTextBoxColumn10.ReadOnly = true;
            this.kryptonDataGridViewTextBoxColumn10.Width = 100;
            // 
            // kryptonDataGridViewTextBoxColumn11
            // 
            this.kryptonDataGridViewTextBoxColumn11.DataPropertyName = "Service";
            this.kryptonDataGridViewTextBoxColumn11.HeaderText = "Service";
            this.kryptonDataGridViewTextBoxColumn11.Name = "kryptonDataGridViewTextBoxColumn11";
            this.kryptonDataGridViewTextBoxColumn11.ReadOnly = true;
            this.kryptonDataGridViewTextBoxColumn11.Width = 100;
            // 
            // kryptonDataGridViewTextBoxColumn12
            // 
            this.kryptonDataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.kryptonDataGridViewTextBoxColumn12.DataPropertyName = "Details";
            this.kryptonDataGridViewTextBoxColumn12.HeaderText = "Details";
            this.kryptonDataGridViewTextBoxColumn12.MinimumWidth = 80;
            this.kryptonDataGridViewTextBoxColumn12.Name = "kryptonDataGridViewTextBoxColumn12";
            this.kryptonDataGridViewTextBoxColumn12.ReadOnly = true;
            this.kryptonDataGridViewTextBoxColumn12.Width = 80;
            // 
            // kryptonDataGridViewTextBoxColumn13
            // 
            this.kryptonDataGridViewTextBoxColumn13.DataPropertyName = "AmountInvoiced";
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.kryptonDataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle3;
            this.kryptonDataGridViewTextBoxColumn13.HeaderText = "InvoiceAmount";
            this.kryptonDataGridViewTextBoxColumn13.Name = "kryptonDataGridViewTextBoxColumn13";
            this.kryptonDataGridViewTextBoxColumn13.ReadOnly = true;
            this.kryptonDataGridViewTextBoxColumn13.Width = 100;
            // 
            // colTLRecvAmount
            // 
            this.colTLRecvAmount.DataPropertyName = "AmountReceived";
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.colTLRecvAmount.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTLRecvAmount.HeaderText = "RecvAmount";
            this.colTLRecvAmount.Name = "colTLRecvAmount";
            this.colTLRecvAmount.ReadOnly = true;
            this.colTLRecvAmount.Width = 100;
            // 
            // kryptonDataGridViewTextBoxColumn14
            // 
            this.kryptonDataGridViewTextBoxColumn14.DataPropertyName = "Status";
            this.kryptonDataGridViewTextBoxColumn14.HeaderText = "Status";
            this.kryptonDataGridViewTextBoxColumn14.Name = "kryptonDataGridViewTextBoxColumn14";
            this.kryptonDataGridViewTextBoxColumn14.ReadOnly = true;
            this.kryptonDataGridViewTextBoxColumn14.Visible = false;
            this.kryptonDataGridViewTextBoxColumn14.Width = 100;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "InvoicePdf";
            this.dataGridViewTextBoxColumn1.HeaderText = "Pdf";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // pnlTransactionLogTitle
            // 
            this.pnlTransactionLogTitle.Controls.Add(this.expTransLog);
            this.pnlTransactionLogTitle.Controls.Add(this.dottedLineControl2);
            this.pnlTransactionLogTitle.Controls.Add(this.kryptonLabel1);
            this.pnlTransactionLogTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTransactionLogTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTransactionLogTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTransactionLogTitle.Name = "pnlTransactionLogTitle";
            this.pnlTransactionLogTitle.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlTransactionLogTitle.Size = new System.Drawing.Size(361, 28);
            this.pnlTransactionLogTitle.TabIndex = 7;
            // 
            // expTransLog
            // 
            this.expTransLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expTransLog.AutoSize = true;
            this.expTransLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.expTransLog.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.expTransLog.Location = new System.Drawing.Point(297, 5);
            this.expTransLog.Name = "expTransLog";
            this.expTransLog.Size = new System.Drawing.Size(58, 24);
            this.expTransLog.StateCheckedNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expTransLog.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expTransLog.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expTransLog.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.expTransLog.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2);
            this.expTransLog.StateNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expTransLog.StateTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expTransLog.TabIndex = 53;
            this.expTransLog.Text = "Button";
            this.expTransLog.Values.Image = ((System.Drawing.Image)(resources.GetObject("expTransLog.Values.Image")));
            // 
            // dottedLineControl2
            // 
            this.dottedLineControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dottedLineControl2.BackColor = System.Drawing.Color.Transparent;
            this.dottedLineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dottedLineControl2.Location = new System.Drawing.Point(7, 26);
            this.dottedLineControl2.Margin = new System.Windows.Forms.Padding(0);
            this.dottedLineControl2.MinimumSize = new System.Drawing.Size(0, 1);
            this.dottedLineControl2.Name = "dottedLineControl2";
            this.dottedLineControl2.Size = new System.Drawing.Size(348, 2);
            this.dottedLineControl2.TabIndex = 52;
            this.dottedLineControl2.Visible = false;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.kryptonLabel1.Location = new System.Drawing.Point(7, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(97, 20);
            this.kryptonLabel1.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.EllipsisCharacter;
            this.kryptonLabel1.TabIndex = 51;
            this.kryptonLabel1.Values.Text = "Transaction Log";
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.pnlNotesContainer);
            this.pnlNotes.Controls.Add(this.pnlNotesTitle);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlNotes.Size = new System.Drawing.Size(285, 756);
            this.pnlNotes.TabIndex = 0;
            // 
            // pnlNotesContainer
            // 
            this.pnlNotesContainer.Controls.Add(this.pnlNotesTxtBox);
            this.pnlNotesContainer.Controls.Add(this.pnlProgress);
            this.pnlNotesContainer.Controls.Add(this.pnlNotesList);
            this.pnlNotesContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotesContainer.Location = new System.Drawing.Point(0, 50);
            this.pnlNotesContainer.Name = "pnlNotesContainer";
            this.pnlNotesContainer.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlNotesContainer.Size = new System.Drawing.Size(285, 706);
            this.pnlNotesContainer.TabIndex = 9;
            // 
            // pnlNotesTxtBox
            // 
            this.pnlNotesTxtBox.Controls.Add(this.btnAddNote);
            this.pnlNotesTxtBox.Controls.Add(this.kryptonLabel2);
            this.pnlNotesTxtBox.Controls.Add(this.kryptonSeparator1);
            this.pnlNotesTxtBox.Controls.Add(this.txtAddNote);
            this.pnlNotesTxtBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNotesTxtBox.Location = new System.Drawing.Point(0, 564);
            this.pnlNotesTxtBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlNotesTxtBox.Name = "pnlNotesTxtBox";
            this.pnlNotesTxtBox.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlNotesTxtBox.Size = new System.Drawing.Size(285, 142);
            this.pnlNotesTxtBox.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.pnlNotesTxtBox.TabIndex = 1;
            // 
            // btnAddNote
            // 
            this.btnAddNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNote.Location = new System.Drawing.Point(241, 26);
            this.btnAddNote.Name = "btnAddNote";
            this.btnAddNote.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
            this.btnAddNote.Size = new System.Drawing.Size(37, 32);
            this.btnAddNote.StateCommon.Back.Image = global::DALTENIA.Properties.Resources.ArrUp37x32;
            this.btnAddNote.StatePressed.Back.Image = global::DALTENIA.Properties.Resources.ArrUp37x32_darkBg;
            this.btnAddNote.TabIndex = 5;
            this.btnAddNote.Values.Text = "";
            this.btnAddNote.Click += new System.EventHandler(this.btnAddNote_Click);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(2, 6);
            this.kryptonLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(65, 18);
            this.kryptonLabel2.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.kryptonLabel2.TabIndex = 4;
            this.kryptonLabel2.Values.Text = "Add a note";
            // 
            // kryptonSeparator1
            // 
            this.kryptonSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonSeparator1.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlToolTip;
            this.kryptonSeparator1.Location = new System.Drawing.Point(0, 0);
            this.kryptonSeparator1.Name = "kryptonSeparator1";
            this.kryptonSeparator1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.kryptonSeparator1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.LowProfile;
            this.kryptonSeparator1.Size = new System.Drawing.Size(285, 5);
            this.kryptonSeparator1.SplitterWidth = 20;
            this.kryptonSeparator1.StateCommon.Separator.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(228)))));
            this.kryptonSeparator1.StateCommon.Separator.Back.ColorAngle = 1F;
            this.kryptonSeparator1.StateCommon.Separator.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(175)))), ((int)(((byte)(182)))));
            this.kryptonSeparator1.StateCommon.Separator.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(175)))), ((int)(((byte)(182)))));
            this.kryptonSeparator1.StateCommon.Separator.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.kryptonSeparator1.StateCommon.Separator.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kryptonSeparator1.StateCommon.Separator.Border.Rounding = 1;
            this.kryptonSeparator1.StateCommon.Separator.Border.Width = 1;
            this.kryptonSeparator1.TabIndex = 3;
            // 
            // txtAddNote
            // 
            this.txtAddNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddNote.Location = new System.Drawing.Point(3, 26);
            this.txtAddNote.Multiline = true;
            this.txtAddNote.Name = "txtAddNote";
            this.txtAddNote.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
            this.txtAddNote.Size = new System.Drawing.Size(231, 110);
            this.txtAddNote.TabIndex = 0;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgress.Controls.Add(this.pnlProgressContent);
            this.pnlProgress.Controls.Add(this.pnlProgressErr);
            this.pnlProgress.Controls.Add(this.lblProgressHeading);
            this.pnlProgress.Location = new System.Drawing.Point(0, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlProgress.Size = new System.Drawing.Size(286, 558);
            this.pnlProgress.TabIndex = 1;
            // 
            // pnlProgressContent
            // 
            this.pnlProgressContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgressContent.Controls.Add(this.progressBar2);
            this.pnlProgressContent.Controls.Add(this.prgTransfer);
            this.pnlProgressContent.Controls.Add(this.lblProgressComplateLbl);
            this.pnlProgressContent.Controls.Add(this.lblProgressPanelUploadSpeed);
            this.pnlProgressContent.Controls.Add(this.lblProgressCompleted);
            this.pnlProgressContent.Controls.Add(this.lblCompressProgressStartedAt);
            this.pnlProgressContent.Controls.Add(this.lblProgressFileLbl);
            this.pnlProgressContent.Controls.Add(this.lblProgressStartedAtLbl);
            this.pnlProgressContent.Controls.Add(this.lblCompressProgressFileName);
            this.pnlProgressContent.Controls.Add(this.lblCompressItemsRemaining);
            this.pnlProgressContent.Controls.Add(this.lblCompressTotalItemsLbl);
            this.pnlProgressContent.Controls.Add(this.lblCompressCurrentItemNum);
            this.pnlProgressContent.Controls.Add(this.lblCompressCurrentItemNumLbl);
            this.pnlProgressContent.Controls.Add(this.lblCompressTotalItems);
            this.pnlProgressContent.Controls.Add(this.lblCompressItemsRemainingLbl);
            this.pnlProgressContent.Location = new System.Drawing.Point(4, 28);
            this.pnlProgressContent.Name = "pnlProgressContent";
            this.pnlProgressContent.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlProgressContent.Size = new System.Drawing.Size(279, 180);
            this.pnlProgressContent.TabIndex = 22;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar2.Location = new System.Drawing.Point(15, 109);
            this.progressBar2.Maximum = 1;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(230, 9);
            this.progressBar2.Step = 1;
            this.progressBar2.TabIndex = 21;
            this.progressBar2.Visible = false;
            // 
            // prgTransfer
            // 
            this.prgTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgTransfer.Location = new System.Drawing.Point(3, 5);
            this.prgTransfer.Name = "prgTransfer";
            this.prgTransfer.Size = new System.Drawing.Size(271, 15);
            this.prgTransfer.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgTransfer.TabIndex = 7;
            // 
            // lblProgressComplateLbl
            // 
            this.lblProgressComplateLbl.Location = new System.Drawing.Point(5, 31);
            this.lblProgressComplateLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressComplateLbl.Name = "lblProgressComplateLbl";
            this.lblProgressComplateLbl.Size = new System.Drawing.Size(77, 20);
            this.lblProgressComplateLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressComplateLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblProgressComplateLbl.TabIndex = 8;
            this.lblProgressComplateLbl.Values.Text = "Completed:";
            this.lblProgressComplateLbl.Visible = false;
            // 
            // lblProgressPanelUploadSpeed
            // 
            this.lblProgressPanelUploadSpeed.Location = new System.Drawing.Point(52, 71);
            this.lblProgressPanelUploadSpeed.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressPanelUploadSpeed.Name = "lblProgressPanelUploadSpeed";
            this.lblProgressPanelUploadSpeed.Size = new System.Drawing.Size(35, 20);
            this.lblProgressPanelUploadSpeed.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressPanelUploadSpeed.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressPanelUploadSpeed.TabIndex = 20;
            this.lblProgressPanelUploadSpeed.Values.Text = "0 KB";
            this.lblProgressPanelUploadSpeed.Visible = false;
            // 
            // lblProgressCompleted
            // 
            this.lblProgressCompleted.Location = new System.Drawing.Point(78, 30);
            this.lblProgressCompleted.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressCompleted.Name = "lblProgressCompleted";
            this.lblProgressCompleted.Size = new System.Drawing.Size(28, 20);
            this.lblProgressCompleted.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressCompleted.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblProgressCompleted.TabIndex = 9;
            this.lblProgressCompleted.Values.Text = "0%";
            this.lblProgressCompleted.Visible = false;
            // 
            // lblCompressProgressStartedAt
            // 
            this.lblCompressProgressStartedAt.Location = new System.Drawing.Point(68, 54);
            this.lblCompressProgressStartedAt.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressProgressStartedAt.Name = "lblCompressProgressStartedAt";
            this.lblCompressProgressStartedAt.Size = new System.Drawing.Size(40, 20);
            this.lblCompressProgressStartedAt.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressProgressStartedAt.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressProgressStartedAt.TabIndex = 19;
            this.lblCompressProgressStartedAt.Values.Text = "00:00";
            this.lblCompressProgressStartedAt.Visible = false;
            // 
            // lblProgressFileLbl
            // 
            this.lblProgressFileLbl.Location = new System.Drawing.Point(10, 71);
            this.lblProgressFileLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressFileLbl.Name = "lblProgressFileLbl";
            this.lblProgressFileLbl.Size = new System.Drawing.Size(32, 20);
            this.lblProgressFileLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressFileLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressFileLbl.TabIndex = 10;
            this.lblProgressFileLbl.Values.Text = "File:";
            this.lblProgressFileLbl.Visible = false;
            // 
            // lblProgressStartedAtLbl
            // 
            this.lblProgressStartedAtLbl.Location = new System.Drawing.Point(9, 54);
            this.lblProgressStartedAtLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressStartedAtLbl.Name = "lblProgressStartedAtLbl";
            this.lblProgressStartedAtLbl.Size = new System.Drawing.Size(66, 20);
            this.lblProgressStartedAtLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressStartedAtLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressStartedAtLbl.TabIndex = 18;
            this.lblProgressStartedAtLbl.Values.Text = "Started at:";
            this.lblProgressStartedAtLbl.Visible = false;
            // 
            // lblCompressProgressFileName
            // 
            this.lblCompressProgressFileName.Location = new System.Drawing.Point(39, 71);
            this.lblCompressProgressFileName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressProgressFileName.Name = "lblCompressProgressFileName";
            this.lblCompressProgressFileName.Size = new System.Drawing.Size(86, 20);
            this.lblCompressProgressFileName.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressProgressFileName.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressProgressFileName.TabIndex = 11;
            this.lblCompressProgressFileName.Values.Text = "filename.docx";
            this.lblCompressProgressFileName.Visible = false;
            // 
            // lblCompressItemsRemaining
            // 
            this.lblCompressItemsRemaining.Location = new System.Drawing.Point(105, 139);
            this.lblCompressItemsRemaining.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressItemsRemaining.Name = "lblCompressItemsRemaining";
            this.lblCompressItemsRemaining.Size = new System.Drawing.Size(17, 20);
            this.lblCompressItemsRemaining.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressItemsRemaining.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressItemsRemaining.TabIndex = 17;
            this.lblCompressItemsRemaining.Values.Text = "0";
            this.lblCompressItemsRemaining.Visible = false;
            // 
            // lblCompressTotalItemsLbl
            // 
            this.lblCompressTotalItemsLbl.Location = new System.Drawing.Point(10, 121);
            this.lblCompressTotalItemsLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressTotalItemsLbl.Name = "lblCompressTotalItemsLbl";
            this.lblCompressTotalItemsLbl.Size = new System.Drawing.Size(74, 20);
            this.lblCompressTotalItemsLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressTotalItemsLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressTotalItemsLbl.TabIndex = 12;
            this.lblCompressTotalItemsLbl.Values.Text = "Total Items:";
            this.lblCompressTotalItemsLbl.Visible = false;
            // 
            // lblCompressCurrentItemNum
            // 
            this.lblCompressCurrentItemNum.Location = new System.Drawing.Point(83, 88);
            this.lblCompressCurrentItemNum.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressCurrentItemNum.Name = "lblCompressCurrentItemNum";
            this.lblCompressCurrentItemNum.Size = new System.Drawing.Size(17, 20);
            this.lblCompressCurrentItemNum.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressCurrentItemNum.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressCurrentItemNum.TabIndex = 16;
            this.lblCompressCurrentItemNum.Values.Text = "0";
            this.lblCompressCurrentItemNum.Visible = false;
            // 
            // lblCompressCurrentItemNumLbl
            // 
            this.lblCompressCurrentItemNumLbl.Location = new System.Drawing.Point(10, 88);
            this.lblCompressCurrentItemNumLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressCurrentItemNumLbl.Name = "lblCompressCurrentItemNumLbl";
            this.lblCompressCurrentItemNumLbl.Size = new System.Drawing.Size(82, 20);
            this.lblCompressCurrentItemNumLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressCurrentItemNumLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressCurrentItemNumLbl.TabIndex = 13;
            this.lblCompressCurrentItemNumLbl.Values.Text = "Current Item:";
            this.lblCompressCurrentItemNumLbl.Visible = false;
            // 
            // lblCompressTotalItems
            // 
            this.lblCompressTotalItems.Location = new System.Drawing.Point(79, 121);
            this.lblCompressTotalItems.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressTotalItems.Name = "lblCompressTotalItems";
            this.lblCompressTotalItems.Size = new System.Drawing.Size(17, 20);
            this.lblCompressTotalItems.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressTotalItems.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressTotalItems.TabIndex = 15;
            this.lblCompressTotalItems.Values.Text = "0";
            this.lblCompressTotalItems.Visible = false;
            // 
            // lblCompressItemsRemainingLbl
            // 
            this.lblCompressItemsRemainingLbl.Location = new System.Drawing.Point(10, 139);
            this.lblCompressItemsRemainingLbl.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblCompressItemsRemainingLbl.Name = "lblCompressItemsRemainingLbl";
            this.lblCompressItemsRemainingLbl.Size = new System.Drawing.Size(104, 20);
            this.lblCompressItemsRemainingLbl.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblCompressItemsRemainingLbl.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressItemsRemainingLbl.TabIndex = 14;
            this.lblCompressItemsRemainingLbl.Values.Text = "Items Remaining:";
            this.lblCompressItemsRemainingLbl.Visible = false;
            // 
            // pnlProgressErr
            // 
            this.pnlProgressErr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgressErr.Controls.Add(this.btnProgressErrRetry);
            this.pnlProgressErr.Controls.Add(this.btnProgressErrDelete);
            this.pnlProgressErr.Controls.Add(this.txtProgressErr);
            this.pnlProgressErr.Location = new System.Drawing.Point(4, 226);
            this.pnlProgressErr.Name = "pnlProgressErr";
            this.pnlProgressErr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlProgressErr.Size = new System.Drawing.Size(279, 167);
            this.pnlProgressErr.TabIndex = 21;
            this.pnlProgressErr.Visible = false;
            // 
            // btnProgressErrRetry
            // 
            this.btnProgressErrRetry.Location = new System.Drawing.Point(79, 139);
            this.btnProgressErrRetry.Name = "btnProgressErrRetry";
            this.btnProgressErrRetry.Size = new System.Drawing.Size(69, 25);
            this.btnProgressErrRetry.TabIndex = 3;
            this.btnProgressErrRetry.Values.Text = "Retry";
            // 
            // btnProgressErrDelete
            // 
            this.btnProgressErrDelete.Location = new System.Drawing.Point(5, 139);
            this.btnProgressErrDelete.Name = "btnProgressErrDelete";
            this.btnProgressErrDelete.Size = new System.Drawing.Size(69, 25);
            this.btnProgressErrDelete.TabIndex = 2;
            this.btnProgressErrDelete.Values.Text = "Delete";
            // 
            // txtProgressErr
            // 
            this.txtProgressErr.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtProgressErr.Location = new System.Drawing.Point(0, 0);
            this.txtProgressErr.Multiline = true;
            this.txtProgressErr.Name = "txtProgressErr";
            this.txtProgressErr.ReadOnly = true;
            this.txtProgressErr.Size = new System.Drawing.Size(279, 133);
            this.txtProgressErr.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.txtProgressErr.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txtProgressErr.TabIndex = 1;
            // 
            // lblProgressHeading
            // 
            this.lblProgressHeading.Location = new System.Drawing.Point(3, 6);
            this.lblProgressHeading.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.lblProgressHeading.Name = "lblProgressHeading";
            this.lblProgressHeading.Size = new System.Drawing.Size(82, 20);
            this.lblProgressHeading.StateNormal.ShortText.Color1 = System.Drawing.Color.Black;
            this.lblProgressHeading.StateNormal.ShortText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblProgressHeading.TabIndex = 6;
            this.lblProgressHeading.Values.Text = "Initializing...";
            // 
            // pnlNotesList
            // 
            this.pnlNotesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNotesList.AutoScroll = true;
            this.pnlNotesList.Location = new System.Drawing.Point(0, 0);
            this.pnlNotesList.Name = "pnlNotesList";
            this.pnlNotesList.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlNotesList.Size = new System.Drawing.Size(286, 558);
            this.pnlNotesList.TabIndex = 0;
            // 
            // pnlNotesTitle
            // 
            this.pnlNotesTitle.Controls.Add(this.picServerStatus);
            this.pnlNotesTitle.Controls.Add(this.lblServerName);
            this.pnlNotesTitle.Controls.Add(this.dottedLineControl4);
            this.pnlNotesTitle.Controls.Add(this.expNotes);
            this.pnlNotesTitle.Controls.Add(this.dottedLineControl3);
            this.pnlNotesTitle.Controls.Add(this.lblFileNotes);
            this.pnlNotesTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotesTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlNotesTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNotesTitle.Name = "pnlNotesTitle";
            this.pnlNotesTitle.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnlNotesTitle.Size = new System.Drawing.Size(285, 50);
            this.pnlNotesTitle.TabIndex = 8;
            // 
            // picServerStatus
            // 
            this.picServerStatus.Image = global::DALTENIA.Properties.Resources.LightGreenTrans;
            this.picServerStatus.Location = new System.Drawing.Point(3, 27);
            this.picServerStatus.Name = "picServerStatus";
            this.picServerStatus.Size = new System.Drawing.Size(16, 16);
            this.picServerStatus.TabIndex = 58;
            this.picServerStatus.TabStop = false;
            this.picServerStatus.Visible = false;
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(16, 26);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(64, 20);
            this.lblServerName.TabIndex = 57;
            this.lblServerName.Values.Text = "UK Server";
            // 
            // dottedLineControl4
            // 
            this.dottedLineControl4.BackColor = System.Drawing.Color.Transparent;
            this.dottedLineControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dottedLineControl4.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dottedLineControl4.Location = new System.Drawing.Point(0, 48);
            this.dottedLineControl4.Margin = new System.Windows.Forms.Padding(0);
            this.dottedLineControl4.MinimumSize = new System.Drawing.Size(0, 1);
            this.dottedLineControl4.Name = "dottedLineControl4";
            this.dottedLineControl4.Size = new System.Drawing.Size(285, 2);
            this.dottedLineControl4.TabIndex = 54;
            // 
            // expNotes
            // 
            this.expNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expNotes.AutoSize = true;
            this.expNotes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.expNotes.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.expNotes.Location = new System.Drawing.Point(263, 5);
            this.expNotes.Name = "expNotes";
            this.expNotes.Size = new System.Drawing.Size(16, 16);
            this.expNotes.StateCheckedNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expNotes.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expNotes.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expNotes.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.expNotes.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2);
            this.expNotes.StateNormal.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.expNotes.StateTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(231)))));
            this.expNotes.TabIndex = 53;
            this.expNotes.Values.Image = ((System.Drawing.Image)(resources.GetObject("expNotes.Values.Image")));
            this.expNotes.Values.Text = "";
            this.expNotes.Click += new System.EventHandler(this.expNotes_Click);
            // 
            // dottedLineControl3
            // 
            this.dottedLineControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dottedLineControl3.BackColor = System.Drawing.Color.Transparent;
            this.dottedLineControl3.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dottedLineControl3.Location = new System.Drawing.Point(7, 26);
            this.dottedLineControl3.Margin = new System.Windows.Forms.Padding(0);
            this.dottedLineControl3.MinimumSize = new System.Drawing.Size(0, 1);
            this.dottedLineControl3.Name = "dottedLineControl3";
            this.dottedLineControl3.Size = new System.Drawing.Size(272, 2);
            this.dottedLineControl3.TabIndex = 52;
            this.dottedLineControl3.Visible = false;
            // 
            // lblFileNotes
            // 
            this.lblFileNotes.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lblFileNotes.Location = new System.Drawing.Point(-1, 3);
            this.lblFileNotes.Name = "lblFileNotes";
            this.lblFileNotes.Size = new System.Drawing.Size(65, 20);
            this.lblFileNotes.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.EllipsisCharacter;
            this.lblFileNotes.TabIndex = 51;
            this.lblFileNotes.Values.Text = "File Notes";
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Text = "...";
            this.buttonSpecAny1.UniqueName = "11EBCEA6EE5443F7C58AA6B1A0B605A6";
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.UniqueName = "B10F62B25F5E4BB882AB50EF6E650E02";
            // 
            // KrDownloadsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KrDownloadsPage";
            this.Size = new System.Drawing.Size(654, 758);
            this.Resize += new System.EventHandler(this.KrDownloadsPage_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.krPanel.Panel)).EndInit();
            this.krPanel.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.krPanel)).EndInit();
            this.krPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlUploads)).EndInit();
            this.pnlUploads.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlUploadsContainer)).EndInit();
            this.pnlUploadsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGViewFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInvTitle)).EndInit();
            this.pnlInvTitle.ResumeLayout(false);
            this.pnlInvTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1.Panel1)).EndInit();
            this.krSplt1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1.Panel2)).EndInit();
            this.krSplt1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.krSplt1)).EndInit();
            this.krSplt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLog)).EndInit();
            this.pnlTransactionLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLogContainer)).EndInit();
            this.pnlTransactionLogContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGVTransactionLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTransactionLogTitle)).EndInit();
            this.pnlTransactionLogTitle.ResumeLayout(false);
            this.pnlTransactionLogTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).EndInit();
            this.pnlNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesContainer)).EndInit();
            this.pnlNotesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesTxtBox)).EndInit();
            this.pnlNotesTxtBox.ResumeLayout(false);
            this.pnlNotesTxtBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgress)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgressContent)).EndInit();
            this.pnlProgressContent.ResumeLayout(false);
            this.pnlProgressContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProgressErr)).EndInit();
            this.pnlProgressErr.ResumeLayout(false);
            this.pnlProgressErr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotesTitle)).EndInit();
            this.pnlNotesTitle.ResumeLayout(false);
            this.pnlNotesTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picServerStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlUploads;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlInvTitle;
        private ExpandButton expGrid;
        private DottedLineControl dottedLineControl1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDownloadsTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlUploadsContainer;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer krSplt1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlTransactionLog;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlTransactionLogContainer;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlTransactionLogTitle;
        private ExpandButton expTransLog;
        private DottedLineControl dottedLineControl2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView DGVTransactionLog;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colTLTransType;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerColumn colTLTransDate;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colTLInvoiceNum;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn kryptonDataGridViewTextBoxColumn10;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn kryptonDataGridViewTextBoxColumn11;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn kryptonDataGridViewTextBoxColumn12;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn kryptonDataGridViewTextBoxColumn13;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colTLRecvAmount;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn kryptonDataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotesTitle;
        private ExpandButton expNotes;
        private DottedLineControl dottedLineControl3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblFileNotes;
        private DottedLineControl dottedLineControl4;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotesContainer;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotesList;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlNotesTxtBox;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtAddNote;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView DGViewFiles;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny2;
        private System.Windows.Forms.PictureBox picServerStatus;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblServerName;
        
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlProgress;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlProgressContent;
        private System.Windows.Forms.ProgressBar prgTransfer;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressComplateLbl;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressPanelUploadSpeed;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressCompleted;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressProgressStartedAt;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressFileLbl;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressStartedAtLbl;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressProgressFileName;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressItemsRemaining;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressTotalItemsLbl;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressCurrentItemNum;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressCurrentItemNumLbl;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressTotalItems;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblCompressItemsRemainingLbl;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnlProgressErr;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnProgressErrRetry;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnProgressErrDelete;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtProgressErr;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblProgressHeading;
        private System.Windows.Forms.ProgressBar progressBar2;
       
        private ComponentFactory.Krypton.Toolkit.KryptonSeparator kryptonSeparator1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddNote;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colServerIP;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colServerName;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileName;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileExt;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn FileSize;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn UploadedBy;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerColumn colUploadedOn;
        private DataGridViewProgressColumn colDownloadProgress;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colDownloadStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrgSizeBytes;
        
    }
}
