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

    /// <summary>Shows its KryptonCommand's text and Enabled, and runs the command when clicked.</summary>
    public class KryptonRibbonGroupButton : Button
    {
        private KryptonCommand _command;

        public KryptonRibbonGroupButton()
        {
            MinimumSize = new Size(72, 44);
            AutoSize = true;
        }

        public Image ImageLarge { get; set; }
        public Image ImageSmall { get; set; }

        public KryptonCommand KryptonCommand
        {
            get { return _command; }
            set
            {
                if (_command != null) _command.PropertyChanged -= Command_PropertyChanged;
                _command = value;
                if (_command != null)
                {
                    _command.PropertyChanged += Command_PropertyChanged;
                    Command_PropertyChanged(null, null);
                }
            }
        }

        private void Command_PropertyChanged(object sender, EventArgs e)
        {
            Enabled = _command.Enabled;
            Text = (_command.TextLine1 + " " + _command.TextLine2).Trim();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_command != null) _command.PerformExecute();
        }
    }
}
