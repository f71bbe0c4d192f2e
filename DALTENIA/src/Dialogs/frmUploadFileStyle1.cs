using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DALTENIA;
using DALTENIA.DAC;
using DALTENIA.Dialogs;
using DALTENIA.Properties;
using ComponentFactory.Krypton.Toolkit;
namespace DALTENIA.Dialogs
{
	/// <summary>
	/// Upload dialog that collects the files and folders, the name to upload them as, the server,
	/// who may download, notes and extra options. Callers read the choices through the internal
	/// properties after OK.
	/// </summary>
	public class frmUploadFileStyle1 : DALTENIA.Dialogs.DialogBase
	{
		/// <summary>
		/// Static, so it is shared by all instances. The constructor clears it and
		/// InitTblSelectedUsers points it at this dialog's contacts list.
		/// </summary>
		internal static ListBox.ObjectCollection FrmSelGroups_Users;

		private long sizeOfAllFilesInBytes;

		private BackgroundWorker filesWorker;

		internal List<string> _filesLst;

		/// <summary>
		/// Static, with columns UserId (unique) and UserName. Each new dialog clears it, and
		/// RefreshUsersList rebuilds the contacts list from it.
		/// </summary>
		internal static DataTable TblSelectedUsers;

		private System.ComponentModel.IContainer components;
		private KryptonButton btnCancel;
		private KryptonButton btnSave;
		private KryptonPanel pnlMain;
		private KryptonPanel pnlNotes;
		private KryptonPanel pnlAdditional;
		private KryptonLinkLabel lnkMain;
		private KryptonLinkLabel lnkNotes;
		private KryptonLinkLabel lnkAdditional;
		private KryptonLabel lblFilesGridTitle;
		private KryptonDataGridView grdFiles;
		private KryptonLabel kryptonLabel2;
		private KryptonTextBox txtUploadFileName;
		private KryptonTextBox txtUploadFileExt;
		private KryptonLabel kryptonLabel3;
		private KryptonLabel kryptonLabel4;
		private KryptonPanel pnlRdoGrp;
		private KryptonRadioButton rdoJustMe;
		private KryptonRadioButton rdoSelContactsOnly;
		private KryptonRadioButton rdoSelContactsOrPin;
		private KryptonLabel lblPin;
		private KryptonLabel kryptonLabel5;
		private KryptonLinkLabel lnkAddContactsToList;
		private KryptonListBox lstUsers;
		private KryptonLabel kryptonLabel7;
		private KryptonPanel pnlPin;
		private KryptonLabel kryptonLabel8;
		private KryptonComboBox cmbServer;
		private KryptonTextBox txtNotes;
		private KryptonCheckBox chkAdd_PassProtect;
		private KryptonLabel kryptonLabel9;
		private KryptonCheckBox chkAdd_SendEmailToContacts;
		private KryptonTextBox txtAdd_Password;
		private KryptonCheckBox chkAdd_EmailMe;
		private KryptonLabel chkAdd_PassProtectFile;
		private KryptonLinkLabel lnkAddFiles;
		private System.Windows.Forms.DataGridViewImageColumn FileIcon;
		private KryptonDataGridViewTextBoxColumn FileName;
		private KryptonDataGridViewTextBoxColumn FileType;
		private KryptonDataGridViewTextBoxColumn FileSize;
		private KryptonDataGridViewTextBoxColumn DateModified;
		private KryptonDataGridViewTextBoxColumn FullPath;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
		private KryptonButton kryptonButton1;

		internal long SizeOfAllFilesInBytes
		{
			get { return this.sizeOfAllFilesInBytes; }
		}

		internal string ServerIP
		{
			get
			{
				try
				{
					// Any failure, including having no selected server, gives "". Other code
					// treats "" as no server.
					return ((DALTENIA.Dialogs.frmListBase.ListItem)cmbServer.SelectedItem).Value.ToString();
				}
				catch
				{
					return "";
				}
			}
		}

		internal string ServerName
		{
			get
			{
				try
				{
					return ((DALTENIA.Dialogs.frmListBase.ListItem)cmbServer.SelectedItem).Text.ToString();
				}
				catch
				{
					return "";
				}
			}
		}

		internal string AccessPin
		{
			// Holds "Getting pin.." while the request runs. It is "" when the fetch failed or no
			// server is online.
			get { return lblPin.Text.Trim(); }
		}

		internal string FileName_DB
		{
			get { return txtUploadFileName.Text.Trim(); }
		}
		internal string FileExt_DB
		{
			get { return txtUploadFileExt.Text.Trim(); }
		}

		internal string UploadPassword
		{
			get { return txtAdd_Password.Text.Trim(); }
		}


		internal bool SendEmailToContacts
		{
			get { return chkAdd_SendEmailToContacts.Checked; }
		}

		internal bool SendEmailOnNote
		{
			get { return chkAdd_EmailMe.Checked; }
		}

		/// <summary>
		/// The contacts-or-pin option wins over just me. When neither is checked, access is
		/// contacts only.
		/// </summary>
		internal Common.FileAccessTypes AccessType
		{
			get
			{
				if (rdoSelContactsOrPin.Checked)
					return Common.FileAccessTypes.ContactsOrPin;

				if (rdoJustMe.Checked)
					return Common.FileAccessTypes.Owner;

				else
					return Common.FileAccessTypes.Contacts;
			}
		}

		internal string UserNote
		{
			get
			{
				// Notes that are only whitespace count as empty. Any other notes are returned
				// untrimmed.
				if (txtNotes.Text.Trim() != "")
					return txtNotes.Text;
				else
					return "";
			}
		}

