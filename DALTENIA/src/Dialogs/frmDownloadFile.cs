/*
 * Shows a modal prompt that collects a destination folder, a file name and whether to open the
 * file after downloading. The constructor fills the name and extension boxes, clears the
 * open-after-download box for extensions listed in Common.ExecutableFileExtensions, and picks a
 * starting folder from the saved setting or from a subfolder of the user's Downloads folder. The
 * Download button closes the form with OK only after IsValid passes. The caller then reads
 * DownloadFolder, FileOrFolderName and ShowAfterDownload, which return the current control values
 * rather than the constructor arguments.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using DALTENIA.Properties;
using ComponentFactory.Krypton.Toolkit;

#endregion

namespace DALTENIA.Dialogs
{
    public partial class frmDownloadFile : DialogBase
    {
        private readonly bool _modifyMode;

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

        /// <summary>
        /// These hold the constructor arguments unchanged; edits the user makes in the text boxes
        /// show up only through the properties below.
        /// </summary>
        internal string FileName { get; set; }
        internal string FileExt { get; set; }
        internal string DownloadFolder
        {
            get { return txtDownloadFolder.Text; }
        }

        internal string FileOrFolderName
        {
            // Trimmed, unlike DownloadFolder, which returns the folder box text exactly as typed.
            get { return txtFilename.Text.Trim(); }

        }

        
        internal bool ShowAfterDownload
	    {
            get { return chkShowAfterDownload.Checked; }
	    }


        public frmDownloadFile(string fileName, string fileExt)
        {
            InitializeComponent();

            FileName = fileName;
            FileExt = fileExt;

            
            txtFilename.Text = fileName;
            txtFileExt.Text = fileExt;

            // The extension is upper-cased and compared with "." plus each enum member name, so it
            // matches only when the argument carries its leading dot, e.g. ".exe" becomes ".EXE"
            // and would match a member named EXE.
            ChekFileExtension(fileExt.ToUpper());
            // Any exception from reading settings or creating the folder is swallowed, leaving the
            // folder box with whatever text it held at that point.
            try
            {
                if (!string.IsNullOrEmpty(Settings.Default.DefaultDownloadsFolder))
                {
                    // Cleared first so that a saved folder which no longer exists leaves the box
                    // empty, and IsValid then asks the user for a folder.
                    txtDownloadFolder.Text = "";
                    if (Directory.Exists(Settings.Default.DefaultDownloadsFolder))
                    {
                        txtDownloadFolder.Text = Settings.Default.DefaultDownloadsFolder;
                    }
                }
                else
                {
                    // Without a saved setting, the code falls back to UserProfile\Downloads\ plus
                    // Common.appShortName and creates that subfolder if it is missing; if
                    // Downloads itself is absent the box is left untouched.
                    string userProfilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                    string downloadsPath = Path.Combine(userProfilePath, "Downloads");
                    if (Directory.Exists(downloadsPath))
                    {
                        string g2gNetPath = Path.Combine(downloadsPath, Common.appShortName);
                        if (!Directory.Exists(g2gNetPath))
                        {
                            Directory.CreateDirectory(g2gNetPath);
                            txtDownloadFolder.Text = g2gNetPath;
                        }
                        else
                        {
                            txtDownloadFolder.Text = g2gNetPath;
                        }
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Walks every member of the enum and stops at the first match; it can only clear the check
        /// box, so for other extensions the designer default stays.
        /// </summary>
        private void ChekFileExtension(string fileExt)
        {
            var extensions = Enum.GetValues(typeof(Common.ExecutableFileExtensions));

            string thisExt = "";
            foreach (var ext in extensions)
            {
                thisExt = "." + ext.ToString();
                if (fileExt == thisExt)
                {
                    chkShowAfterDownload.Checked = false;
                    break;
                }
            }
        }

        public void Load(Int32 groupId)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.Cancel;
            
        }


        private void btnDownload_Click(object sender, EventArgs e)
        {
            // When validation fails, the form stays open with focus on the offending box.
            if (!IsValid)
            {
                return;
            }

            DialogResult = DialogResult.OK;
           
        }

        private bool IsValid
        {
            get
            {
                // The checks run in order: the folder first, then the name. Only the first empty
                // box gets focus and an error message.
                if (string.IsNullOrEmpty(txtDownloadFolder.Text.Trim()))
                {
                    txtDownloadFolder.Focus();
                    ShowErrorMsg("Download Folder Required");
                    return false;
                }

                if (string.IsNullOrEmpty(txtFilename.Text.Trim()))
                {
                    txtFilename.Focus();
                    // The message reuses the label's current text, so it follows whatever caption
                    // the label shows.
                    ShowErrorMsg(lblFileName.Text + " Required");
                    return false;
                }

                return true;
            }
           
        }

        private void buttonSpecAny1_Click(object sender, EventArgs e)
        {
            
            using (FolderBrowserDialog fd = new FolderBrowserDialog())
            {
                // Starts the browser at the current folder when one is set; cancelling the browser
                // leaves the box unchanged.
                if (txtDownloadFolder.Text != "")
                {
                    fd.SelectedPath = txtDownloadFolder.Text;
                }

                DialogResult result = fd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    txtDownloadFolder.Text = fd.SelectedPath;
                }
               
            }
        }
    }
}
