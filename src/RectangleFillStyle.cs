/*
 * Fills a rectangle with a brush from this style's RectangleGradientFillOptions, skipping
 * rectangles that fail CheckRectangle.
 */
using System.Drawing;

namespace DevExpress.XtraCharts {
	public class RectangleFillStyle : FillStyleBase {
		internal RectangleFillStyle(ChartElement owner) : base(owner) {
		}

		protected override FillOptionsBase CreateGradientOptions() { return new RectangleGradientFillOptions(this); }
		protected override ChartElement CreateObjectForClone() { return new RectangleFillStyle(null); }
		internal void FillRectangle(Graphics gr, Rectangle rect, Color color, Color color2) {
			if(!Native.GraphicUtils.CheckRectangle(rect))
				return;
			// No path is passed, since the rectangle gradient options build their brush from the
			// bounds alone; the brush is disposed after the fill.
			using(Brush brush = CreateBrush(null, rect, color, color2))
				gr.FillRectangle(brush, rect);
		}
	}
}
