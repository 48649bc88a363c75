/*
 * Fills a GraphicsPath with a brush built for the path's bounding box, using
 * PolygonGradientFillOptions as this style's gradient settings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	public class PolygonFillStyle : FillStyleBase {
		internal PolygonFillStyle(ChartElement owner) : base(owner) {
		}

		protected override FillOptionsBase CreateGradientOptions() { return new PolygonGradientFillOptions(this); }
		protected override ChartElement CreateObjectForClone() { return new PolygonFillStyle(null); }
		internal void FillPath(Graphics gr, GraphicsPath path, Color color, Color color2) {
			RectangleF bounds = path.GetBounds();
			// Paths whose bounds fail CheckRectangle are not filled, and no brush is created for
			// them.
			if(!Native.GraphicUtils.CheckRectangle(bounds))
				return;
			// The brush is disposed as soon as the fill is done.
			using(Brush brush = CreateBrush(path, bounds, color, color2))
				gr.FillPath(brush, path);
		}
	}
}
