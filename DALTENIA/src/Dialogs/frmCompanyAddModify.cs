/*
 * Adds a company or renames one by sending the trimmed name to the Servers object found in
 * frmMain.instance.HT_Servers under frmUserAddModify.ServerIP. The dialog starts in add mode.
 * Calling Load with an id before ShowDialog switches it to modify mode and fills the text box from
 * frmUserAddModify.TblCompanies. On success, Save replaces that shared table with GetAllCompanies
 * output and sets DialogResult OK, which closes the modal dialog. On failure it shows the server
 * message and stays open.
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
    public class frmCompanyAddModify : DALTENIA.Dialogs.DialogBase
    {
        public int CompanyId { get; set; }

        /// <summary>
        /// Set only by Load; it decides whether Save updates CompanyId or adds a new company.
        /// </summary>
        private bool _modifyMode = false;

        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnSave;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox txtCompany;

        public frmCompanyAddModify()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The filter is built from the id, so 7 gives "CompanyId=7". Only the first match fills
        /// the text box. With no match the box stays empty, but the dialog is still in modify mode.
        /// </summary>
        public void Load(int companyId)
        {
            _modifyMode = true;
            this.CompanyId = companyId;

            DataTable tbl = DALTENIA.Dialogs.frmUserAddModify.TblCompanies;
            DataRow[] foundRows = tbl.Select("CompanyId=" + companyId);

            foreach (DataRow drow in foundRows)
            {
                this.txtCompany.Text = drow["CompanyName"].ToString();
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
            // IsValid focuses the box and shows its own message, so a failed check just returns
            // and the dialog stays open.
            if (!this.IsValid)
                return;
            else
            {
                if (_modifyMode)
                {
                    UpdateCompany();
                }
                else
                {
                    AddCompany();
                }
            }
        }
        #endregion

        #region Private Methods
        private void AddCompany()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
            
            sr.AddCompany(this.txtCompany.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                // The shared table is replaced before DialogResult is set, so the caller's
                // LoadData, which runs after ShowDialog returns OK, sees the change.
                DALTENIA.Dialogs.frmUserAddModify.TblCompanies = sr.GetAllCompanies().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private void UpdateCompany()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
            
            sr.UpdateCompany(this.CompanyId, this.txtCompany.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                DALTENIA.Dialogs.frmUserAddModify.TblCompanies = sr.GetAllCompanies().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private bool IsValid
        {
            get
            {
                // Whitespace-only input such as "   " trims to empty and is rejected.
                if (string.IsNullOrEmpty(this.txtCompany.Text.Trim()))
                {
                    this.txtCompany.Focus();
                    this.ShowErrorMsg("Enter Company Name");
                    return false;
                }

                return true;
            }
        }
        #endregion


        /// <summary>
        /// txtCompany has TabStop set to false, so focus is put on it here once the dialog is
        /// shown.
        /// </summary>
        private void frmCompanyAddModify_Shown(object sender, EventArgs e)
        {
            this.txtCompany.Focus();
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
        /// AcceptButton makes Enter trigger Save and CancelButton makes Esc trigger Cancel.
        /// btnCancel also carries DialogResult.Cancel, so it closes the dialog by itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new KryptonButton();
            this.btnSave = new KryptonButton();
            this.kryptonLabel1 = new KryptonLabel();
            this.txtCompany = new KryptonTextBox();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.txtCompany);
            this.kryptonPanel.Size = new Size(263, 90);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(174, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(91, 55);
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
            this.kryptonLabel1.Size = new Size(65, 20);
            this.kryptonLabel1.TabIndex = 65;
            this.kryptonLabel1.Values.Text = "Company:";
            // 
            // txtCompany
            // 
            this.txtCompany.AlwaysActive = false;
            this.txtCompany.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCompany.Location = new Point(74, 9);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new Size(177, 20);
            this.txtCompany.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
            this.txtCompany.TabIndex = 63;
            this.txtCompany.TabStop = false;
            // 
            // frmCompanyAddModify
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(263, 90);
            this.Name = "frmCompanyAddModify";
            this.Text = "Add/Modify Company";
            this.Shown += new EventHandler(this.frmCompanyAddModify_Shown);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
