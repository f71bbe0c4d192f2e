/*
 * Adds a group or renames one through the Servers object that frmMain.instance.HT_Servers holds
 * under frmUserAddModify.ServerIP. A new instance saves as a new group. Load must be called before
 * ShowDialog to edit an existing group; it records the id and fills the name from
 * frmUserAddModify.TblGroups. A successful save refreshes that shared table from GetAllGroups and
 * closes the dialog with OK. A server error shows ErrorMessage and leaves the dialog open for
 * another try.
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
    public class frmGroupAddModify : DALTENIA.Dialogs.DialogBase
    {
        public int GroupId { get; set; }

        /// <summary>
        /// False until Load runs; btnSave_Click uses it to choose between UpdateGroup and AddGroup.
        /// </summary>
        private bool _modifyMode = false;

        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnSave;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox txtGroup;

        public frmGroupAddModify()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// For id 4 the row filter is "GroupId=4". Only the first matching row's GroupName is
        /// copied. If none matches, the box is left empty and a later save still calls UpdateGroup.
        /// </summary>
        public void Load(int groupId)
        {
            _modifyMode = true;
            this.GroupId = groupId;

            DataTable tbl = DALTENIA.Dialogs.frmUserAddModify.TblGroups;            
            DataRow[] foundRows = tbl.Select("GroupId=" + groupId);

            foreach (DataRow drow in foundRows)
            {
                this.txtGroup.Text = drow["GroupName"].ToString();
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
            // Validation failure is already reported by IsValid, which also focuses the box.
            if (!this.IsValid)
                return;
            else
            {
                if (_modifyMode)
                {
                    UpdateGroup();
                }
                else
                {
                    AddGroup();
                }
            }
        }
        #endregion

        #region Private Methods
        private void AddGroup()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];            
            
            sr.AddGroup(this.txtGroup.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                // Refreshing TblGroups before setting OK means a list that reloads after the
                // dialog closes shows the new group.
                DALTENIA.Dialogs.frmUserAddModify.TblGroups = sr.GetAllGroups().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private void UpdateGroup()
        {
            DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
            
            // GroupId is used only here, so it is meaningful only after Load.
            sr.UpdateGroup(this.GroupId, this.txtGroup.Text.Trim());
            if (sr.ErrorMessage == "")
            {
                DALTENIA.Dialogs.frmUserAddModify.TblGroups = sr.GetAllGroups().Tables[0];
                this.DialogResult = DialogResult.OK;
            }
            else
                this.ShowErrorMsg(sr.ErrorMessage);
        }

        private bool IsValid
        {
            get
            {
                // A name of only spaces trims to an empty string and counts as missing.
                if (string.IsNullOrEmpty(this.txtGroup.Text.Trim()))
                {
                    this.txtGroup.Focus();
                    this.ShowErrorMsg("Enter Group Name");
                    return false;
                }

                return true;
            }
        }
        #endregion

        /// <summary>
        /// txtGroup is not a tab stop, so it is focused here when the dialog first appears.
        /// </summary>
        private void frmGroupAddModify_Shown(object sender, EventArgs e)
        {
            this.txtGroup.Focus();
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
        /// Enter presses Save through AcceptButton and Esc presses Cancel through CancelButton.
        /// btnCancel's own DialogResult.Cancel closes the dialog even without its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new KryptonButton();
            this.btnSave = new KryptonButton();
            this.kryptonLabel1 = new KryptonLabel();
            this.txtGroup = new KryptonTextBox();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.txtGroup);
            this.kryptonPanel.Size = new Size(238, 90);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(149, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(66, 55);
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
            this.kryptonLabel1.Size = new Size(47, 20);
            this.kryptonLabel1.TabIndex = 65;
            this.kryptonLabel1.Values.Text = "Group:";
            // 
            // txtGroup
            // 
            this.txtGroup.AlwaysActive = false;
            this.txtGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtGroup.Location = new Point(52, 9);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new Size(174, 20);
            this.txtGroup.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
            this.txtGroup.TabIndex = 63;
            this.txtGroup.TabStop = false;
            // 
            // frmGroupAddModify
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(238, 90);
            this.Name = "frmGroupAddModify";
            this.Text = "Add/Modify Group";
            this.Shown += new EventHandler(this.frmGroupAddModify_Shown);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