		public frmUploadFileStyle1(List<string> filesLst)
			: base()
		{
			InitializeComponent();

			// Static members left by an earlier dialog are cleared so this one starts with no old
			// selection.
			if (TblSelectedUsers != null)
			{
				TblSelectedUsers = null;
			}
			if (FrmSelGroups_Users != null)
			{
				FrmSelGroups_Users = null;
			}

			sizeOfAllFilesInBytes = 0;

			_filesLst = filesLst;

			LoadDefaults();
		}

		private void InitTblSelectedUsers()
		{
			DataColumn dc = new DataColumn("UserId");
			// Unique, so the same user cannot be listed twice. Adding a duplicate UserId throws.
			dc.Unique = true;
			DataColumn dc1 = new DataColumn("UserName");

			TblSelectedUsers = new DataTable();
			TblSelectedUsers.Columns.Add(dc);
			TblSelectedUsers.Columns.Add(dc1);

			if (ServerIP == "")
				return;

			string strUsername = "";
			int intUserId = 0;

			// The servers row for this address supplies the signed-in user, who starts as the only
			// selected contact. The break keeps just the first match.
			DataRow[] drUsers = Common.TblServers.Select("ServerIP='" + ServerIP + "'");
			foreach (DataRow dr in drUsers)
			{
				strUsername = dr["Username"].ToString();
				intUserId = int.Parse(dr["UserId"].ToString());

				TblSelectedUsers.Rows.Add(intUserId, strUsername);

				DALTENIA.Dialogs.frmListBase.ListItem li = new frmListBase.ListItem(strUsername, intUserId, true);

				FrmSelGroups_Users = this.lstUsers.Items;
				break;
			}
		}

		private void LoadDefaults()
		{
			// BindServersCmb must run before GetNewPin and InitTblSelectedUsers, because both read
			// ServerIP. GetNewPin also depends on the link state that BindServersCmb sets.
			MakeFilesGrid();
			BindServersCmb();
			GetNewPin();
			InitTblSelectedUsers();
			RefreshUsersList();
		}

		private void GetNewPin()
		{
			// Disposing at the end of the using block does not stop the work. Completion still
			// sets the label later.
			using (BackgroundWorker bw = new BackgroundWorker())
			{
				bw.DoWork += (s, e) =>
				{
					string strIP = e.Argument.ToString();

					Servers server = (Servers)frmMain.instance.HT_Servers[strIP];
					// Runs off the UI thread. A server error gives an empty pin instead of a
					// message.
					string strPin = server.GetNewPin();

					if (server.ErrorMessage == "")
					{
						e.Result = strPin;
					}
					else
					{
						e.Result = "";
					}
				};
				bw.RunWorkerCompleted += (s, e) =>
				{
					// Raised on the thread that started the worker, so the label can be set
					// directly.
					this.lblPin.Text = e.Result.ToString();
				};
				// The link is disabled only when no server is online. In that case no pin is
				// requested and the label is cleared.
				if (lnkAddContactsToList.Enabled)
				{
					string strIP = ServerIP;
					lblPin.Text = "Getting pin..";
					bw.RunWorkerAsync(strIP);
				}
				else
				{
					lblPin.Text = "";
				}
			}
		}

