/*
 * Shows a file or folder already saved on disk, with its original name and saved path, and opens
 * it through the shell. The constructor takes the name without its extension, the extension and
 * the full saved path. An extension of ".folder" switches the label and later makes Open check for
 * a directory instead of a file. Open checks that the item still exists, starts it with
 * Process.Start, and closes with OK only then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Show where a downloaded file or folder was saved and open it.
    /// </summary>
    public class frmFileProperties : DialogBase
    {
        #region Variables
        #region IContainer
        private System.ComponentModel.IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnDownload;
        private KryptonLabel lblSavedAsLbl;
        private KryptonTextBox txtLocation;
        private KryptonLabel lblFileName;
        /// <summary>
        /// Hidden in the designer; holds the last path segment computed in the constructor.
        /// </summary>
        private KryptonTextBox txtSavedAs;
        private KryptonTextBox txtOrignalFilename;
        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// This value decides whether Open checks for a directory or for a file.
        /// </summary>
        private string OriginalFileExt { get; set; }

        /// <summary>
        /// Returns the whole saved path from txtLocation, which includes the file or folder name,
        /// not only its parent folder.
        /// </summary>
        internal string DownloadFolder
        {
            get
            {
                return txtLocation.Text;
            }
        }

        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the frmFileProperties class.
        /// </summary>
        public frmFileProperties(string originalFileNameWithoutExt, string originalFileExt, string fullPath)
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            // originalFileExt and fullPath must be non-null, because ToLower, LastIndexOf and
            // Substring are called on them without checks.
            OriginalFileExt = originalFileExt;
            // ".folder" marks a folder, compared case-insensitively. A folder's original name is
            // shown without any extension.
            if (originalFileExt.ToLower() == ".folder")
            {
                lblSavedAsLbl.Text = "Saved as Folder:";
                txtOrignalFilename.Text = originalFileNameWithoutExt;
                txtLocation.Text = fullPath;
                // The saved-as name is the text after the last backslash, so
                // "C:\Downloads\report.pdf" gives "report.pdf". With no backslash, LastIndexOf
                // returns -1 and the whole path is kept.
                txtSavedAs.Text = fullPath.Substring(fullPath.LastIndexOf("\\")+1);
            }
            else
            {
                lblSavedAsLbl.Text = "Saved as File:";
                // The extension is expected to include its leading dot, so "report" and ".pdf"
                // give "report.pdf".
                txtOrignalFilename.Text = originalFileNameWithoutExt + originalFileExt;
                txtLocation.Text = fullPath;
                // Uses the same last-backslash split as the folder branch.
                txtSavedAs.Text = fullPath.Substring(fullPath.LastIndexOf("\\") + 1);
            }
        }

        #endregion

        #region Events & EventHandlers
        #region Events
        /// <summary>
        /// The designer also gives btnCancel DialogResult.Cancel, so this handler repeats what the
        /// button already does.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Event Handler: Open the saved file or folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, System.EventArgs ee)
        {
            if (!IsValid)
                return;

            // The path shown in the dialog is the one that gets opened, since txtLocation holds
            // the full saved path.
            var fileLocation = txtLocation.Text;
            // Existence is checked first because the item may have been moved or deleted since
            // download. In that case the dialog stays open with an error.
            if (OriginalFileExt.ToLower() == ".folder")
            {
                if (Directory.Exists(fileLocation))
                {
                    // Process.Start on a path hands it to the shell, so a folder opens in Explorer
                    // and a file opens with its associated program.
                    Process.Start(fileLocation);
                    // OK is set only after Process.Start returns. If it throws, the exception
                    // leaves this handler before any result is set.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    ShowErrorMsg("Can't open folder, folder is moved or deleted.");
                }
            }
            else
            {
                if (File.Exists(fileLocation))
                {
                    Process.Start(fileLocation);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    ShowErrorMsg("Can't open file, file is moved or deleted.");
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Returns true unconditionally, so Open always goes straight on to the existence check.
        /// </summary>
        private bool IsValid
        {
            get
            {
                return true;
            }
        }
        #endregion
        #endregion

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only during an explicit dispose, then lets the base
            // class release the form.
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
            this.lblSavedAsLbl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtLocation = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblFileName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtOrignalFilename = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtSavedAs = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.txtSavedAs);
            this.kryptonPanel.Controls.Add(this.txtOrignalFilename);
            this.kryptonPanel.Controls.Add(this.lblFileName);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnDownload);
            this.kryptonPanel.Controls.Add(this.lblSavedAsLbl);
            this.kryptonPanel.Controls.Add(this.txtLocation);
            this.kryptonPanel.Size = new System.Drawing.Size(529, 117);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(440, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(357, 82);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(77, 25);
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Values.Text = "Open";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblSavedAsLbl
            // 
            this.lblSavedAsLbl.Location = new System.Drawing.Point(3, 41);
            this.lblSavedAsLbl.Name = "lblSavedAsLbl";
            this.lblSavedAsLbl.Size = new System.Drawing.Size(98, 20);
            this.lblSavedAsLbl.TabIndex = 65;
            this.lblSavedAsLbl.Values.Text = "Saved as Folder:";
            // 
            // txtLocation
            // 
            this.txtLocation.AlwaysActive = false;
            this.txtLocation.Location = new System.Drawing.Point(108, 41);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(409, 20);
            this.txtLocation.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtLocation.TabIndex = 63;
            this.txtLocation.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(3, 11);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(109, 20);
            this.lblFileName.TabIndex = 66;
            this.lblFileName.Values.Text = "Original Filename:";
            // 
            // txtOrignalFilename
            // 
            this.txtOrignalFilename.AlwaysActive = false;
            this.txtOrignalFilename.Location = new System.Drawing.Point(108, 11);
            this.txtOrignalFilename.Name = "txtOrignalFilename";
            this.txtOrignalFilename.ReadOnly = true;
            this.txtOrignalFilename.Size = new System.Drawing.Size(409, 20);
            this.txtOrignalFilename.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtOrignalFilename.TabIndex = 67;
            this.txtOrignalFilename.TabStop = false;
            // 
            // txtSavedAs
            // 
            this.txtSavedAs.AlwaysActive = false;
            this.txtSavedAs.Location = new System.Drawing.Point(12, 67);
            this.txtSavedAs.Name = "txtSavedAs";
            this.txtSavedAs.ReadOnly = true;
            this.txtSavedAs.Size = new System.Drawing.Size(61, 20);
            this.txtSavedAs.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.txtSavedAs.TabIndex = 69;
            this.txtSavedAs.TabStop = false;
            this.txtSavedAs.Visible = false;
            // 
            // frmFileProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 117);
            this.Name = "frmFileProperties";
            this.Text = "Properties";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
