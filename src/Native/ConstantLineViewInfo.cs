/*
 * Computes and draws a constant line. Calculate maps the line's value through its axis twice, with
 * the other coordinate at negative and then positive infinity, to get the two end points.
 * CalculateAndDraw runs Calculate first and skips hidden lines, so Draw always uses current
 * points. Drawing registers a hit region with the chart's hit-test controller before painting the
 * body and the title.
 */
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	using System.Drawing;
	using DevExpress.XtraCharts;

	public class ConstantLineViewInfo {
		ConstantLine constantLine;
		Point point1 = Point.Empty;
		Point point2 = Point.Empty;
		public Point Point1 { get { return point1; } }
		public Point Point2 { get { return point2; } }
		public ConstantLineViewInfo(ConstantLine constantLine) {
			this.constantLine = constantLine;
		}
		bool Calculate() {
			if (!constantLine.Visible)
				return false;
			point1 = constantLine.Axis.GetScreenPoint(constantLine.Value, double.NegativeInfinity);
			point2 = constantLine.Axis.GetScreenPoint(constantLine.Value, double.PositiveInfinity);
			return true;
		}
		void Draw(Graphics gr) {
			RegisterInHitTestController();
			constantLine.DrawBody(gr, point1, point2);
			constantLine.DrawTitle(gr);
		}
		void RegisterInHitTestController() {
			Region region = CalcHitRegion();
			HitTestParams htp = new HitTestParams(constantLine, region);
			constantLine.Axis.Diagram.Chart.HitTestController.Register(htp);
		}
		Region CalcHitRegion() {
			Region region = GraphicUtils.GetEmptyRegion();
			// The hit region is the segment widened by a pen two units thicker than the line, so
			// clicks just beside a thin line still hit it: a thickness of 1 gives a band 3 wide.
			using (Pen pen = new Pen(Color.Empty, constantLine.LineStyle.Thickness + 2)) {
				using (GraphicsPath graphicsPath = new GraphicsPath()) {
					graphicsPath.AddLine(point1, point2);
					if (graphicsPath.PointCount != 0)
						graphicsPath.Widen(pen);
					region.Union(graphicsPath);
				}
			}
			return region;
		}
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate())
				Draw(gr);
		}    
	}
}
