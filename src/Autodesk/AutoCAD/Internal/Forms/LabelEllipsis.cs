/*
 * A label that paints its text on one line at the top-left of its client area, ending overflowing
 * text with an ellipsis instead of wrapping it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms {
	public class LabelEllipsis : Label {
		protected override void OnPaint(PaintEventArgs e) {
			StringFormat format = new StringFormat();
			format.Alignment		= StringAlignment.Near;
			format.LineAlignment	= StringAlignment.Near;
			format.FormatFlags		= StringFormatFlags.NoWrap;
			format.Trimming			= StringTrimming.EllipsisCharacter;
			Brush brush				= new SolidBrush(ForeColor);
			e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
			brush.Dispose();
			format.Dispose();
		}
	}
}
