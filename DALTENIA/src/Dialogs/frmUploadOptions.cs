/*
 * Edits upload settings held in static fields of frmUploadFile. On Load the four values are copied
 * into the controls, and Accept copies them back and closes with DialogResult OK. Cancel closes
 * without writing anything, so the shared values keep what they held before the dialog opened. The
 * password box follows the protect checkbox through its CheckStateChanged handler, which
 * InitializeComponent wires up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    public class frmUploadOptions : DialogBase
    {
        private IContainer components;
        private KryptonPanel pnlAdditional;
        private KryptonLabel chkAdd_PassProtectFile;
        private KryptonCheckBox chkAdd_EmailMe;
        private KryptonCheckBox chkAdd_SendEmailToContacts;
        private KryptonTextBox txtAdd_Password;
        private KryptonLabel kryptonLabel9;
        private KryptonCheckBox chkAdd_PassProtect;
        private KryptonButton btnCancel;
        private KryptonButton btnSave;

        public frmUploadOptions()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void chkAdd_PassProtect_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking empties the box, so a password typed earlier is dropped once protection
            // is turned off.
            if (chkAdd_PassProtect.Checked)
            {
                txtAdd_Password.Enabled = true;
                return;
            }

            txtAdd_Password.Enabled = false;
            txtAdd_Password.Text = "";
            return;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            frmUploadFile.PasswordProtected = chkAdd_PassProtect.Checked;
            // The password is stored without surrounding spaces. With protection off, the handler
            // has already emptied the box, so FilePassword becomes empty.
            frmUploadFile.FilePassword = txtAdd_Password.Text.Trim();
            frmUploadFile.EmailToContacts = chkAdd_SendEmailToContacts.Checked;
            frmUploadFile.EmailToMe = chkAdd_EmailMe.Checked;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void frmUploadOptions_Load(object sender, EventArgs e)
        {
            // Setting Checked to true raises CheckStateChanged, which enables the password box
            // before its text is filled in.
            chkAdd_PassProtect.Checked = frmUploadFile.PasswordProtected;
            txtAdd_Password.Text = frmUploadFile.FilePassword;
            chkAdd_SendEmailToContacts.Checked = frmUploadFile.EmailToContacts;
            chkAdd_EmailMe.Checked = frmUploadFile.EmailToMe;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlAdditional = new KryptonPanel();
            this.chkAdd_PassProtectFile = new KryptonLabel();
            this.chkAdd_EmailMe = new KryptonCheckBox();
            this.chkAdd_SendEmailToContacts = new KryptonCheckBox();
            this.txtAdd_Password = new KryptonTextBox();
            this.kryptonLabel9 = new KryptonLabel();
            this.chkAdd_PassProtect = new KryptonCheckBox();
            this.btnCancel = new KryptonButton();
            this.btnSave = new KryptonButton();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((ISupportInitialize)(this.pnlAdditional)).BeginInit();
            this.pnlAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.pnlAdditional);
            this.kryptonPanel.Size = new Size(583, 265);
            // 
            // pnlAdditional
            // 
            this.pnlAdditional.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlAdditional.Controls.Add(this.chkAdd_PassProtectFile);
            this.pnlAdditional.Controls.Add(this.chkAdd_EmailMe);
            this.pnlAdditional.Controls.Add(this.chkAdd_SendEmailToContacts);
            this.pnlAdditional.Controls.Add(this.txtAdd_Password);
            this.pnlAdditional.Controls.Add(this.kryptonLabel9);
            this.pnlAdditional.Controls.Add(this.chkAdd_PassProtect);
            this.pnlAdditional.Location = new Point(0, 3);
            this.pnlAdditional.Name = "pnlAdditional";
            this.pnlAdditional.Size = new Size(583, 219);
            this.pnlAdditional.TabIndex = 16;
            // 
            // chkAdd_PassProtectFile
            // 
            this.chkAdd_PassProtectFile.Location = new Point(27, 37);
            this.chkAdd_PassProtectFile.Name = "chkAdd_PassProtectFile";
            this.chkAdd_PassProtectFile.Size = new Size(164, 20);
            this.chkAdd_PassProtectFile.TabIndex = 67;
            this.chkAdd_PassProtectFile.Values.Text = "with the following password";
            // 
            // chkAdd_EmailMe
            // 
            this.chkAdd_EmailMe.Checked = true;
            this.chkAdd_EmailMe.CheckState = CheckState.Checked;
            this.chkAdd_EmailMe.Location = new Point(12, 164);
            this.chkAdd_EmailMe.Name = "chkAdd_EmailMe";
            this.chkAdd_EmailMe.Size = new Size(326, 20);
            this.chkAdd_EmailMe.TabIndex = 66;
            this.chkAdd_EmailMe.Values.Text = "Send me an email each time anyone downloads this file";
            // 
            // chkAdd_SendEmailToContacts
            // 
            this.chkAdd_SendEmailToContacts.Checked = true;
            this.chkAdd_SendEmailToContacts.CheckState = CheckState.Checked;
            this.chkAdd_SendEmailToContacts.Location = new Point(12, 123);
            this.chkAdd_SendEmailToContacts.Name = "chkAdd_SendEmailToContacts";
            this.chkAdd_SendEmailToContacts.Size = new Size(488, 20);
            this.chkAdd_SendEmailToContacts.TabIndex = 65;
            this.chkAdd_SendEmailToContacts.Values.Text = "Send an email to the contacts in the contact list once the files are ready for download";
            // 
            // txtAdd_Password
            // 
            this.txtAdd_Password.AlwaysActive = false;
            this.txtAdd_Password.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAdd_Password.Enabled = false;
            this.txtAdd_Password.Location = new Point(81, 66);
            this.txtAdd_Password.Name = "txtAdd_Password";
            this.txtAdd_Password.Size = new Size(291, 20);
            this.txtAdd_Password.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
            this.txtAdd_Password.TabIndex = 64;
            this.txtAdd_Password.TabStop = false;
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new Point(12, 66);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new Size(65, 20);
            this.kryptonLabel9.TabIndex = 1;
            this.kryptonLabel9.Values.Text = "Password:";
            // 
            // chkAdd_PassProtect
            // 
            this.chkAdd_PassProtect.Location = new Point(12, 19);
            this.chkAdd_PassProtect.Name = "chkAdd_PassProtect";
            this.chkAdd_PassProtect.Size = new Size(374, 20);
            this.chkAdd_PassProtect.TabIndex = 0;
            this.chkAdd_PassProtect.Values.Text = "Password protect this file so the recipient can only download file";
            this.chkAdd_PassProtect.CheckStateChanged += new EventHandler(this.chkAdd_PassProtect_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(466, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(105, 25);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Values.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(355, 228);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(105, 25);
            this.btnSave.TabIndex = 17;
            this.btnSave.Values.Text = "Accept";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // frmUploadOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(583, 265);
            this.Name = "frmUploadOptions";
            this.Text = "Upload file Options";
            this.Load += new EventHandler(this.frmUploadOptions_Load);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlAdditional)).EndInit();
            this.pnlAdditional.ResumeLayout(false);
            this.pnlAdditional.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
