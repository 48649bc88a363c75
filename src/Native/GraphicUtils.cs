using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	public static class GraphicUtils {
		/// <summary>
		/// A solid brush, or for a hot or selected element a hatch of a darker (selected) or
		/// lighter (hot) mix over the color.
		/// </summary>
		internal static Brush CreateBrush(HitTestState state, Color color) {
			if(state.Normal)
				return new SolidBrush(color);
			Color hatchColor = HitTestColors.MixColors(state.Select ? Color.FromArgb(120, Color.Black) : Color.FromArgb(120, Color.White), color);
			return new HatchBrush(HatchStyle.Percent50, hatchColor, color);
		}
		/// <summary>
		/// Both points lie inside the rectangle, so the points 0,0 and 2,0 give a 3x1 rectangle.
		/// </summary>
		internal static Rectangle MakeRectangle(Point p1, Point p2) {
			return Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X) + 1, Math.Max(p1.Y, p2.Y) + 1);
		}
		/// <summary>
		/// The far point lies outside the rectangle, so the points 0,0 and 2,1 give a 2x1 rectangle.
		/// </summary>
		internal static Rectangle CreateRectangle(Point p1, Point p2) {
			return Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}
		internal static bool CheckRectangle(Rectangle rect) {
			return rect.Width > 0 && rect.Height > 0;
		}
		internal static bool CheckRectangle(RectangleF rect) {
			return rect.Width > 0 && rect.Height > 0;
		}
		internal static bool CheckSize(Size size) {
			return size.Width > 0 && size.Height > 0;
		}
		internal static Region GetEmptyRegion() {
			Region region = new Region();
			region.MakeEmpty();
			return region;
		}
		internal static Rectangle InflateRect(Rectangle rect, int dx, int dy) {
			rect.Inflate(dx, dy);
			return rect;
		}
		internal static RectangleF InflateRect(RectangleF rect, float dx, float dy) {
			rect.Inflate(dx, dy);
			return rect;
		}
		/// <summary>
		/// Rounds the edges, not the size, so neighbouring rectangles stay adjacent.
		/// </summary>
		internal static Rectangle RoundRectangle(RectangleF rect) {
			return Rectangle.FromLTRB((int)Math.Round(rect.Left), (int)Math.Round(rect.Top), (int)Math.Round(rect.Right), (int)Math.Round(rect.Bottom));
		}
		internal static Size MeasureText(Graphics gr, Font font, string text) {
			return Size.Ceiling(gr.MeasureString(text, font));
		}
		/// <summary>
		/// The largest em size (in points, as new Font(family, size) takes it), found to half a
		/// point, at which the text wrapped to the bounds' width still fits their height. Never
		/// below 1.
		/// </summary>
		internal static float CalcFontEmSize(Graphics gr, RectangleF bounds, string text, FontFamily family, StringFormat format) {
			float low = 1, high = Math.Max(1, bounds.Height);
			while(high - low > 0.5f) {
				float size = (low + high) / 2;
				if(TextFits(gr, bounds.Size, text, family, size, format))
					low = size;
				else
					high = size;
			}
			return low;
		}
		static bool TextFits(Graphics gr, SizeF bounds, string text, FontFamily family, float emSize, StringFormat format) {
			using(Font font = new Font(family, emSize)) {
				int chars, lines;
				SizeF size = gr.MeasureString(text, font, bounds, format, out chars, out lines);
				return chars >= text.Length && size.Width <= bounds.Width && size.Height <= bounds.Height;
			}
		}
		internal static void FillRectangleBackground(Graphics gr, Rectangle rect, Color color, Color color2, RectangleFillStyle fillStyle, BackgroundImage backImage) {
			fillStyle.FillRectangle(gr, rect, color, color2);
			if(backImage != null)
				backImage.Draw(gr, rect);
		}
		/// <summary>
		/// The border lies inside the rectangle.
		/// </summary>
		internal static void DrawBorder(Graphics gr, Rectangle rect, HitTestState state, int thickness, bool visible, Color color) {
			if(!visible || thickness <= 0 || !CheckRectangle(rect))
				return;
			using(Brush brush = CreateBrush(state, color))
			using(Region region = new Region(rect)) {
				region.Exclude(Rectangle.Inflate(rect, -thickness, -thickness));
				gr.FillRegion(brush, region);
			}
		}
	}
}
