/*
 * Lays out a list that fills the dialog, with a column of command buttons docked on the right.
 * Add, Modify and Delete only raise events for a subclass or owner to handle. Select closes the
 * dialog with OK when an item is selected, and Close cancels it. Subclasses fill the list through
 * ClearItems and AddUIItem in an override of LoadData, then call the base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.Dialogs
{
    /// <summary>
    /// A list of items with Add, Modify and Delete commands raised to the subclass, which fills the
    /// list in LoadData. Select closes with OK and the selected item's key in SelectedValue.
    /// </summary>
    public class frmListBase : DialogBase
    {
        /// <summary>
        /// An entry of a list, check list or combo box; it shows its Text.
        /// </summary>
        public class ListItem
        {
            public ListItem(string text, object value) : this(text, value, true)
            {
            }

            public ListItem(string text, object value, bool enabled)
            {
                Text = text;
                Value = value;
                Enabled = enabled;
            }

            public string Text { get; set; }
            public object Value { get; set; }
            public bool Enabled { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        public event EventHandler OnAddNewClick;
        public event EventHandler OnModifyClick;
        public event EventHandler OnDeleteClick;
        public event EventHandler OnCloseClick;

        protected KryptonPanel pnlContent;
        protected KryptonButton btnSelect;
        private KryptonListBox lstItems;
        private FlowLayoutPanel pnlButtons;

        public frmListBase()
        {
            this.pnlContent = new KryptonPanel();
            this.lstItems = new KryptonListBox();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnSelect = new KryptonButton();

            this.lstItems.Dock = DockStyle.Fill;
            // Double-clicking an item acts like Select, but only while the Select button is
            // visible. A subclass that hides Select therefore keeps a double-click from closing
            // the dialog.
            this.lstItems.DoubleClick += (s, e) => { if (this.btnSelect.Visible) this.btnSelect.PerformClick(); };
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Controls.Add(this.lstItems);
            this.pnlButtons.Dock = DockStyle.Right;
            this.pnlButtons.FlowDirection = FlowDirection.TopDown;
            this.pnlButtons.Width = 95;
            AddButton("Add", (s, e) => Raise(OnAddNewClick));
            AddButton("Modify", (s, e) => Raise(OnModifyClick));
            AddButton("Delete", (s, e) => Raise(OnDeleteClick));
            this.btnSelect.Values.Text = "Select";
            // With nothing selected the click does nothing and the dialog stays open.
            this.btnSelect.Click += (s, e) => { if (this.SelectedValue != null) this.DialogResult = DialogResult.OK; };
            this.pnlButtons.Controls.Add(this.btnSelect);
            // The result is set before OnCloseClick is raised, so its handlers already see Cancel.
            AddButton("Close", (s, e) => { this.DialogResult = DialogResult.Cancel; Raise(OnCloseClick); });
            // pnlContent is added first, so it is docked last and fills only the space left of the
            // right-docked button column.
            this.kryptonPanel.Controls.Add(this.pnlContent);
            this.kryptonPanel.Controls.Add(this.pnlButtons);
        }

        private void AddButton(string text, EventHandler click)
        {
            KryptonButton btn = new KryptonButton();
            btn.Values.Text = text;
            btn.Click += click;
            this.pnlButtons.Controls.Add(btn);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The key given to AddUIItem for the selected item, or null.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                ListItem item = this.lstItems.SelectedItem as ListItem;
                // An entry that is not a ListItem also gives null.
                return item == null ? null : item.Value;
            }
        }

        public void SelectItem(string key)
        {
            foreach (ListItem item in this.lstItems.Items)
            {
                // Keys are compared as text, and every item is visited. With duplicate keys the
                // last match stays selected, and with no match the selection is left unchanged.
                if (item.Value.ToString() == key)
                    this.lstItems.SelectedItem = item;
            }
        }

        protected void ClearItems()
        {
            this.lstItems.Items.Clear();
        }

        protected void AddUIItem(string text, string key)
        {
            this.lstItems.Items.Add(new ListItem(text, key));
        }

        public virtual void LoadData()
        {
            // Runs after a subclass has filled the list. With 3 items and none selected, index 0
            // gets selected. An empty list is left with no selection.
            if (this.lstItems.SelectedIndex < 0 && this.lstItems.Items.Count > 0)
                this.lstItems.SelectedIndex = 0;
        }
    }
}
