using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Text turned by an angle (degrees, clockwise on screen) about its centre and placed on the
	/// given side of a point: the point is the middle of the opposite edge of the turned text's
	/// bounding box (for Bottom, the middle of its top edge).
	/// </summary>
	public static class RotatedTextUtils {
		static SizeF MeasureText(Graphics gr, Font font, string text) {
			return gr.MeasureString(text, font);
		}
		static PointF[] GetCorners(SizeF size, float angle) {
			PointF[] corners = { new PointF(-size.Width / 2, -size.Height / 2), new PointF(size.Width / 2, -size.Height / 2),
				new PointF(size.Width / 2, size.Height / 2), new PointF(-size.Width / 2, size.Height / 2) };
			using(Matrix matrix = new Matrix()) {
				matrix.Rotate(angle);
				matrix.TransformPoints(corners);
			}
			return corners;
		}
		static PointF GetCenter(Point point, PointF[] corners, NearTextPosition position) {
			float halfWidth = 0, halfHeight = 0;
			foreach(PointF corner in corners) {
				halfWidth = Math.Max(halfWidth, Math.Abs(corner.X));
				halfHeight = Math.Max(halfHeight, Math.Abs(corner.Y));
			}
			switch(position) {
				case NearTextPosition.Left:
					return new PointF(point.X - halfWidth, point.Y);
				case NearTextPosition.Right:
					return new PointF(point.X + halfWidth, point.Y);
				case NearTextPosition.Top:
					return new PointF(point.X, point.Y - halfHeight);
				case NearTextPosition.Bottom:
					return new PointF(point.X, point.Y + halfHeight);
				default:
					throw new DefaultSwitchException();
			}
		}
		static PointF[] GetPolygon(Graphics gr, Point point, Font font, string text, float angle, NearTextPosition position) {
			PointF[] corners = GetCorners(MeasureText(gr, font, text), angle);
			PointF center = GetCenter(point, corners, position);
			for(int i = 0; i < corners.Length; i++)
				corners[i] = new PointF(corners[i].X + center.X, corners[i].Y + center.Y);
			return corners;
		}
		internal static Rectangle GetBoundsNearPoint(Graphics gr, Point point, Font font, string text, float angle, NearTextPosition position) {
			PointF[] polygon = GetPolygon(gr, point, font, text, angle, position);
			float left = polygon[0].X, top = polygon[0].Y, right = left, bottom = top;
			foreach(PointF p in polygon) {
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return GraphicUtils.RoundRectangle(RectangleF.FromLTRB(left, top, right, bottom));
		}
		internal static Region GetRegionNearPoint(Graphics gr, Point point, Font font, string text, float angle, NearTextPosition position) {
			using(GraphicsPath path = new GraphicsPath()) {
				path.AddPolygon(GetPolygon(gr, point, font, text, angle, position));
				return new Region(path);
			}
		}
		/// <summary>
		/// The format aligns the lines inside the text's rectangle (never wrapped). A selected text (drawn with a
		/// hatch brush) is never antialiased, so the hatch stays visible.
		/// </summary>
		internal static void DrawRotatedStringNearPoint(Graphics gr, string text, Font font, Brush brush, Point point, NearTextPosition position, StringFormat format, float angle, bool selected, bool antialiasing) {
			SizeF size = MeasureText(gr, font, text);
			PointF center = GetCenter(point, GetCorners(size, angle), position);
			GraphicsState state = gr.Save();
			StringFormat sf = (StringFormat)format.Clone();
			try {
				sf.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
				gr.TextRenderingHint = antialiasing && !selected ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
				gr.TranslateTransform(center.X, center.Y);
				gr.RotateTransform(angle);
				gr.DrawString(text, font, brush, new RectangleF(-size.Width / 2, -size.Height / 2, size.Width, size.Height), sf);
			}
			finally {
				sf.Dispose();
				gr.Restore(state);
			}
		}
	}
}
