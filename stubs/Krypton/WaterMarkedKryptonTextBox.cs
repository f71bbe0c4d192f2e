// Stand-in for the WaterMarkedKryptonTextBox library, which no registry serves:
// a KryptonTextBox that shows its watermark text while it is empty and not focused.
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WaterMarkedKryptonTextBox
{
    public class WaterMarkedKryptonTextBox : KryptonTextBox
    {
        private readonly Label _waterMark = new Label { ForeColor = Color.Gray, Dock = DockStyle.Fill, Cursor = Cursors.IBeam };

        public WaterMarkedKryptonTextBox()
        {
            _waterMark.Click += (s, e) => Focus();
            Controls.Add(_waterMark);
        }

        public string WaterMarkText { get { return _waterMark.Text; } set { _waterMark.Text = value; } }
        /// <summary>
        /// These watermark settings are only stored: the watermark is always gray in the label's
        /// font, while the library draws with them.
        /// </summary>
        public Font WaterMarkFont { get; set; }
        public Color WaterMarkFontColor { get; set; }
        public Color WaterMarkBackColor { get; set; }
        public bool WaterMarkUseFont { get; set; }
        public bool WaterMarkUseFontColor { get; set; }
        public bool WaterMarkUseBackColor { get; set; }

        private void ShowWaterMark()
        {
            _waterMark.Visible = !Focused && Text.Length == 0;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ShowWaterMark(); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); ShowWaterMark(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); ShowWaterMark(); }
    }
}
