/*
 * Paints each cell as a filled bar with a percentage caption instead of plain text. The bar colour
 * is read from the owning column each time a cell paints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DALTENIA.KrypControls
{
    /// <summary>
    /// A column that draws its cell's value, 0 to 100, as a progress bar.
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell())
        {
            this.ProgressBarColor = Color.LightGreen;
        }

        public Color ProgressBarColor { get; set; }

        private class DataGridViewProgressCell : DataGridViewTextBoxCell
        {
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                // The base call paints the background and borders with an empty formatted value,
                // so the raw text is not drawn under the bar.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
                int percent = 0;
                int.TryParse(value == null ? "" : value.ToString(), out percent);
                // Null or unparsable values count as 0, and the result is clamped, so "150" draws
                // as 100 %.
                percent = System.Math.Max(0, System.Math.Min(100, percent));
                // The bar is inset 2 pixels from the left and 3 from the top. In a 105-pixel-wide
                // cell at 40 %, it is (105-5)*40/100 = 40 pixels wide.
                using (Brush brush = new SolidBrush(((DataGridViewProgressColumn)OwningColumn).ProgressBarColor))
                    graphics.FillRectangle(brush, cellBounds.X + 2, cellBounds.Y + 3, (cellBounds.Width - 5) * percent / 100, cellBounds.Height - 7);
                TextRenderer.DrawText(graphics, percent + " %", cellStyle.Font, cellBounds, cellStyle.ForeColor);
            }
        }
    }
}
