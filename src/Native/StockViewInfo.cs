/*
 * Holds the screen rectangles of one stock point: a vertical bar from high to low, a horizontal
 * tick for open on the left and one for close on the right. CreateInstance computes the points
 * through the base Calculate and passes them to the constructor. The constructor builds the three
 * rectangles after the base has stored the coordinates. DrawBody and PaintShadow then fill the
 * three rectangles with one brush or shadow.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	public class StockViewInfo : OpenCloseViewInfoBase {
		private Rectangle stockRect;
		private Rectangle openRect;
		private Rectangle closeRect;
		
		public static StockViewInfo CreateInstance(StockDrawOptions drawOptions, StockSeriesView view, int index, IPointMapping mapping) {
			Point low, high, open, close;
			Color color;
			int levelLineLength;
			bool reduction;
			Calculate(drawOptions, view, index, mapping, out low, out high, out open, out close, out color, out levelLineLength, out reduction);
			// Line thickness and shadow size are passed as -1, and the base class handles those
			// values.
			return new StockViewInfo(drawOptions, view, low, high, open, close, levelLineLength, -1, -1, color, mapping, reduction);
		}

		public Rectangle StockRect { get { return stockRect; } }
		public Rectangle OpenRect { get { return openRect; } }
		public Rectangle CloseRect { get { return closeRect; } }
		protected StockSeriesView View { get { return (StockSeriesView)base.View; } }
		protected StockDrawOptions DrawOptions { get { return (StockDrawOptions)base.DrawOptions; } }

		public StockViewInfo(StockDrawOptions drawOptions, StockSeriesView view, Point low, Point high, 
			Point open, Point close, int levelLineLength, 
			int lineThickness, int shadowSize, Color color, IPointMapping mapping, bool reduction) : 
			base(drawOptions, view, low, high, open, close, levelLineLength, lineThickness, shadowSize, color, reduction) {
			// The Calc methods read Low, High, Open, Close and LevelLineLength from the base, so
			// they can only run after the base constructor has set them.
			this.stockRect = CalcStock(mapping);
			this.openRect = CalcOpen(mapping);
			this.closeRect = CalcClose(mapping);
		}
		Rectangle CalcStock(IPointMapping mapping) {
			// Corners are built in interim coordinates, widened by the near and far corrections of
			// the line thickness, and mapped to the screen when a mapping is given.
			Point[] points = new Point[2] {
											  new Point(Low.X - CalcNearCorrection(LineThickness), High.Y),
											  new Point(Low.X + CalcFarCorrection(LineThickness), Low.Y)
										  };
			if (mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);
			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}
		Rectangle CalcOpen(IPointMapping mapping) {
			// The open tick extends LevelLineLength to the left of the bar; it is empty when only
			// the close is shown.
			if (DrawOptions.ShowOpenClose == StockType.Close)
				return Rectangle.Empty;
			Point[] points = new Point[2] {
											  new Point(Low.X - CalcNearCorrection(LineThickness) - LevelLineLength, Open.Y + CalcNearCorrection(LineThickness)),
											  new Point(Low.X + CalcFarCorrection(LineThickness), Open.Y - CalcFarCorrection(LineThickness))
										  };
			if (mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);
			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}
		Rectangle CalcClose(IPointMapping mapping) {
			// The close tick extends LevelLineLength to the right of the bar; it is empty when
			// only the open is shown.
			if (DrawOptions.ShowOpenClose == StockType.Open)
				return Rectangle.Empty;
			Point[] points = new Point[2] {
											  new Point(Low.X - CalcNearCorrection(LineThickness), Close.Y + CalcNearCorrection(LineThickness)),
											  new Point(Low.X + CalcFarCorrection(LineThickness) + LevelLineLength, Close.Y - CalcFarCorrection(LineThickness))
										  };
			if (mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);
			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}

		protected override void DrawBody(Graphics gr, Brush brush) {
			gr.FillRectangle(brush, stockRect);
			// An empty open or close rectangle fills nothing.
			gr.FillRectangle(brush, openRect);
			gr.FillRectangle(brush, closeRect);
		}

		public override void PaintShadow(Graphics gr) {
			DrawOptions.Shadow.FillRectangle(gr, stockRect, ShadowSize);
			DrawOptions.Shadow.FillRectangle(gr, openRect, ShadowSize);
			DrawOptions.Shadow.FillRectangle(gr, closeRect, ShadowSize);
		}
	}
}