		private void MakeFilesGrid()
		{
			using (BackgroundWorker worker = new BackgroundWorker())
			{
				#region "Do Work"
				int index = 0;
				long filesSize = 0;
				// The worker reads a copy, so files added or removed while it runs do not change
				// this pass.
				List<string> files = new List<string>(_filesLst);
				string dbFileNameWithoutExt = "";
				string dbFileExt = "";
				grdFiles.Rows.Clear();
				txtUploadFileExt.Text = txtUploadFileName.Text = "";
				sizeOfAllFilesInBytes = 0;
				worker.WorkerReportsProgress = true;
				worker.DoWork += (s, e) =>
				{
					// Sized for every path. Paths that no longer exist are skipped, and the array
					// is trimmed to index afterwards.
					DataGridViewRow[] rows = new DataGridViewRow[files.Count];
					foreach (string fil in files)
					{
						bool fileIsFolder = Directory.Exists(fil);
						bool fileExists = File.Exists(fil);
						if (fileIsFolder || fileExists)
						{
							// Rows are built off the UI thread and added to the grid only on
							// completion.
							DataGridViewRow row = (DataGridViewRow)grdFiles.RowTemplate.Clone();
							row.CreateCells(grdFiles);

							if (fileExists)
							{
								FileInfo fileInfo = new FileInfo(fil);
								filesSize += fileInfo.Length;

								// Cell order follows the columns: icon, name, type, size, modified
								// date, and the hidden full path.
								row.Cells[0].Value = global::DALTENIA.Properties.Resources.file4_16x16;
								row.Cells[1].Value = fileInfo.Name;
								row.Cells[2].Value = "File";
								// Size in KB, rounded up, with thousands separators. 1,500 bytes
								// gives "2 KB" and 0 bytes gives "0 KB".
								row.Cells[3].Value = (Math.Ceiling((decimal)fileInfo.Length / 1024)).ToString("###,###,###,###,###,###,###,##0") + " KB"; ;
								row.Cells[4].Value = fileInfo.LastWriteTime;
								row.Cells[5].Value = fil;

								// Only the first existing entry supplies the upload name.
								if (index == 0)
								{
									dbFileNameWithoutExt = Path.GetFileNameWithoutExtension(fil);
									dbFileExt = Path.GetExtension(fil);
								}
							}
							else
							{
								DirectoryInfo dirInfo = new DirectoryInfo(fil);

								long size = CalcFolderSize(dirInfo);
								filesSize += size;

								row.Cells[0].Value = global::DALTENIA.Properties.Resources.folder1_16x16;
								row.Cells[1].Value = dirInfo.Name;
								row.Cells[2].Value = "Folder";
								row.Cells[3].Value = (Math.Ceiling((decimal)size / 1024)).ToString("###,###,###,###,###,###,###,##0") + " KB"; ;
								row.Cells[4].Value = dirInfo.LastWriteTime;
								row.Cells[5].Value = fil;

								if (index == 0)
								{
									dbFileNameWithoutExt = dirInfo.Name;
									dbFileExt = ".folder";
								}
							}
							rows[index] = row;
							index++;
						}
					}

					Array.Resize(ref rows, index);
					// Hands the name to the UI thread before the rows are returned.
					worker.ReportProgress(0);

					e.Result = rows;
				};

				worker.ProgressChanged += (s, e) =>
				{
					// Each MakeFilesGrid call replaces filesWorker, so events from a superseded
					// worker are ignored.
					if (s != filesWorker)
						return;
					// Several entries upload as a folder named after the first entry: "a.txt" and
					// "b.txt" give "a" with ".folder". A single file keeps its own extension.
					if (index > 1)
					{
						txtUploadFileName.Text = dbFileNameWithoutExt;
						txtUploadFileExt.Text = ".folder";
					}
					else if (index == 1)
					{
						txtUploadFileName.Text = dbFileNameWithoutExt;
						txtUploadFileExt.Text = dbFileExt;
					}
				};
				#endregion

				#region "Completed"
				worker.RunWorkerCompleted += (s, e) =>
				{
					if (s != filesWorker)
						return;
					// On error the grid stays empty and the total stays zero. An unreadable
					// subfolder in CalcFolderSize ends up here.
					if (e.Error != null)
					{
						lblFilesGridTitle.Text = "Files to Upload:";
						ShowErrorMsg(e.Error.Message);
						return;
					}
					sizeOfAllFilesInBytes = filesSize;
					DataGridViewRow[] rows = (DataGridViewRow[])e.Result;
					if (rows.Count() > 0)
					{
						this.grdFiles.Rows.AddRange(rows);

						// Sorting Type descending puts "Folder" rows before "File" rows.
						this.grdFiles.Sort(this.FileType, System.ComponentModel.ListSortDirection.Descending);
					}

					lblFilesGridTitle.Text = "Files to Upload:";
				};
				#endregion

				filesWorker = worker;
				worker.RunWorkerAsync();
				lblFilesGridTitle.Text = "Files to Upload: (Loading...)";
			}
		}

		private void BindServersCmb()
		{
			// Only servers currently marked online are offered.
			DataRow[] dr = Common.TblServers.Select("ServerStatus='" + Common.ServerStatus.Online.ToString() + "'");
			int count = 0;
			foreach (DataRow r in dr)
			{
				cmbServer.Items.Add(new frmListBase.ListItem(r["ServerName"].ToString(), r["ServerIP"].ToString(), true));
				count++;
			}

			if (count > 0)
			{
				cmbServer.SelectedIndex = 0;
			}
			else
			{
				// With no online server the dialog cannot be accepted and no contacts can be
				// added.
				this.btnSave.Enabled = this.lnkAddContactsToList.Enabled = false;
			}
		}

