/*
 * A grid cell type that reports Image as its formatted value type and paints only the cell value's
 * image. The image is drawn at its own size with its top-left corner at the cell's top-left.
 * Background, border, selection and error parts are not painted. Any value that is not an Image
 * leaves the cell unpainted.
 */
using System.Drawing;
using System.Windows.Forms;

public class DataGridViewImageCell : DataGridViewCell
{
    public DataGridViewImageCell() { }

    public override System.Type FormattedValueType { get { return typeof(Image); } }

    protected override void Paint(Graphics graphics,
        Rectangle clipBounds,
        Rectangle cellBounds,
        int rowIndex,
        DataGridViewElementStates cellState,
        object value,
        object formattedValue,
        string errorText,
        DataGridViewCellStyle cellStyle,
        DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
    {
        // Check if the value is an Image
        if (value != null && value is Image) {
            Image image = value as Image;

            // Get the location to draw the image
            Point imageLocation = cellBounds.Location;

            // Draw the image
            graphics.DrawImage(image, imageLocation);

        }
    }
}
