/*
 * Shows a small modal password prompt whose title depends on the page that opened it. The caller
 * reads Password once the dialog returns. Enter maps to OK, which sets the OK result, and Escape
 * maps to Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// Asks for a password: the user's to log on to a server, or a downloaded file's.
    /// </summary>
    public class frmAskUserPswd : DALTENIA.Dialogs.DialogBase
    {
        private IContainer components = null;
        private KryptonButton btnCancel;
        private KryptonButton btnOk;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox txtPassword;

        public frmAskUserPswd(Control ownerPage)
        {
            this.InitializeComponent();
            // A downloads page asks for a file's password rather than a log-on one. This must run
            // after InitializeComponent, which sets the default "Log On" title and would otherwise
            // overwrite it.
            if (ownerPage is DALTENIA.KrypControls.KrDownloadsPage)
                this.Text = "File Password";
        }

        public string Password
        {
            get { return this.txtPassword.Text; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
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
            this.btnCancel = new KryptonButton();
            this.btnOk = new KryptonButton();
            this.kryptonLabel1 = new KryptonLabel();
            this.txtPassword = new KryptonTextBox();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnOk);
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.txtPassword);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(166, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Values.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(83, 55);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(77, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Values.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(3, 12);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(75, 9);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(168, 20);
            this.txtPassword.TabIndex = 0;
            // 
            // frmAskUserPswd
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(255, 90);
            this.Name = "frmAskUserPswd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Log On";
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
