/*
 * Shows the group list for the current server and lets the user add, edit and delete groups. The
 * constructor wires handlers to the base list's add, modify, delete and close events. Each list
 * rebuild reads the static table frmUserAddModify.TblGroups instead of querying the server.
 * Deleting goes through the server object looked up by frmUserAddModify.ServerIP, then refreshes
 * that shared table from the server. Adding and editing open frmGroupAddModify and rebuild the
 * list when it returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    public class frmGroups : frmListBase
    {
        private DataTable tbl;
        private System.ComponentModel.IContainer components;

        public frmGroups()
        {
            InitializeComponent();
            base.OnAddNewClick += new EventHandler(OnAddNewClick);
            base.OnModifyClick += new EventHandler(OnModifyClick);
            base.OnDeleteClick += new EventHandler(OnDeleteClick);
            this.OnCloseClick += new EventHandler(frmGroups_OnCloseClick);
            // With the select button hidden, the list is used only to maintain groups, not to pick
            // one.
            this.btnSelect.Visible = false;         
        }

        void frmGroups_OnCloseClick(object sender, EventArgs e)
        {
            // Closing always reports OK to the caller, whether or not anything was changed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (SelectedValue == null)
            {
                return;
            }

            int gId = 0;
            // A non-numeric value leaves gId at 0, for example "abc" gives 0, so the delete is
            // skipped.
            int.TryParse(SelectedValue.ToString(), out gId);
            if (gId > 0)
            {
                DALTENIA.DAC.Servers serv = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
                serv.DeleteGroup(gId);
                // An empty ErrorMessage counts as success; only then is the shared table
                // re-fetched before the list is rebuilt.
                if (serv.ErrorMessage == "")
                {
                    frmUserAddModify.TblGroups = serv.GetAllGroups().Tables[0];
                    LoadData();
                }
                else
                {
                    KryptonMessageBox.Show(this, serv.ErrorMessage, DALTENIA.Common.appShortName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        private void OnModifyClick(object sender, EventArgs e)
        {
            // If SelectedValue is not a string, id is null, TryParse yields 0 and no editor opens.
            string id = SelectedValue as string;

            int gId = 0;
            int.TryParse(id, out gId);
            if (gId > 0)
            {
                using (frmGroupAddModify frm = new frmGroupAddModify())
                {
                    frm.Load(gId);

                    DialogResult dr = frm.ShowDialog(this);

                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        LoadData();
                    }
                    // The edited id is selected again because a reload clears the current
                    // selection.
                    if (tbl.Rows.Count > 0) SelectItem(id);
                }
            }
        }

        private void OnAddNewClick(object sender, EventArgs e)
        {
            using (frmGroupAddModify frm = new frmGroupAddModify())
            {
                DialogResult dr = frm.ShowDialog(this);

                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    LoadData();
                }

            }
        }

        public override void LoadData()
        {
            // Clearing first keeps a reload from adding duplicate entries.
            ClearItems();
            // Whatever the shared table last held is what the list shows.
            tbl = frmUserAddModify.TblGroups;
            if (tbl != null && tbl.Rows.Count > 0)
            {
                string value, key;
                foreach (DataRow dr in tbl.Rows)
                {
                    value = dr["GroupName"].ToString();
                    key = dr["GroupId"].ToString();
                    // Each entry shows GroupName and is keyed by GroupId, which the handlers later
                    // parse as an integer.
                    AddUIItem(value, key);
                }
                // base.LoadData is called only when there is at least one row.
                base.LoadData();
            }
        }   
        /// <summary>
        /// Release all resources used by this control
        /// </summary>
        /// <param name="disposing">true for managed resources too</param>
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
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.SuspendLayout();
            // 
            // frmGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 332);
            this.Name = "frmGroups";
            this.Text = "Groups";
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
