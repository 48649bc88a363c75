using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// The outline of one marker, centred on its point; Size is the diameter of the circle that
	/// holds the shape. A hidden marker has an empty outline.
	/// </summary>
	public class MarkerViewInfo {
		GraphicsPath path;
		HitTestState hitTestState;

		MarkerViewInfo(GraphicsPath path, HitTestState hitTestState) {
			this.path = path;
			this.hitTestState = hitTestState;
		}

		internal static MarkerViewInfo CreateInstance(SimpleMarker marker, PointF point, HitTestState hitTestState) {
			GraphicsPath path = new GraphicsPath();
			if(marker.Visible)
				AddShape(path, marker.Kind, point, marker.Size / 2f, marker.StarPointCount);
			return new MarkerViewInfo(path, hitTestState);
		}
		static void AddShape(GraphicsPath path, MarkerKind kind, PointF c, float r, int starPointCount) {
			switch(kind) {
				case MarkerKind.Square:
					path.AddRectangle(new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r));
					break;
				case MarkerKind.Circle:
					path.AddEllipse(c.X - r, c.Y - r, 2 * r, 2 * r);
					break;
				case MarkerKind.Diamond:
					path.AddPolygon(Polygon(c, r, 0, 4, -90));
					break;
				case MarkerKind.Triangle:
					path.AddPolygon(Polygon(c, r, 0, 3, -90));
					break;
				case MarkerKind.InvertedTriangle:
					path.AddPolygon(Polygon(c, r, 0, 3, 90));
					break;
				case MarkerKind.Pentagon:
					path.AddPolygon(Polygon(c, r, 0, 5, -90));
					break;
				case MarkerKind.Hexagon:
					path.AddPolygon(Polygon(c, r, 0, 6, 0));
					break;
				case MarkerKind.Star:
					path.AddPolygon(Polygon(c, r, r * 0.4f, starPointCount, -90));
					break;
				case MarkerKind.Plus:
					path.AddPolygon(Plus(c, r, 0));
					break;
				case MarkerKind.Cross:
					path.AddPolygon(Plus(c, r, 45));
					break;
				default:
					throw new DefaultSwitchException();
			}
		}
		/// <summary>
		/// A regular polygon of n vertices from startAngle (degrees, clockwise from the right), or
		/// with an inner radius a star of n points.
		/// </summary>
		static PointF[] Polygon(PointF c, float r, float innerR, int n, double startAngle) {
			int count = innerR > 0 ? 2 * n : n;
			PointF[] points = new PointF[count];
			for(int i = 0; i < count; i++) {
				double angle = MathUtils.Degree2Radian(startAngle + 360.0 * i / count);
				float radius = innerR > 0 && i % 2 == 1 ? innerR : r;
				points[i] = new PointF(c.X + radius * (float)Math.Cos(angle), c.Y + radius * (float)Math.Sin(angle));
			}
			return points;
		}
		static PointF[] Plus(PointF c, float r, float angle) {
			float w = r / 3;
			PointF[] points = { new PointF(-w, -r), new PointF(w, -r), new PointF(w, -w), new PointF(r, -w), new PointF(r, w), new PointF(w, w),
				new PointF(w, r), new PointF(-w, r), new PointF(-w, w), new PointF(-r, w), new PointF(-r, -w), new PointF(-w, -w) };
			using(Matrix matrix = new Matrix()) {
				matrix.Translate(c.X, c.Y);
				matrix.Rotate(angle);
				matrix.TransformPoints(points);
			}
			return points;
		}
		internal GraphicsPath GetPath() {
			return path;
		}
		internal void PaintShadow(Graphics gr, Shadow shadow, int shadowSize) {
			shadow.FillPath(gr, path, shadowSize);
		}
		/// <summary>
		/// A hot or selected marker gets the selection hatch over its fill; the pen (if any)
		/// draws the border.
		/// </summary>
		internal void PaintContent(Graphics gr, Pen pen, PolygonFillStyle fillStyle, Color color, Color color2) {
			if(path.PointCount == 0)
				return;
			fillStyle.FillPath(gr, path, color, color2);
			if(!hitTestState.Normal)
				using(Brush brush = GraphicUtils.CreateBrush(hitTestState, color))
					gr.FillPath(brush, path);
			if(pen != null)
				gr.DrawPath(pen, path);
		}
	}
}
