namespace DALTENIA.Dialogs
{
    partial class frmSelectContacts
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblAllContactsLable = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lstAllContacts = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnPushToRight = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushAllToRight = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushToLeft = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPushAllToLeft = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lstSelUses = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.txtSearch1 = new WaterMarkedKryptonTextBox.WaterMarkedKryptonTextBox();
            this.btnTxtSearch1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.btnTxtClearSearch1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.lblUserInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.lblUserInfo);
            this.kryptonPanel.Controls.Add(this.txtSearch1);
            this.kryptonPanel.Controls.Add(this.lstSelUses);
            this.kryptonPanel.Controls.Add(this.btnPushAllToLeft);
            this.kryptonPanel.Controls.Add(this.btnPushToLeft);
            this.kryptonPanel.Controls.Add(this.kryptonButton3);
            this.kryptonPanel.Controls.Add(this.btnPushAllToRight);
            this.kryptonPanel.Controls.Add(this.btnPushToRight);
            this.kryptonPanel.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel.Controls.Add(this.lstAllContacts);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnSave);
            this.kryptonPanel.Controls.Add(this.lblAllContactsLable);
            this.kryptonPanel.Size = new System.Drawing.Size(409, 406);
            this.kryptonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonPanel_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 371);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(237, 371);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 25);
            this.btnSave.TabIndex = 10;
            this.btnSave.Values.Text = "Accept";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblAllContactsLable
            // 
            this.lblAllContactsLable.Location = new System.Drawing.Point(8, 12);
            this.lblAllContactsLable.Name = "lblAllContactsLable";
            this.lblAllContactsLable.Size = new System.Drawing.Size(75, 20);
            this.lblAllContactsLable.TabIndex = 65;
            this.lblAllContactsLable.Values.Text = "All Contacts";
            // 
            // lstAllContacts
            // 
            this.lstAllContacts.Location = new System.Drawing.Point(12, 67);
            this.lstAllContacts.Name = "lstAllContacts";
            this.lstAllContacts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAllContacts.Size = new System.Drawing.Size(156, 216);
            this.lstAllContacts.TabIndex = 73;
            this.lstAllContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAllContacts_KeyDown);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(236, 38);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(108, 20);
            this.kryptonLabel2.TabIndex = 75;
            this.kryptonLabel2.Values.Text = "Selected Contacts";
            // 
            // btnPushToRight
            // 
            this.btnPushToRight.Location = new System.Drawing.Point(176, 87);
            this.btnPushToRight.Name = "btnPushToRight";
            this.btnPushToRight.Size = new System.Drawing.Size(55, 25);
            this.btnPushToRight.TabIndex = 80;
            this.btnPushToRight.Values.Text = ">";
            this.btnPushToRight.Click += new System.EventHandler(this.btnPushToRight_Click);
            // 
            // btnPushAllToRight
            // 
            this.btnPushAllToRight.Location = new System.Drawing.Point(176, 117);
            this.btnPushAllToRight.Name = "btnPushAllToRight";
            this.btnPushAllToRight.Size = new System.Drawing.Size(55, 25);
            this.btnPushAllToRight.TabIndex = 81;
            this.btnPushAllToRight.Values.Text = ">>";
            this.btnPushAllToRight.Click += new System.EventHandler(this.btnPushAllToRight_Click);
            // 
            // kryptonButton3
            // 
            this.kryptonButton3.Location = new System.Drawing.Point(177, 150);
            this.kryptonButton3.Name = "kryptonButton3";
            this.kryptonButton3.Size = new System.Drawing.Size(55, 42);
            this.kryptonButton3.TabIndex = 82;
            this.kryptonButton3.Values.ExtraText = "New\r\nGuest\r\n";
            this.kryptonButton3.Values.Text = "";
            this.kryptonButton3.Click += new System.EventHandler(this.lnkCreateGuest_LinkClicked);
            // 
            // btnPushToLeft
            // 
            this.btnPushToLeft.Location = new System.Drawing.Point(176, 202);
            this.btnPushToLeft.Name = "btnPushToLeft";
            this.btnPushToLeft.Size = new System.Drawing.Size(55, 25);
            this.btnPushToLeft.TabIndex = 83;
            this.btnPushToLeft.Values.Text = "<";
            this.btnPushToLeft.Click += new System.EventHandler(this.btnPushToLeft_Click);
            // 
            // btnPushAllToLeft
            // 
            this.btnPushAllToLeft.Location = new System.Drawing.Point(176, 232);
            this.btnPushAllToLeft.Name = "btnPushAllToLeft";
            this.btnPushAllToLeft.Size = new System.Drawing.Size(55, 25);
            this.btnPushAllToLeft.TabIndex = 84;
            this.btnPushAllToLeft.Values.Text = "<<";
            this.btnPushAllToLeft.Click += new System.EventHandler(this.btnPushAllToLeft_Click);
            // 
            // lstSelUses
            // 
            this.lstSelUses.Location = new System.Drawing.Point(241, 67);
            this.lstSelUses.Name = "lstSelUses";
            this.lstSelUses.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelUses.Size = new System.Drawing.Size(156, 216);
            this.lstSelUses.TabIndex = 85;
            this.lstSelUses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSelUses_KeyDown);
            // 
            // txtSearch1
            // 
            this.txtSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch1.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.btnTxtSearch1,
            this.btnTxtClearSearch1});
            this.txtSearch1.Location = new System.Drawing.Point(12, 35);
            this.txtSearch1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch1.Name = "txtSearch1";
            this.txtSearch1.Size = new System.Drawing.Size(156, 24);
            this.txtSearch1.StateCommon.Content.Color1 = System.Drawing.Color.Gray;
            this.txtSearch1.TabIndex = 86;
            this.txtSearch1.WaterMarkBackColor = System.Drawing.Color.Empty;
            this.txtSearch1.WaterMarkFont = null;
            this.txtSearch1.WaterMarkFontColor = System.Drawing.Color.Gray;
            this.txtSearch1.WaterMarkText = "Search";
            this.txtSearch1.WaterMarkUseBackColor = true;
            this.txtSearch1.WaterMarkUseFont = true;
            this.txtSearch1.WaterMarkUseFontColor = true;
            this.txtSearch1.TextChanged += new System.EventHandler(this.txtSearch1_TextChanged);
            this.txtSearch1.Enter += new System.EventHandler(this.txtSearch1_Enter);
            this.txtSearch1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch1_KeyDown);
            this.txtSearch1.Leave += new System.EventHandler(this.txtSearch1_Leave);
            // 
            // btnTxtSearch1
            // 
            this.btnTxtSearch1.Image = global::DALTENIA.Properties.Resources.Search1;
            this.btnTxtSearch1.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Custom1;
            this.btnTxtSearch1.UniqueName = "BF6251253C914B5F6DA3AA0AB28A0564";
            this.btnTxtSearch1.Click += new System.EventHandler(this.btnTxtSearch1_Click);
            // 
            // btnTxtClearSearch1
            // 
            this.btnTxtClearSearch1.Image = global::DALTENIA.Properties.Resources.SearchClose;
            this.btnTxtClearSearch1.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Custom1;
            this.btnTxtClearSearch1.UniqueName = "36B2EEBA6A924D750A98FDC080ED72BC";
            this.btnTxtClearSearch1.Visible = false;
            this.btnTxtClearSearch1.Click += new System.EventHandler(this.btnTxtClearSearch1_Click);
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Location = new System.Drawing.Point(6, 292);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new System.Drawing.Size(447, 20);
            this.lblUserInfo.TabIndex = 87;
            this.lblUserInfo.Values.Text = "Click on New Guest for more info on getting your own server and adding guests";
            // 
            // frmSelectContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(409, 406);
            this.Name = "frmSelectContacts";
            this.Text = "Select Contacts";
            this.Load += new System.EventHandler(this.frmSelectContacts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSave;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAllContactsLable;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstAllContacts;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushAllToLeft;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushToLeft;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushAllToRight;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPushToRight;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstSelUses;
        private WaterMarkedKryptonTextBox.WaterMarkedKryptonTextBox txtSearch1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnTxtSearch1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btnTxtClearSearch1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUserInfo;
    }
}
