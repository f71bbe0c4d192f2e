// Stand-in for the Krypton Ribbon (namespace ComponentFactory.Krypton.Ribbon), which no registry serves:
// a strip of groups, each a box of buttons, so that every button can be seen and clicked.
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public class KryptonRibbon : FlowLayoutPanel
    {
        public KryptonRibbon()
        {
            Dock = DockStyle.Top;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }

    public class KryptonRibbonGroup : GroupBox
    {
        private readonly FlowLayoutPanel _items = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, WrapContents = false };

        public KryptonRibbonGroup()
        {
            _items.SizeChanged += (s, e) => Size = new Size(_items.Width + 6, _items.Height + 20);
            Controls.Add(_items);
        }

        public string TextLine1 { get { return Text; } set { Text = value; } }

        public Control.ControlCollection Items { get { return _items.Controls; } }
    }

    /// <summary>
    /// Shows its KryptonCommand's text and Enabled, and runs the command when clicked; with no
    /// command it shows its own Enabled and Text.
    /// </summary>
    public class KryptonRibbonGroupButton : Button
    {
        private KryptonCommand _command;
        private bool _enabled = true;
        private string _text = "";

        public KryptonRibbonGroupButton()
        {
            MinimumSize = new Size(72, 44);
            AutoSize = true;
        }

        public Image ImageLarge { get; set; }
        public Image ImageSmall { get; set; }

        public new bool Enabled { get { return _enabled; } set { _enabled = value; ShowState(null, null); } }
        public new string Text { get { return _text; } set { _text = value; ShowState(null, null); } }

        public KryptonCommand KryptonCommand
        {
            get { return _command; }
            set
            {
                if (_command != null) _command.PropertyChanged -= ShowState;
                _command = value;
                if (_command != null) _command.PropertyChanged += ShowState;
                ShowState(null, null);
            }
        }

        private void ShowState(object sender, EventArgs e)
        {
            base.Enabled = _command != null ? _command.Enabled : _enabled;
            base.Text = _command != null ? (_command.TextLine1 + " " + _command.TextLine2).Trim() : _text;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_command != null) _command.PerformExecute();
        }
    }
}
