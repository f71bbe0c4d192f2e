/*
 * Shows the titles held in frmUserAddModify.TblTitles and handles the add, modify and delete
 * events raised by the base list. Add and modify open frmTitleAddModify, which refreshes the
 * shared table itself. Delete calls DeleteTitle on the Servers object for
 * frmUserAddModify.ServerIP and refreshes the table from GetAllTitles. After each successful
 * change LoadData rebuilds the list from that static table, so the table has to be replaced first.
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
    public class frmTitles : DALTENIA.Dialogs.frmListBase
    {
        /// <summary>
        /// Last table read by LoadData; the add and modify handlers check its row count and take
        /// its last row.
        /// </summary>
        private DataTable tbl;

        private IContainer components = null;
                
        public frmTitles()
        {
            this.InitializeComponent();
            base.OnAddNewClick += new EventHandler(OnAddNewClick);
            base.OnModifyClick += new EventHandler(OnModifyClick);
            base.OnDeleteClick += new EventHandler(OnDeleteClick);
        }

        /// <summary>
        /// Selections that do not parse to an id above zero, for example "x" or "-1", are skipped
        /// silently.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (this.SelectedValue == null)
                return;

            int iTitleId = 0;
            int.TryParse(this.SelectedValue.ToString(), out iTitleId);

            if (iTitleId > 0)
            {
                DALTENIA.DAC.Servers sr = (DALTENIA.DAC.Servers)frmMain.instance.HT_Servers[frmUserAddModify.ServerIP];
                sr.DeleteTitle(iTitleId);

                // On an empty ErrorMessage the list is rebuilt; any other message is shown in a
                // box and the list is left as it was.
                if (sr.ErrorMessage == "")
                {
                    DALTENIA.Dialogs.frmUserAddModify.TblTitles = sr.GetAllTitles().Tables[0];
                    this.LoadData();
                }
                else
                    KryptonMessageBox.Show(this, sr.ErrorMessage, Common.appShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnModifyClick(object sender, EventArgs e)
        {
            // Read with "as string", so a selection that is not a string becomes null, parses to
            // 0, and no dialog opens.
            string sValue = this.SelectedValue as string;
            int iTitleId = 0;
            int.TryParse(sValue, out iTitleId);            
            if (iTitleId > 0)
            {
                using (frmTitleAddModify frmMod = new frmTitleAddModify())
                {
                    frmMod.Load(iTitleId);
                    DialogResult res = frmMod.ShowDialog(this);                    
                    if (res == DialogResult.OK)
                        this.LoadData();

                    // Reselects the edited title after either outcome of the dialog, as long as
                    // the table has rows.
                    if (tbl.Rows.Count > 0)
                        this.SelectItem(sValue);
                }
            }
        }

        private void OnAddNewClick(object sender, EventArgs e)
        {
            using (frmTitleAddModify frmAddUser = new frmTitleAddModify())
            {
                DialogResult res = frmAddUser.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    this.LoadData();
                    // The last row of the refreshed table is selected, so the title chosen depends
                    // on the order GetAllTitles returns.
                    if (tbl.Rows.Count > 0)
                        this.SelectItem(tbl.Rows[tbl.Rows.Count - 1]["TitleId"].ToString());
                }
            }
        }
        /// <summary>
        /// Each row adds an item showing Title with TitleId as key, so id 3 titled Lead becomes
        /// item "Lead" with key "3". Items are cleared first, and a null or empty table leaves the
        /// list empty without calling base.LoadData.
        /// </summary>
        public override void LoadData()
        {
            this.ClearItems();

            tbl = DALTENIA.Dialogs.frmUserAddModify.TblTitles;
            
            if (tbl != null && tbl.Rows.Count > 0)
            {
                foreach (DataRow drow in tbl.Rows)
                {
                    string value = drow["Title"].ToString();
                    string key = drow["TitleId"].ToString();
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
            // frmTitles
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(397, 332);
            this.Name = "frmTitles";
            this.Text = "Titles";
            ((ISupportInitialize)(this.pnlContent)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
