/*
 * Paints a shadow frame of tiled images inset shadowMargin pixels from each edge of a Krypton
 * panel, then a 1 px rectangle inside it in the global palette's standalone button border color.
 * Four edge strips are filled with tiled texture brushes, and four corner images fill the squares
 * the strips leave out. The shadow images are static and shared by every instance.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DALTENIA.KrypControls
{
    public class KrBaseShadowPanel : KryptonPanel
    {
        /// <summary>
        /// Loaded from resources once, when the type is first used, and shared by all panels;
        /// OnPaint draws them but never disposes them.
        /// </summary>
        private static Image shadowDownRight = global::DALTENIA.Properties.Resources.tshadowdownright;
        private static Image shadowDownLeft = global::DALTENIA.Properties.Resources.tshadowdownleft;
        private static Image shadowDown = global::DALTENIA.Properties.Resources.tshadowdown;
        private static Image shadowRight = global::DALTENIA.Properties.Resources.tshadowright;
        private static Image shadowTopRight = global::DALTENIA.Properties.Resources.tshadowtopright;
        private static Image shadowUp = global::DALTENIA.Properties.Resources.tshadowup;
        private static Image shadowLeft = global::DALTENIA.Properties.Resources.tshadowleft;
        private static Image shadowTopLeft = global::DALTENIA.Properties.Resources.tshadowtopleft;


        /// <summary>
        /// shadowSize is the thickness of each strip and corner square, and shadowMargin is the gap
        /// to the control edge; together they make 7 px with these defaults.
        /// </summary>
        private int shadowSize = 5;
        private int shadowMargin = 2;

        public KrBaseShadowPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the styles set above immediately.
            UpdateStyles();
        }

        protected override void InitLayout()
        {
            base.InitLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            TextureBrush brushRight = new TextureBrush(shadowRight, System.Drawing.Drawing2D.WrapMode.Tile);
            TextureBrush brushDown = new TextureBrush(shadowDown, System.Drawing.Drawing2D.WrapMode.Tile);
            TextureBrush brushTop = new TextureBrush(shadowUp, System.Drawing.Drawing2D.WrapMode.Tile);
            TextureBrush brushLeft = new TextureBrush(shadowLeft, System.Drawing.Drawing2D.WrapMode.Tile);

            // Each brush's offset across its strip equals the strip's position, so the image
            // starts at the strip's outer edge: with Height 100 the bottom brush starts at y = 100
            // - 5 - 2 = 93, the same y as rectDown.
            brushDown.TranslateTransform(shadowMargin, this.Height - shadowSize - shadowMargin);
            brushRight.TranslateTransform(this.Width - shadowSize - shadowMargin, shadowMargin);
            brushTop.TranslateTransform(shadowSize, shadowMargin);
            brushLeft.TranslateTransform(shadowMargin, shadowSize);

            // Each edge strip is shortened by shadowSize + shadowMargin at both ends (7 px with
            // defaults) so it stops where the corner images begin.
            Rectangle rectDown = new Rectangle(shadowSize + shadowMargin, this.Height - shadowSize - shadowMargin, this.Width - (shadowSize + shadowMargin) * 2, shadowSize);
            // For a 200 x 100 panel the right strip sits at x 193, y 7 and is 5 wide and 86 tall,
            // stopping 7 px short of each end where the corners go.
            Rectangle rectRight = new Rectangle(this.Width - shadowSize - shadowMargin, shadowSize + shadowMargin, shadowSize, this.Height - (shadowSize + shadowMargin) * 2);
            Rectangle rectTop = new Rectangle(shadowSize + shadowMargin, shadowMargin, this.Width - (shadowSize + shadowMargin) * 2, shadowSize);
            Rectangle rectLeft = new Rectangle(shadowMargin, shadowSize + shadowMargin, shadowSize, this.Height - (shadowSize + shadowMargin) * 2);

            g.FillRectangle(brushDown, rectDown);
            g.FillRectangle(brushRight, rectRight);
            g.FillRectangle(brushTop, rectTop);
            g.FillRectangle(brushLeft, rectLeft);

            // Corners fill the 5 px squares left by the strips, e.g. top-right at (193, 2) for a
            // 200 px wide panel.
            g.DrawImage(shadowTopRight, new Rectangle(this.Width - shadowSize - shadowMargin, shadowMargin, shadowSize, shadowSize));
            g.DrawImage(shadowDownRight, new Rectangle(this.Width - shadowSize - shadowMargin, this.Height - shadowSize - shadowMargin, shadowSize, shadowSize));
            g.DrawImage(shadowDownLeft, new Rectangle(shadowMargin, this.Height - shadowSize - shadowMargin, shadowSize, shadowSize));
            g.DrawImage(shadowTopLeft, new Rectangle(shadowMargin, shadowMargin, shadowSize, shadowSize));

            // Brushes are created on every paint and released here.
            brushDown.Dispose();
            brushRight.Dispose();
            brushTop.Dispose();
            brushLeft.Dispose();

            brushDown = null;
            brushRight = null;
            brushTop = null;
            brushLeft = null;

            // The palette is read afresh on each paint, and the Normal state is always used, so
            // the border color does not follow Enabled.
            Color borderColor = ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBorderColor1(ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonStandalone, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);

            using (Pen p = new Pen(borderColor, 1))
            {
                // With defaults the left and top edges sit at 5 + 2 - 1 = 6, and the right edge at
                // Width - 1 - (5 - 2) * 2; for 200 x 100 the closed path runs (6,6), (193,6),
                // (193,93), (6,93) and back.
                e.Graphics.DrawLines(p, new Point[] { new Point(shadowMargin + shadowSize - 1, shadowMargin + shadowSize - 1), new Point(this.Width - 1 - (shadowSize - shadowMargin) * 2, shadowMargin + shadowSize - 1)
                , new Point(this.Width - 1 - (shadowSize - shadowMargin) * 2, this.Height - 1 - (shadowSize - shadowMargin) * 2), new Point(shadowMargin + shadowSize - 1, this.Height - 1 - (shadowSize - shadowMargin) * 2)
                , new Point(shadowMargin + shadowSize - 1, shadowMargin + shadowSize - 1)});
            }
        }

        /// <summary>
        /// Being private and new, this hides the inherited Padding only for code in this class,
        /// returning shadowSize + shadowMargin (7) on every side; other callers still see the base
        /// property.
        /// </summary>
        private new Padding Padding
        {
            get
            {
                return new Padding(shadowSize + shadowMargin);
            }
        }
    }
}
