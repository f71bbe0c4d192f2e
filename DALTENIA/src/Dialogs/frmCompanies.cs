/*
 * Lists companies from the shared table frmUserAddModify.TblCompanies and lets the user add,
 * rename or delete them. The base list raises add, modify and delete events, which are wired to
 * handlers here. Add and modify open frmCompanyAddModify, while delete calls the Servers object
 * stored in frmMain.instance.HT_Servers under frmUserAddModify.ServerIP. After each successful
 * change that static table is replaced with a fresh GetAllCompanies result, and LoadData rebuilds
 * the list from it, so the table must be refreshed before LoadData runs.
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
    public class frmCompanies : DALTENIA.Dialogs.frmListBase
    {
        /// <summary>
        /// Table last read by LoadData; the add and modify handlers use it for the row count and to
        /// find the newest row.
        /// </summary>
        private DataTable tbl;

        private IContainer components = null;
                
        public frmCompanies()
        {
            this.InitializeComponent();
            base.OnAddNewClick += new EventHandler(OnAddNewClick);
            base.OnModifyClick += new EventHandler(OnModifyClick);
            base.OnDeleteClick += new EventHandler(OnDeleteClick);
        }

        /// <summary>
        /// A selected value that does not parse to an id above zero, such as "abc" or "0", is
        /// ignored without any message.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (this.SelectedValue == null)
                return;

            int iCompanyId = 0;
            int.TryParse(this.SelectedValue.ToString(), out iCompanyId);

            if (iCompanyId > 0)
            {
                DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
                sr.DeleteCompany(iCompanyId);

                // An empty ErrorMessage means the delete succeeded; otherwise the list is left as
                // it was and the server's message is shown.
                if (sr.ErrorMessage == "")
                {
                    DALTENIA.Dialogs.frmUserAddModify.TblCompanies = sr.GetAllCompanies().Tables[0];
                    this.LoadData();
                }
                else
                    KryptonMessageBox.Show(this, sr.ErrorMessage, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnModifyClick(object sender, EventArgs e)
        {
            // The selection is read with "as string", so a non-string value gives null, TryParse
            // yields 0 and no dialog opens.
            string sValue = this.SelectedValue as string;
            int iCompanyId = 0;
            int.TryParse(sValue, out iCompanyId);            
            if (iCompanyId > 0)
            {
                using (frmCompanyAddModify frmMod = new frmCompanyAddModify())
                {
                    frmMod.Load(iCompanyId);
                    DialogResult res = frmMod.ShowDialog(this);                    
                    if (res == DialogResult.OK)
                        this.LoadData();

                    // This runs whether the dialog returned OK or was cancelled, so the company
                    // that was opened stays selected after the list reloads.
                    if (tbl.Rows.Count > 0)
                        this.SelectItem(sValue);
                }
            }
        }

        private void OnAddNewClick(object sender, EventArgs e)
        {
            using (frmCompanyAddModify frmAddUser = new frmCompanyAddModify())
            {
                DialogResult res = frmAddUser.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    this.LoadData();
                    // The item selected is the last row of the refreshed table, so which company
                    // that is follows the row order GetAllCompanies returns.
                    if (tbl.Rows.Count > 0)
                        this.SelectItem(tbl.Rows[tbl.Rows.Count - 1]["CompanyId"].ToString());
                }
            }
        }
        /// <summary>
        /// Clears first so repeated calls do not duplicate items. Each row shows CompanyName and
        /// uses CompanyId as key, so a row with id 7 named Alpha becomes item "Alpha" with key "7".
        /// A null or empty table leaves the list empty and skips base.LoadData.
        /// </summary>
        public override void LoadData()
        {
            this.ClearItems();

            tbl = DALTENIA.Dialogs.frmUserAddModify.TblCompanies;
            
            if (tbl != null && tbl.Rows.Count > 0)
            {
                foreach (DataRow drow in tbl.Rows)
                {
                    string value = drow["CompanyName"].ToString();
                    string key = drow["CompanyId"].ToString();
                    this.AddUIItem(value, key);
                }
                base.LoadData();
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.pnlContent)).BeginInit();
            this.SuspendLayout();
            // 
            // frmCompanies
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(397, 332);
            this.Name = "frmCompanies";
            this.Text = "Companies";
            ((ISupportInitialize)(this.pnlContent)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
