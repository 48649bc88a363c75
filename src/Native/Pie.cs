/*
 * Builds and paints one slice of an ellipse as a polygon, using Ellipse for its rim points. A
 * slice comes from FromAreaRatio or FromSweepAngle. All three paint methods go through Paint,
 * which turns on antialiasing, builds a temporary path, and then restores the previous smoothing
 * mode. The path is rebuilt on every paint call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// A slice of an ellipse between two parametric angles (see Ellipse).
	/// </summary>
	public class Pie {
		readonly double startAngle, sweepAngle;
		readonly Ellipse ellipse;

		internal double StartAngle { get { return startAngle; } }
		internal double FinishAngle { get { return startAngle + sweepAngle; } }
		internal double HalfAngle { get { return startAngle + sweepAngle / 2; } }
		internal PointF FinishPoint { get { return ellipse.CalcPoint(FinishAngle); } }
		internal PointF CenterPoint { get { return ellipse.Center; } }

		Pie(double startAngle, double sweepAngle, Ellipse ellipse) {
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
			this.ellipse = ellipse;
		}
		/// <summary>
		/// Slices run clockwise on screen, so a positive share gives a negative sweep.
		/// </summary>
		internal static Pie FromAreaRatio(double startAngle, double areaRatio, Ellipse ellipse) {
			// For example, a ratio of 0.25 gives a sweep of -pi/2, a quarter turn clockwise from
			// startAngle.
			return new Pie(startAngle, -2 * Math.PI * areaRatio, ellipse);
		}
		internal static Pie FromSweepAngle(double startAngle, double sweepAngle, Ellipse ellipse) {
			return new Pie(startAngle, sweepAngle, ellipse);
		}
		GraphicsPath CreatePath() {
			// A sweep within 1e-9 of a whole turn is drawn as the ellipse outline alone, with no
			// centre point.
			bool full = Math.Abs(sweepAngle) >= 2 * Math.PI - 1e-9;
			// One step per degree of sweep, at least one. A sweep of pi/2 gives 90 steps, so 92
			// points counting the centre and both ends.
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweepAngle) * 180 / Math.PI));
			// A full slice stops one step short of its end angle, because that point would repeat
			// the first.
			PointF[] points = new PointF[full ? steps : steps + 2];
			int first = full ? 0 : 1;
			if (!full)
				points[0] = ellipse.Center;
			for (int i = 0; i < points.Length - first; i++)
				points[first + i] = ellipse.CalcPoint(startAngle + sweepAngle * i / steps);
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(points);
			return path;
		}
		internal void FillContent(Graphics gr, Color color, Color color2, PolygonFillStyle fillStyle) {
			Paint(gr, path => fillStyle.FillPath(gr, path, color, color2));
		}
		internal void FillContent(Graphics gr, Brush brush) {
			Paint(gr, path => gr.FillPath(brush, path));
		}
		internal void DrawContent(Graphics gr, Pen pen) {
			Paint(gr, path => gr.DrawPath(pen, path));
		}
		void Paint(Graphics gr, Action<GraphicsPath> paint) {
			// A zero sweep paints nothing and leaves the smoothing mode untouched.
			if (sweepAngle == 0)
				return;
			SmoothingMode mode = gr.SmoothingMode;
			gr.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = CreatePath())
				paint(path);
			gr.SmoothingMode = mode;
		}
	}
}
