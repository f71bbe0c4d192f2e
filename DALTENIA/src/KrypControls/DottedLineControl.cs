/*
 * Draws one horizontal dashed line across the control in the border color that the current global
 * Krypton palette gives for standalone buttons. It uses the disabled state when the control is
 * disabled. The constructor hooks the current palette's PalettePaint event and KryptonManager's
 * GlobalPaletteChanged event, and both handlers invalidate so the line repaints. The change
 * handler moves the PalettePaint subscription from the old palette to the new one, and Dispose
 * unhooks both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.KrypControls
{
    public class DottedLineControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Palette whose PalettePaint event is hooked; it is swapped on each global palette change
        /// and nulled in Dispose, and while it is null OnPaint draws nothing.
        /// </summary>
        private IPalette _palette;
        private System.ComponentModel.IContainer components = null;

        public DottedLineControl()
        {
            // ResizeRedraw repaints the whole line on every size change, which matters because the
            // stroke width follows Height.
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            _palette = KryptonManager.CurrentGlobalPalette;
            if (_palette != null)
            {
                _palette.PalettePaint += new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);
            }
            KryptonManager.GlobalPaletteChanged += new EventHandler(OnGlobalPaletteChanged);
            BackColor = Color.Transparent;
        }

        private System.Drawing.Drawing2D.DashStyle _lineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        public System.Drawing.Drawing2D.DashStyle LineStyle
        {
            get { return _lineStyle; }
            // Invalidating makes a new dash style show on the next paint.
            set { _lineStyle = value; Invalidate(); }
        }

        private void OnPalettePaint(object sender, PaletteLayoutEventArgs e)
        {
            Invalidate();
        }

        private void OnGlobalPaletteChanged(object sender, System.EventArgs e)
        {
            if (_palette != null)
            {
                // Removing a freshly built delegate works because delegates compare by target and
                // method; without this the old palette would keep invalidating this control.
                _palette.PalettePaint -= new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);
            }

            _palette = KryptonManager.CurrentGlobalPalette;

            if (_palette != null)
            {
                _palette.PalettePaint += new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_palette != null)
            {
                PaletteState state = (Enabled ? PaletteState.Normal : PaletteState.Disabled);

                Color fillColor = _palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, state);
                Color borderColor = _palette.GetBorderColor1(PaletteBorderStyle.ButtonStandalone, state);
                Color textColor = _palette.GetContentShortTextColor1(PaletteContentStyle.ButtonStandalone, state);
                Font shortTextFont = _palette.GetContentShortTextFont(PaletteContentStyle.ButtonStandalone, state);

                using (SolidBrush shadowBrush = new SolidBrush(Color.Transparent))
                    e.Graphics.FillRectangle(shadowBrush, e.ClipRectangle);

                // Pen width equals Height and the line runs along y = Height, so the stroke is
                // centered on the bottom edge: with Height 2 the 2 px pen covers y 1 to 3, and
                // only row 1 lies inside the control.
                using (Pen borderPen = new Pen(borderColor, Height))
                {
                    borderPen.DashStyle = _lineStyle;
                    e.Graphics.DrawLine(borderPen, Padding.Left, Height, Width - Padding.Right, Height);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Assigning Height below raises OnResize again; that second call sees 8 and stops, so
            // the line never grows thicker than 8 px.
            base.OnResize(e);

            // Height should be maximally 8 px
            if (Height > 8)
                Height = 8;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unhook events
            if (disposing)
            {
                if (_palette != null)
                {
                    _palette.PalettePaint -= new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);
                    _palette = null;
                }
                // GlobalPaletteChanged is static, so it holds this control until the handler is
                // removed here.
                KryptonManager.GlobalPaletteChanged -= new EventHandler(OnGlobalPaletteChanged);
     
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // DottedLineControl
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, 1);
            this.Name = "DottedLineControl";
            this.Size = new System.Drawing.Size(183, 2);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
