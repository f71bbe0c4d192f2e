/*
 * Adds a title or changes the text of one, using the Servers object that
 * frmMain.instance.HT_Servers keeps under frmUserAddModify.ServerIP. Without a prior Load call the
 * dialog adds a title. Load switches it to modify mode and shows the existing text from
 * frmUserAddModify.TblTitles. Saving a non-blank trimmed title refreshes that shared table from
 * GetAllTitles and returns OK. Otherwise the server's ErrorMessage is shown and the dialog stays
 * open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using DALTENIA.DAC;

namespace DALTENIA.Dialogs
{
    public class frmTitleAddModify : DALTENIA.Dialogs.DialogBase
    {
        public int TitleId { get; set; }

        /// <summary>
        /// Turned on by Load only; it routes Save to UpdateTitle instead of AddTitle.
        /// </summary>
        private bool _modifyMode = false;

        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnSave;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox txtTitle;

        public frmTitleAddModify()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// An id of 12 builds the filter "TitleId=12", and the first matching row's Title text
        /// fills the box. When nothing matches, the box stays blank and the dialog still updates on
        /// save.
        /// </summary>
        public void Load(int titleId)
        {
            _modifyMode = true;
            this.TitleId = titleId;

            DataTable tbl = DALTENIA.Dialogs.frmUserAddModify.TblTitles;            
            DataRow[] foundRows = tbl.Select("TitleId=" + titleId);

            foreach (DataRow drow in foundRows)
            {
                this.txtTitle.Text = drow["Title"].ToString();
                return;
            }
        }

        #region Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // IsValid has already shown the error and focused the box when it returns false.
            if (!this.IsValid)
                return;
            else
            {
                if (_modifyMode)
                {
                    UpdateTitle();
                }
                else
                {
                    AddTitle();
                }
            }
        }
        #endregion

        #region Private Methods
        private void AddTitle()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
            
            sr.AddTitle(this.txtTitle.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                // The shared table is replaced before OK is set, so the calling list reloads with
                // the added title.
                DALTENIA.Dialogs.frmUserAddModify.TblTitles = sr.GetAllTitles().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private void UpdateTitle()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
            
            // TitleId is only set by Load, which is why updating needs that call first.
            sr.UpdateTitle(this.TitleId, this.txtTitle.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                DALTENIA.Dialogs.frmUserAddModify.TblTitles = sr.GetAllTitles().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private bool IsValid
        {
            get
            {
                // Text made only of spaces becomes empty after Trim and is refused.
                if (string.IsNullOrEmpty(this.txtTitle.Text.Trim()))
                {
                    this.txtTitle.Focus();
                    this.ShowErrorMsg("Enter Title");
                    return false;
                }

                return true;
            }
        }
        #endregion

        /// <summary>
        /// txtTitle has TabStop off, so focus is placed on it explicitly when the dialog is shown.
        /// </summary>
        private void frmTitleAddModify_Shown(object sender, EventArgs e)
        {
            this.txtTitle.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Save is the AcceptButton for Enter and Cancel is the CancelButton for Esc. btnCancel's
        /// DialogResult.Cancel closes the dialog on its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new KryptonButton();
            this.btnSave = new KryptonButton();
            this.kryptonLabel1 = new KryptonLabel();
            this.txtTitle = new KryptonTextBox();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.txtTitle);
            this.kryptonPanel.Size = new Size(235, 90);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(146, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(63, 55);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(77, 25);
            this.btnSave.TabIndex = 10;
            this.btnSave.Values.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(3, 12);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(36, 20);
            this.kryptonLabel1.TabIndex = 65;
            this.kryptonLabel1.Values.Text = "Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.AlwaysActive = false;
            this.txtTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTitle.Location = new Point(45, 9);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(178, 20);
            this.txtTitle.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
            this.txtTitle.TabIndex = 63;
            this.txtTitle.TabStop = false;
            // 
            // frmTitleAddModify
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(235, 90);
            this.Name = "frmTitleAddModify";
            this.Text = "Add/Modify Title";
            this.Shown += new EventHandler(this.frmTitleAddModify_Shown);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
