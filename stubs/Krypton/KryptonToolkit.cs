// Stand-in for the Krypton Toolkit (namespace ComponentFactory.Krypton.Toolkit), which no registry serves.
// Plain WinForms controls with only the members goTransfer uses; the palette settings are kept, not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// These enums hold only the few values used here; Krypton's enums of the same names define
    /// many more.
    /// </summary>
    public enum ButtonStyle { CalendarDay }
    public enum DataGridViewStyle { Mixed }
    public enum InheritBool { Inherit, True, False }
    public enum KryptonLinkBehavior { AlwaysUnderline, NeverUnderline }
    public enum LabelStyle { Custom1 }
    public enum PaletteBackStyle { ControlClient, GridBackgroundList, InputControlStandalone, ControlToolTip, ButtonStandalone }
    public enum PaletteBorderStyle { ButtonStandalone }
    public enum PaletteButtonSpecStyle { PendantRestore }
    public enum PaletteButtonStyle { Custom1 }
    public enum PaletteContentStyle { ButtonStandalone }
    [Flags]
    public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }
    public enum PaletteMode { Office2010Silver }
    public enum PaletteState { Normal, Disabled }
    public enum PaletteTextTrim { EllipsisCharacter }
    public enum SeparatorStyle { HighProfile, LowProfile }

    public class PaletteBack
    {
        public Color Color1 { get; set; }
        public float ColorAngle { get; set; }
        public InheritBool Draw { get; set; }
        public Image Image { get; set; }
    }

    public class PaletteBorder
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
        public int Rounding { get; set; }
        public int Width { get; set; }
    }

    public class PaletteContent
    {
        public Padding Padding { get; set; }
        public Color Color1 { get; set; }
    }

    public class PaletteText
    {
        public Font Font { get; set; }
        public Color Color1 { get; set; }
        public PaletteTextTrim Trim { get; set; }
    }

    public class PaletteGridStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
    }

    /// <summary>The look of one state of a control (StateCommon, StateNormal, ...).</summary>
    public class PaletteStates
    {
        private PaletteStates _dataCell, _separator;
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBack Background { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteContent Content { get; } = new PaletteContent();
        public PaletteText ShortText { get; } = new PaletteText();
        public Padding Padding { get; set; }
        public Color Color1 { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
        public PaletteStates DataCell { get { return _dataCell ?? (_dataCell = new PaletteStates()); } }
        public PaletteStates Separator { get { return _separator ?? (_separator = new PaletteStates()); } }
    }

    /// <summary>Values.Text and Values.Heading are the control's own Text.</summary>
    public class ControlValues
    {
        private readonly Control _owner;
        private string _text = "", _extraText;
        public ControlValues(Control owner) { _owner = owner; }
        public string Text { get { return _owner.Text; } set { _text = value; Show(); } }
        public string Heading { get { return _owner.Text; } set { _text = value; Show(); } }
        public string ExtraText { get { return _extraText; } set { _extraText = value; Show(); } }
        /// <summary>
        /// Text and ExtraText are joined on one line and the getters read that joined text back:
        /// Text "Size" with ExtraText "12\r\nKB" reads "Size 12 KB". Krypton draws ExtraText apart
        /// and returns each value as set.
        /// </summary>
        private void Show() { _owner.Text = (_text + " " + (_extraText ?? "").Replace("\r\n", " ")).Trim(); }
        public Image Image { get; set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new ControlValues(this); AutoSize = true; }
        public ControlValues Values { get; private set; }
        public LabelStyle LabelStyle { get; set; }
        public PaletteStates StateCommon { get; } = new PaletteStates();
        public PaletteStates StateNormal { get; } = new PaletteStates();
    }

    public class KryptonLinkLabel : KryptonLabel
    {
        public KryptonLinkLabel() { ForeColor = Color.Blue; Cursor = Cursors.Hand; }
        public event EventHandler LinkClicked;
        /// <summary>
        /// LinkBehavior is only stored: the text is always blue and never underlined, while Krypton
        /// underlines as it says.
        /// </summary>
        public KryptonLinkBehavior LinkBehavior { get; set; }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (LinkClicked != null) LinkClicked(this, e);
        }
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new ControlValues(this); }
        public ControlValues Values { get; private set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteStates StateCommon { get; } = new PaletteStates();
        public PaletteStates StatePressed { get; } = new PaletteStates();
        public PaletteStates StateNormal { get; } = new PaletteStates();
        public PaletteStates StateTracking { get; } = new PaletteStates();
    }

    public class KryptonCheckButton : KryptonButton
    {
        /// <summary>
        /// Checked is a plain property that a click does not toggle, unlike Krypton's check button,
        /// which toggles on each click.
        /// </summary>
        public bool Checked { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public PaletteStates StateCheckedNormal { get; } = new PaletteStates();
        public PaletteStates StateCheckedTracking { get; } = new PaletteStates();
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { Values = new ControlValues(this); AutoSize = true; }
        public ControlValues Values { get; private set; }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton() { Values = new ControlValues(this); AutoSize = true; }
        public ControlValues Values { get; private set; }
    }

    /// <summary>Each ButtonSpecAny shows as a small button at the right edge of its control.</summary>
    public class ButtonSpecAny : Component
    {
        private bool _visible = true;
        internal Button Button;
        public string Text { get; set; }
        public string UniqueName { get; set; }
        public Image Image { get; set; }
        public PaletteButtonStyle Style { get; set; }
        public PaletteButtonSpecStyle Type { get; set; }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (Button != null) Button.Visible = value; }
        }
        public event EventHandler Click;
        internal void PerformClick() { if (Click != null) Click(this, EventArgs.Empty); }
    }

    public class ButtonSpecCollection
    {
        private readonly Control _owner;
        public ButtonSpecCollection(Control owner) { _owner = owner; }
        public void AddRange(ButtonSpecAny[] specs)
        {
            foreach (ButtonSpecAny spec in specs)
            {
                ButtonSpecAny s = spec;
                // Image and Type are ignored, so a PendantRestore spec shows only its Text or
                // "...", where Krypton draws the glyph for its type.
                s.Button = new Button { Text = string.IsNullOrEmpty(s.Text) ? "..." : s.Text, Dock = DockStyle.Right, Width = 24, Visible = s.Visible, Cursor = Cursors.Default };
                s.Button.Click += (sender, e) => s.PerformClick();
                _owner.Controls.Add(s.Button);
            }
        }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox() { ButtonSpecs = new ButtonSpecCollection(this); }
        public ButtonSpecCollection ButtonSpecs { get; private set; }
        public bool AlwaysActive { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteStates StateActive { get; } = new PaletteStates();
        public PaletteStates StateCommon { get; } = new PaletteStates();
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox() { ButtonSpecs = new ButtonSpecCollection(this); }
        public ButtonSpecCollection ButtonSpecs { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class KryptonListBox : ListBox
    {
        public ListBox ListBox { get { return this; } }
    }

    public class KryptonCheckedListBox : CheckedListBox
    {
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteBackStyle PanelBackStyle { get; set; }
        public PaletteStates StateCommon { get; } = new PaletteStates();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A bordered group whose content goes into Panel.</summary>
    public class KryptonGroup : KryptonPanel
    {
        public KryptonGroup()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(Panel);
        }
        public KryptonPanel Panel { get; private set; }
    }

    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Values = new ControlValues(this);
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }
        public ControlValues Values { get; private set; }
        public KryptonPanel Panel { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class KryptonSplitterPanel : KryptonPanel
    {
    }

    /// <summary>Panel1 and Panel2 fill the split container's own panels.</summary>
    public class KryptonSplitContainer : SplitContainer
    {
        public KryptonSplitContainer()
        {
            Panel1 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
            Panel2 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public new KryptonSplitterPanel Panel1 { get; private set; }
        public new KryptonSplitterPanel Panel2 { get; private set; }
        public PaletteBackStyle ContainerBackStyle { get; set; }
        public SeparatorStyle SeparatorStyle { get; set; }
    }

    /// <summary>
    /// The separator draws nothing and cannot be dragged, unlike Krypton's, which can be dragged to
    /// move a split.
    /// </summary>
    public class KryptonSeparator : Control, ISupportInitialize
    {
        public Orientation Orientation { get; set; }
        public SeparatorStyle SeparatorStyle { get; set; }
        public int SplitterWidth { get; set; }
        public PaletteBackStyle ContainerBackStyle { get; set; }
        public PaletteStates StateCommon { get; } = new PaletteStates();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class KryptonDataGridView : DataGridView
    {
        public PaletteGridStyles GridStyles { get; } = new PaletteGridStyles();
        public PaletteStates StateCommon { get; } = new PaletteStates();
        public PaletteStates StateSelected { get; } = new PaletteStates();
    }

    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }

    public class KryptonDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
    }

    /// <summary>Shows dates with CustomFormat.</summary>
    public class KryptonDataGridViewDateTimePickerColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Cells are plain text cells with no date picker, so only CustomFormat takes effect;
        /// Krypton's column edits with a date-time picker.
        /// </summary>
        public bool Checked { get; set; }
        public DateTimePickerFormat Format { get; set; }
        public string CustomFormat
        {
            get { return DefaultCellStyle.Format; }
            set { DefaultCellStyle.Format = value; }
        }
    }

    /// <summary>An action shared by the ribbon buttons it is given to.</summary>
    public class KryptonCommand : Component
    {
        private bool _enabled = true;
        private string _textLine1 = "", _textLine2 = "";
        public event EventHandler Execute;
        public event PropertyChangedEventHandler PropertyChanged;
        public Image ImageLarge { get; set; }
        public Image ImageSmall { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed("Enabled"); } }
        public string TextLine1 { get { return _textLine1; } set { _textLine1 = value; Changed("TextLine1"); } }
        public string TextLine2 { get { return _textLine2; } set { _textLine2 = value; Changed("TextLine2"); } }

        public void PerformExecute()
        {
            if (_enabled && Execute != null) Execute(this, EventArgs.Empty);
        }

        private void Changed(string property)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }

    public class PaletteLayoutEventArgs : EventArgs
    {
    }

    public interface IPalette
    {
        event EventHandler<PaletteLayoutEventArgs> PalettePaint;
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);
        Color GetBorderColor1(PaletteBorderStyle style, PaletteState state);
        Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state);
        Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state);
    }

    /// <summary>The global palette: the system colours.</summary>
    public static class KryptonManager
    {
        private class SystemPalette : IPalette
        {
            /// <summary>
            /// Every getter gives system colours or the default font whatever is asked, and
            /// PalettePaint handlers are dropped; Krypton's palettes vary by style and raise the
            /// event.
            /// </summary>
            public event EventHandler<PaletteLayoutEventArgs> PalettePaint { add { } remove { } }
            public Color GetBackColor1(PaletteBackStyle style, PaletteState state) { return SystemColors.Control; }
            public Color GetBorderColor1(PaletteBorderStyle style, PaletteState state) { return SystemColors.ControlDark; }
            public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state) { return state == PaletteState.Disabled ? SystemColors.GrayText : SystemColors.ControlText; }
            public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state) { return SystemFonts.DefaultFont; }
        }

        public static IPalette CurrentGlobalPalette { get; } = new SystemPalette();
        /// <summary>
        /// Handlers are dropped and never called, unlike Krypton, which raises this when the global
        /// palette changes.
        /// </summary>
        public static event EventHandler GlobalPaletteChanged { add { } remove { } }
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