		private long CalcFolderSize(DirectoryInfo d)
		{
			long Size = 0;
			// Add file sizes.
			FileInfo[] fis = d.GetFiles();
			foreach (FileInfo fi in fis)
			{
				Size += fi.Length;
			}
			// Add subdirectory sizes.
			DirectoryInfo[] dis = d.GetDirectories();
			foreach (DirectoryInfo di in dis)
			{
				Size += CalcFolderSize(di);
			}
			return Size;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (!IsValid)
				return;

			// Setting DialogResult already closes a modal dialog. Close also covers the modeless
			// case.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private bool IsValid
		{
			get
			{
				if (grdFiles.Rows.Count == 0)
				{
					ShowErrorMsg("No file(s) are added to the files list.");
					return false;
				}

				// Only "selected contacts only" needs a contact. The pin option works with an
				// empty list.
				if (lstUsers.Items.Count == 0 && AccessType == Common.FileAccessTypes.Contacts)
				{
					ShowErrorMsg("No contact(s) are added to the contacts list.");
					return false;
				}

				if (txtUploadFileName.Text.Trim() == "")
				{
					ShowErrorMsg("Enter Upload file as");
					txtUploadFileName.Focus();
					return false;
				}
				else if (lblPin.Text == "Getting pin..")
				{
					ShowErrorMsg("Wait for new Pin to be generated.");
					return false;
				}
				else
					return true;
			}
		}

		protected override void OnClosed(System.EventArgs e)
		{
			// Cleared on every close, whatever the result.
			frmMain.instance.UploadsFormBeingShown = false;
			base.OnClosed(e);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void lnkNotes_LinkClicked(object sender, EventArgs e)
		{
			SetSelectedLink(lnkNotes);
			pnlNotes.BringToFront();
		}

		private void lnkMain_LinkClicked(object sender, EventArgs e)
		{
			SetSelectedLink(lnkMain);
			pnlMain.BringToFront();
		}

		private void lnkAdditional_LinkClicked(object sender, EventArgs e)
		{
			SetSelectedLink(lnkAdditional);
			pnlAdditional.BringToFront();
		}

		private void SetSelectedLink(KryptonLinkLabel lnk)
		{
			lnkMain.LinkBehavior = KryptonLinkBehavior.AlwaysUnderline;
			lnkNotes.LinkBehavior = KryptonLinkBehavior.AlwaysUnderline;
			lnkAdditional.LinkBehavior = KryptonLinkBehavior.AlwaysUnderline;

			lnkMain.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
			lnkNotes.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
			lnkAdditional.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);

			lnk.LinkBehavior = KryptonLinkBehavior.NeverUnderline;
			lnk.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
		}

		private void lnkAddContactsToList_LinkClicked(object sender, EventArgs e)
		{
			string strIP = ServerIP;
			using (frmSelectGroups frmSelGroups = new frmSelectGroups(strIP))
			{
				DialogResult dlgR = frmSelGroups.ShowDialog();
				if (dlgR == System.Windows.Forms.DialogResult.OK)
				{
					// The list is rebuilt from TblSelectedUsers only when the selection dialog
					// returns OK.
					RefreshUsersList();
				}
			}
		}

		private void RefreshUsersList()
		{
			lstUsers.Items.Clear();
			if (TblSelectedUsers != null)
			{
				foreach (DataRow dr in TblSelectedUsers.Rows)
				{
					// "Username" finds the UserName column because DataRow column lookup falls
					// back to a case-insensitive match. The key is UserId as text.
					lstUsers.Items.Add(new frmListBase.ListItem(dr["Username"].ToString(), dr["UserId"].ToString(), true));
				}
			}
		}

		private void lstUsers_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void lnkAddFiles_LinkClicked(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Multiselect = true;
				if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// Names are joined and split again on "|". Empty entries are dropped and paths
					// already listed are skipped.
					string fileNames = String.Join("|", openFileDialog.FileNames);
					String[] files = fileNames.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

					foreach (string s in files)
					{
						if (!_filesLst.Contains(s))
						{
							_filesLst.Add(s);
						}
					}

					MakeFilesGrid();
				}
			}
		}

