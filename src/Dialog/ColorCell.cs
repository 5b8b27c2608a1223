/*
 * Grid cell that paints its whole area in one color, red until changed. Double-clicking it opens a
 * color dialog, and the chosen color is stored through SetValue, which also repaints the cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    public class ColorCell : DataGridViewCell
    {
        public ColorCell()
        {
            Color = Color.Red;
        }

        private Color Color { get; set; }

        public override System.Type FormattedValueType
        {
            get { return typeof(Color); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Base painting is never called, so no border, text or selection highlight is drawn;
            // only the stored color fills the cell bounds.
            using (var brush = new SolidBrush(Color))
            {
                graphics.FillRectangle(brush, cellBounds);
            }
        }

        protected override void OnDoubleClick(DataGridViewCellEventArgs e)
        {
            var dialog = new ColorDialog();
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                // Stores the picked color for this cell's own row; a cancelled dialog leaves the
                // color as it was.
                SetValue(RowIndex, dialog.Color);
            }
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // The cast throws unless value is a Color, so only Color values may be passed in.
            Color = (Color) value;
            if (DataGridView != null)
            {
                // A cell not yet attached to a grid has nothing to repaint, so invalidation is
                // skipped.
                DataGridView.InvalidateCell(this);
            }

            return base.SetValue(rowIndex, value);
        }

    }
}
