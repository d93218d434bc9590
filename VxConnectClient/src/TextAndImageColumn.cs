using System.Drawing;
using System.Windows.Forms;

namespace VxConnect.Client
{
    /// <summary>
    /// A text column whose cells draw an image left of their text; Image is the column's default
    /// image for cells that hold none.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        public TextAndImageColumn()
        {
            CellTemplate = new TextAndImageCell();
        }

        public Image Image { get; set; }

        public override object Clone()
        {
            var column = (TextAndImageColumn)base.Clone();
            column.Image = Image;
            return column;
        }
    }

    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Returned as stored, so callers can compare it with the image they set.
        /// </summary>
        public Image Image { get; set; }

        public override object Clone()
        {
            var cell = (TextAndImageCell)base.Clone();
            cell.Image = Image;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var image = Image ?? (OwningColumn as TextAndImageColumn)?.Image;
            if (image != null)
            {
                // The text moves right by the image width on top of the style's own padding.
                cellStyle = new DataGridViewCellStyle(cellStyle);
                cellStyle.Padding = new Padding(cellStyle.Padding.Left + image.Width + 4, cellStyle.Padding.Top,
                    cellStyle.Padding.Right, cellStyle.Padding.Bottom);
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            if (image == null)
                return;

            var state = graphics.Save();
            graphics.SetClip(cellBounds);
            graphics.DrawImage(image, cellBounds.Left + 6, cellBounds.Top + (cellBounds.Height - image.Height) / 2,
                image.Width, image.Height);
            graphics.Restore(state);
        }
    }
}