		private void grdFiles_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode.ToString().ToLower() == "delete")
			{
				if (grdFiles.SelectedRows.Count == 0)
				{
					return;
				}

				// Removes the path held in the hidden FullPath column, then rebuilds the grid from
				// the list.
				string fullPath = grdFiles.SelectedRows[0].Cells["FullPath"].Value.ToString();
				_filesLst.Remove(fullPath);
				MakeFilesGrid();
			}
		}

		private void rdoWhoDownload_CheckedChaanged(object sender, EventArgs e)
		{
			if (sender == rdoSelContactsOrPin)
			{
				pnlPin.Visible = true;
			}
			else
			{
				pnlPin.Visible = false;
			}
		}

		private void chkAdd_PassProtect_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAdd_PassProtect.Checked)
			{
				txtAdd_Password.Enabled = true;
			}
			else
			{
				txtAdd_Password.Enabled = false;
				// Unchecking clears the password, so UploadPassword is "" whenever protection is
				// off.
				txtAdd_Password.Text = "";
			}
		}

		private void frmUploadFileStyle1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void frmUploadFileStyle1_DragDrop(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				return;

			string[] files = (String[])e.Data.GetData(DataFormats.FileDrop);

			AddNewFiles(files);
		}

		internal void AddNewFiles(string[] files)
		{
			foreach (string s in files)
			{
				// Matching is exact and case-sensitive, so the same path in different case is
				// listed twice.
				if (!_filesLst.Contains(s))
				{
					_filesLst.Add(s);
				}
			}

			MakeFilesGrid();
		}

		private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the server resets the pin and the contacts to that server's signed-in user.
			lstUsers.Items.Clear();
			GetNewPin();
			InitTblSelectedUsers();
			RefreshUsersList();
		}

		private void lstUsers_DoubleClick(object sender, EventArgs e)
		{
		}

		private void kryptonButton1_Click(object sender, EventArgs e)
		{
			Servers server = (Servers)frmMain.instance.HT_Servers[ServerIP];
			try
			{
				server.SendTestEmail("Test User", "test.user@mail.example");
				server.SendTestEmail("Test User", "test.user2@mail.example");

				MessageBox.Show("email sent");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnCancel = new KryptonButton();
			this.btnSave = new KryptonButton();
			this.pnlMain = new KryptonPanel();
			this.lnkAddFiles = new KryptonLinkLabel();
			this.cmbServer = new KryptonComboBox();
			this.kryptonLabel8 = new KryptonLabel();
			this.pnlPin = new KryptonPanel();
			this.lblPin = new KryptonLabel();
			this.kryptonLabel5 = new KryptonLabel();
			this.lnkAddContactsToList = new KryptonLinkLabel();
			this.lstUsers = new KryptonListBox();
			this.kryptonLabel7 = new KryptonLabel();
			this.pnlRdoGrp = new KryptonPanel();
			this.rdoJustMe = new KryptonRadioButton();
			this.rdoSelContactsOnly = new KryptonRadioButton();
			this.rdoSelContactsOrPin = new KryptonRadioButton();
			this.kryptonLabel4 = new KryptonLabel();
			this.txtUploadFileExt = new KryptonTextBox();
			this.kryptonLabel3 = new KryptonLabel();
			this.txtUploadFileName = new KryptonTextBox();
			this.kryptonLabel2 = new KryptonLabel();
			this.lblFilesGridTitle = new KryptonLabel();
			this.grdFiles = new KryptonDataGridView();
			this.FileIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.FileName = new KryptonDataGridViewTextBoxColumn();
			this.FileType = new KryptonDataGridViewTextBoxColumn();
			this.FileSize = new KryptonDataGridViewTextBoxColumn();
			this.DateModified = new KryptonDataGridViewTextBoxColumn();
			this.FullPath = new KryptonDataGridViewTextBoxColumn();
			this.pnlNotes = new KryptonPanel();
			this.txtNotes = new KryptonTextBox();
			this.pnlAdditional = new KryptonPanel();
			this.chkAdd_PassProtectFile = new KryptonLabel();
			this.chkAdd_EmailMe = new KryptonCheckBox();
			this.chkAdd_SendEmailToContacts = new KryptonCheckBox();
			this.txtAdd_Password = new KryptonTextBox();
			this.kryptonLabel9 = new KryptonLabel();
			this.chkAdd_PassProtect = new KryptonCheckBox();
			this.lnkMain = new KryptonLinkLabel();
			this.lnkNotes = new KryptonLinkLabel();
			this.lnkAdditional = new KryptonLinkLabel();
			this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.kryptonButton1 = new KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
			this.kryptonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPin)).BeginInit();
			this.pnlPin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlRdoGrp)).BeginInit();
			this.pnlRdoGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).BeginInit();
			this.pnlNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdditional)).BeginInit();
			this.pnlAdditional.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonPanel
			// 
			this.kryptonPanel.Controls.Add(this.kryptonButton1);
			this.kryptonPanel.Controls.Add(this.lnkAdditional);
			this.kryptonPanel.Controls.Add(this.lnkNotes);
			this.kryptonPanel.Controls.Add(this.lnkMain);
			this.kryptonPanel.Controls.Add(this.btnCancel);
			this.kryptonPanel.Controls.Add(this.btnSave);
			this.kryptonPanel.Controls.Add(this.pnlMain);
			this.kryptonPanel.Controls.Add(this.pnlAdditional);
			this.kryptonPanel.Controls.Add(this.pnlNotes);
			this.kryptonPanel.Size = new System.Drawing.Size(540, 477);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(416, 440);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 25);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Values.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(305, 440);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(105, 25);
			this.btnSave.TabIndex = 11;
			this.btnSave.Values.Text = "Accept";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMain.Controls.Add(this.lnkAddFiles);
			this.pnlMain.Controls.Add(this.cmbServer);
			this.pnlMain.Controls.Add(this.kryptonLabel8);
			this.pnlMain.Controls.Add(this.pnlPin);
			this.pnlMain.Controls.Add(this.lnkAddContactsToList);
			this.pnlMain.Controls.Add(this.lstUsers);
			this.pnlMain.Controls.Add(this.kryptonLabel7);
			this.pnlMain.Controls.Add(this.pnlRdoGrp);
			this.pnlMain.Controls.Add(this.kryptonLabel4);
			this.pnlMain.Controls.Add(this.txtUploadFileExt);
			this.pnlMain.Controls.Add(this.kryptonLabel3);
			this.pnlMain.Controls.Add(this.txtUploadFileName);
			this.pnlMain.Controls.Add(this.kryptonLabel2);
			this.pnlMain.Controls.Add(this.lblFilesGridTitle);
			this.pnlMain.Controls.Add(this.grdFiles);
			this.pnlMain.Location = new System.Drawing.Point(0, 33);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(540, 401);
			this.pnlMain.TabIndex = 13;
			// 
			// lnkAddFiles
			// 
			this.lnkAddFiles.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
			this.lnkAddFiles.Location = new System.Drawing.Point(440, 11);
			this.lnkAddFiles.Name = "lnkAddFiles";
			this.lnkAddFiles.Size = new System.Drawing.Size(85, 16);
			this.lnkAddFiles.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkAddFiles.TabIndex = 76;
			this.lnkAddFiles.Values.Text = "Add File to List";
			this.lnkAddFiles.LinkClicked += new System.EventHandler(this.lnkAddFiles_LinkClicked);
			// 
			// cmbServer
			// 
			this.cmbServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbServer.DropDownWidth = 121;
			this.cmbServer.Location = new System.Drawing.Point(91, 335);
			this.cmbServer.Name = "cmbServer";
			this.cmbServer.Size = new System.Drawing.Size(160, 21);
			this.cmbServer.TabIndex = 75;
			this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
			// 
			// kryptonLabel8
			// 
			this.kryptonLabel8.Location = new System.Drawing.Point(12, 336);
			this.kryptonLabel8.Name = "kryptonLabel8";
			this.kryptonLabel8.Size = new System.Drawing.Size(83, 20);
			this.kryptonLabel8.TabIndex = 74;
			this.kryptonLabel8.Values.Text = "Select Server:";
			// 
			// pnlPin
			// 
			this.pnlPin.Controls.Add(this.lblPin);
			this.pnlPin.Controls.Add(this.kryptonLabel5);
			this.pnlPin.Location = new System.Drawing.Point(18, 306);
			this.pnlPin.Name = "pnlPin";
			this.pnlPin.Size = new System.Drawing.Size(144, 23);
			this.pnlPin.TabIndex = 73;
			// 
			// lblPin
			// 
			this.lblPin.Location = new System.Drawing.Point(21, 3);
			this.lblPin.Name = "lblPin";
			this.lblPin.Size = new System.Drawing.Size(77, 20);
			this.lblPin.TabIndex = 70;
			this.lblPin.Values.Text = "Getting pin..";
			// 
			// kryptonLabel5
			// 
			this.kryptonLabel5.Location = new System.Drawing.Point(-6, 3);
			this.kryptonLabel5.Name = "kryptonLabel5";
			this.kryptonLabel5.Size = new System.Drawing.Size(30, 20);
			this.kryptonLabel5.TabIndex = 69;
			this.kryptonLabel5.Values.Text = "Pin:";
			// 
			// lnkAddContactsToList
			// 
			this.lnkAddContactsToList.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
			this.lnkAddContactsToList.Location = new System.Drawing.Point(414, 202);
			this.lnkAddContactsToList.Name = "lnkAddContactsToList";
			this.lnkAddContactsToList.Size = new System.Drawing.Size(111, 16);
			this.lnkAddContactsToList.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkAddContactsToList.TabIndex = 19;
			this.lnkAddContactsToList.Values.Text = "Add Contacts to List";
			this.lnkAddContactsToList.LinkClicked += new System.EventHandler(this.lnkAddContactsToList_LinkClicked);
			// 
			// lstUsers
			// 
			this.lstUsers.Location = new System.Drawing.Point(273, 224);
			this.lstUsers.Name = "lstUsers";
			this.lstUsers.Size = new System.Drawing.Size(248, 132);
			this.lstUsers.TabIndex = 72;
			this.lstUsers.DoubleClick += new System.EventHandler(this.lstUsers_DoubleClick);
			this.lstUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstUsers_KeyDown);
			// 
			// kryptonLabel7
			// 
			this.kryptonLabel7.Location = new System.Drawing.Point(270, 202);
			this.kryptonLabel7.Name = "kryptonLabel7";
			this.kryptonLabel7.Size = new System.Drawing.Size(61, 20);
			this.kryptonLabel7.TabIndex = 71;
			this.kryptonLabel7.Values.Text = "Contacts:";
			// 
			// pnlRdoGrp
			// 
			this.pnlRdoGrp.Controls.Add(this.rdoJustMe);
			this.pnlRdoGrp.Controls.Add(this.rdoSelContactsOnly);
			this.pnlRdoGrp.Controls.Add(this.rdoSelContactsOrPin);
			this.pnlRdoGrp.Location = new System.Drawing.Point(18, 224);
			this.pnlRdoGrp.Name = "pnlRdoGrp";
			this.pnlRdoGrp.Size = new System.Drawing.Size(246, 83);
			this.pnlRdoGrp.TabIndex = 68;
			// 
			// rdoJustMe
			// 
			this.rdoJustMe.Location = new System.Drawing.Point(0, 58);
			this.rdoJustMe.Name = "rdoJustMe";
			this.rdoJustMe.Size = new System.Drawing.Size(64, 20);
			this.rdoJustMe.TabIndex = 2;
			this.rdoJustMe.Values.Text = "Just me";
			this.rdoJustMe.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
			// 
			// rdoSelContactsOnly
			// 
			this.rdoSelContactsOnly.Location = new System.Drawing.Point(0, 32);
			this.rdoSelContactsOnly.Name = "rdoSelContactsOnly";
			this.rdoSelContactsOnly.Size = new System.Drawing.Size(144, 20);
			this.rdoSelContactsOnly.TabIndex = 1;
			this.rdoSelContactsOnly.Values.Text = "Selected contacts only";
			this.rdoSelContactsOnly.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
			// 
			// rdoSelContactsOrPin
			// 
			this.rdoSelContactsOrPin.Checked = true;
			this.rdoSelContactsOrPin.Location = new System.Drawing.Point(0, 6);
			this.rdoSelContactsOrPin.Name = "rdoSelContactsOrPin";
			this.rdoSelContactsOrPin.Size = new System.Drawing.Size(244, 20);
			this.rdoSelContactsOrPin.TabIndex = 0;
			this.rdoSelContactsOrPin.Values.Text = "Selected contacts or anyone with the pin";
			this.rdoSelContactsOrPin.CheckedChanged += new System.EventHandler(this.rdoWhoDownload_CheckedChaanged);
			// 
			// kryptonLabel4
			// 
			this.kryptonLabel4.Location = new System.Drawing.Point(12, 202);
			this.kryptonLabel4.Name = "kryptonLabel4";
			this.kryptonLabel4.Size = new System.Drawing.Size(119, 20);
			this.kryptonLabel4.TabIndex = 67;
			this.kryptonLabel4.Values.Text = "Who can download:";
			// 
			// txtUploadFileExt
			// 
			this.txtUploadFileExt.AlwaysActive = false;
			this.txtUploadFileExt.Enabled = false;
			this.txtUploadFileExt.Location = new System.Drawing.Point(458, 167);
			this.txtUploadFileExt.Name = "txtUploadFileExt";
			this.txtUploadFileExt.Size = new System.Drawing.Size(63, 20);
			this.txtUploadFileExt.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.txtUploadFileExt.TabIndex = 66;
			this.txtUploadFileExt.TabStop = false;
			// 
			// kryptonLabel3
			// 
			this.kryptonLabel3.Location = new System.Drawing.Point(426, 167);
			this.kryptonLabel3.Name = "kryptonLabel3";
			this.kryptonLabel3.Size = new System.Drawing.Size(29, 20);
			this.kryptonLabel3.TabIndex = 65;
			this.kryptonLabel3.Values.Text = "Ext:";
			// 
			// txtUploadFileName
			// 
			this.txtUploadFileName.AlwaysActive = false;
			this.txtUploadFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUploadFileName.Location = new System.Drawing.Point(102, 167);
			this.txtUploadFileName.Name = "txtUploadFileName";
			this.txtUploadFileName.Size = new System.Drawing.Size(323, 20);
			this.txtUploadFileName.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.txtUploadFileName.TabIndex = 64;
			this.txtUploadFileName.TabStop = false;
			// 
			// kryptonLabel2
			// 
			this.kryptonLabel2.Location = new System.Drawing.Point(12, 167);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.Size = new System.Drawing.Size(87, 20);
			this.kryptonLabel2.TabIndex = 2;
			this.kryptonLabel2.Values.Text = "Upload file as:";
			// 
			// lblFilesGridTitle
			// 
			this.lblFilesGridTitle.Location = new System.Drawing.Point(12, 7);
			this.lblFilesGridTitle.Name = "lblFilesGridTitle";
			this.lblFilesGridTitle.Size = new System.Drawing.Size(95, 20);
			this.lblFilesGridTitle.TabIndex = 1;
			this.lblFilesGridTitle.Values.Text = "Files to Upload:";
			// 
			// grdFiles
			// 
			this.grdFiles.AllowUserToAddRows = false;
			this.grdFiles.AllowUserToDeleteRows = false;
			this.grdFiles.AllowUserToResizeRows = false;
			this.grdFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.FileIcon,
			this.FileName,
			this.FileType,
			this.FileSize,
			this.DateModified,
			this.FullPath});
			this.grdFiles.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
			this.grdFiles.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.grdFiles.Location = new System.Drawing.Point(18, 33);
			this.grdFiles.MultiSelect = false;
			this.grdFiles.Name = "grdFiles";
			this.grdFiles.RowHeadersVisible = false;
			this.grdFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdFiles.Size = new System.Drawing.Size(503, 128);
			this.grdFiles.TabIndex = 0;
			this.grdFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdFiles_KeyDown);
			// 
			// FileIcon
			// 
			this.FileIcon.HeaderText = "";
			this.FileIcon.Image = global::DALTENIA.Properties.Resources.page_white14;
			this.FileIcon.Name = "FileIcon";
			this.FileIcon.ReadOnly = true;
			this.FileIcon.Width = 20;
			// 
			// FileName
			// 
			this.FileName.HeaderText = "Name";
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			this.FileName.Width = 175;
			// 
			// FileType
			// 
			this.FileType.HeaderText = "Type";
			this.FileType.Name = "FileType";
			this.FileType.ReadOnly = true;
			this.FileType.Width = 60;
			// 
			// FileSize
			// 
			this.FileSize.HeaderText = "FileSize";
			this.FileSize.Name = "FileSize";
			this.FileSize.ReadOnly = true;
			this.FileSize.Width = 100;
			// 
			// DateModified
			// 
			this.DateModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DateModified.HeaderText = "Date Modified";
			this.DateModified.Name = "DateModified";
			this.DateModified.ReadOnly = true;
			this.DateModified.Width = 147;
			// 
			// FullPath
			// 
			this.FullPath.HeaderText = "FullPath";
			this.FullPath.Name = "FullPath";
			this.FullPath.ReadOnly = true;
			this.FullPath.Visible = false;
			this.FullPath.Width = 100;
			// 
			// pnlNotes
			// 
			this.pnlNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlNotes.Controls.Add(this.txtNotes);
			this.pnlNotes.Location = new System.Drawing.Point(0, 33);
			this.pnlNotes.Name = "pnlNotes";
			this.pnlNotes.Size = new System.Drawing.Size(540, 401);
			this.pnlNotes.TabIndex = 14;
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point(18, 1);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(503, 398);
			this.txtNotes.TabIndex = 0;
			// 
			// pnlAdditional
			// 
			this.pnlAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlAdditional.Controls.Add(this.chkAdd_PassProtectFile);
			this.pnlAdditional.Controls.Add(this.chkAdd_EmailMe);
			this.pnlAdditional.Controls.Add(this.chkAdd_SendEmailToContacts);
			this.pnlAdditional.Controls.Add(this.txtAdd_Password);
			this.pnlAdditional.Controls.Add(this.kryptonLabel9);
			this.pnlAdditional.Controls.Add(this.chkAdd_PassProtect);
			this.pnlAdditional.Location = new System.Drawing.Point(0, 33);
			this.pnlAdditional.Name = "pnlAdditional";
			this.pnlAdditional.Size = new System.Drawing.Size(540, 401);
			this.pnlAdditional.TabIndex = 15;
			// 
			// chkAdd_PassProtectFile
			// 
			this.chkAdd_PassProtectFile.Location = new System.Drawing.Point(27, 37);
			this.chkAdd_PassProtectFile.Name = "chkAdd_PassProtectFile";
			this.chkAdd_PassProtectFile.Size = new System.Drawing.Size(164, 20);
			this.chkAdd_PassProtectFile.TabIndex = 67;
			this.chkAdd_PassProtectFile.Values.Text = "with the following password";
			// 
			// chkAdd_EmailMe
			// 
			this.chkAdd_EmailMe.Location = new System.Drawing.Point(12, 164);
			this.chkAdd_EmailMe.Name = "chkAdd_EmailMe";
			this.chkAdd_EmailMe.Size = new System.Drawing.Size(326, 20);
			this.chkAdd_EmailMe.TabIndex = 66;
			this.chkAdd_EmailMe.Values.Text = "Send me an email each time anyone downloads this file";
			// 
			// chkAdd_SendEmailToContacts
			// 
			this.chkAdd_SendEmailToContacts.Checked = true;
			this.chkAdd_SendEmailToContacts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAdd_SendEmailToContacts.Location = new System.Drawing.Point(12, 123);
			this.chkAdd_SendEmailToContacts.Name = "chkAdd_SendEmailToContacts";
			this.chkAdd_SendEmailToContacts.Size = new System.Drawing.Size(488, 20);
			this.chkAdd_SendEmailToContacts.TabIndex = 65;
			this.chkAdd_SendEmailToContacts.Values.Text = "Send an email to the contacts in the contact list once the files are ready for download";
			// 
			// txtAdd_Password
			// 
			this.txtAdd_Password.AlwaysActive = false;
			this.txtAdd_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtAdd_Password.Enabled = false;
			this.txtAdd_Password.Location = new System.Drawing.Point(81, 66);
			this.txtAdd_Password.Name = "txtAdd_Password";
			this.txtAdd_Password.Size = new System.Drawing.Size(248, 20);
			this.txtAdd_Password.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.txtAdd_Password.TabIndex = 64;
			this.txtAdd_Password.TabStop = false;
			// 
			// kryptonLabel9
			// 
			this.kryptonLabel9.Location = new System.Drawing.Point(12, 66);
			this.kryptonLabel9.Name = "kryptonLabel9";
			this.kryptonLabel9.Size = new System.Drawing.Size(65, 20);
			this.kryptonLabel9.TabIndex = 1;
			this.kryptonLabel9.Values.Text = "Password:";
			// 
			// chkAdd_PassProtect
			// 
			this.chkAdd_PassProtect.Location = new System.Drawing.Point(12, 19);
			this.chkAdd_PassProtect.Name = "chkAdd_PassProtect";
			this.chkAdd_PassProtect.Size = new System.Drawing.Size(374, 20);
			this.chkAdd_PassProtect.TabIndex = 0;
			this.chkAdd_PassProtect.Values.Text = "Password protect this file so the recipient can only download file";
			this.chkAdd_PassProtect.CheckedChanged += new System.EventHandler(this.chkAdd_PassProtect_CheckedChanged);
			// 
			// lnkMain
			// 
			this.lnkMain.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
			this.lnkMain.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.NeverUnderline;
			this.lnkMain.Location = new System.Drawing.Point(12, 7);
			this.lnkMain.Name = "lnkMain";
			this.lnkMain.Size = new System.Drawing.Size(36, 16);
			this.lnkMain.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkMain.TabIndex = 16;
			this.lnkMain.Values.Text = "Main";
			this.lnkMain.LinkClicked += new System.EventHandler(this.lnkMain_LinkClicked);
			// 
			// lnkNotes
			// 
			this.lnkNotes.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
			this.lnkNotes.Location = new System.Drawing.Point(62, 7);
			this.lnkNotes.Name = "lnkNotes";
			this.lnkNotes.Size = new System.Drawing.Size(40, 16);
			this.lnkNotes.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkNotes.TabIndex = 17;
			this.lnkNotes.Values.Text = "Notes";
			this.lnkNotes.LinkClicked += new System.EventHandler(this.lnkNotes_LinkClicked);
			// 
			// lnkAdditional
			// 
			this.lnkAdditional.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
			this.lnkAdditional.Location = new System.Drawing.Point(121, 7);
			this.lnkAdditional.Name = "lnkAdditional";
			this.lnkAdditional.Size = new System.Drawing.Size(60, 16);
			this.lnkAdditional.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkAdditional.TabIndex = 18;
			this.lnkAdditional.Values.Text = "Additional";
			this.lnkAdditional.LinkClicked += new System.EventHandler(this.lnkAdditional_LinkClicked);
			// 
			// dataGridViewImageColumn1
			// 
			this.dataGridViewImageColumn1.HeaderText = "";
			this.dataGridViewImageColumn1.Image = global::DALTENIA.Properties.Resources.page_white14;
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			this.dataGridViewImageColumn1.ReadOnly = true;
			this.dataGridViewImageColumn1.Width = 20;
			// 
			// kryptonButton1
			// 
			this.kryptonButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.kryptonButton1.Location = new System.Drawing.Point(130, 440);
			this.kryptonButton1.Name = "kryptonButton1";
			this.kryptonButton1.Size = new System.Drawing.Size(105, 25);
			this.kryptonButton1.TabIndex = 19;
			this.kryptonButton1.Values.Text = "SendTestMail";
			this.kryptonButton1.Visible = false;
			this.kryptonButton1.Click += new System.EventHandler(this.kryptonButton1_Click);
			// 
			// frmUploadFileStyle1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 477);
			this.Name = "frmUploadFile";
			this.Text = "Upload File(s)";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmUploadFileStyle1_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmUploadFileStyle1_DragEnter);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
			this.kryptonPanel.ResumeLayout(false);
			this.kryptonPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPin)).EndInit();
			this.pnlPin.ResumeLayout(false);
			this.pnlPin.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlRdoGrp)).EndInit();
			this.pnlRdoGrp.ResumeLayout(false);
			this.pnlRdoGrp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlNotes)).EndInit();
			this.pnlNotes.ResumeLayout(false);
			this.pnlNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdditional)).EndInit();
			this.pnlAdditional.ResumeLayout(false);
			this.pnlAdditional.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
