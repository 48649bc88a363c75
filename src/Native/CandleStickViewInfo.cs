/*
 * Computes the screen geometry of candlestick series points and paints it. For each actual point,
 * the series info creates one CandleStickViewInfo holding a body rectangle that spans open to
 * close, plus low and high wick rectangles. When a mapping is given, interim points are converted
 * to screen points. A candle whose Open.Y is greater than Close.Y is filled; any other candle's
 * body is drawn as a hollow frame. The same rectangles, each inflated by one, make up the series
 * hit region.
 */
using System;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	#region CandleStickViewInfo
	public class CandleStickViewInfo : OpenCloseViewInfoBase {
		Rectangle bodyRect;
		Rectangle stockLowRect;
		Rectangle stockHighRect;
		bool filled;
		
		/// <summary>
		/// Calculate fills in the point coordinates, colour, level line length and reduction flag
		/// for point index; the constructor then derives the rectangles from them.
		/// </summary>
		public static CandleStickViewInfo CreateInstance(CandleStickDrawOptions drawOptions, CandleStickSeriesView view, int index, IPointMapping mapping) {
			Point low, high, open, close;
			Color color;
			int levelLineLength;
			bool reduction;
			Calculate(drawOptions, view, index, mapping, out low, out high, out open, out close, out color, out levelLineLength, out reduction);
			return new CandleStickViewInfo(drawOptions, low, high, open, close, view, levelLineLength, -1, -1, color, mapping, reduction);
		}
		protected CandleStickSeriesView View { get { return (CandleStickSeriesView) base.View; } }
		protected CandleStickDrawOptions DrawOptions { get { return (CandleStickDrawOptions) base.DrawOptions; } }
		public Rectangle StockLowRect { get { return stockLowRect; } }
		public Rectangle StockHighRect { get { return stockHighRect; } }
		public Rectangle BodyRect { get { return bodyRect; } }
		public bool Filled { get { return filled; } }

		/// <summary>
		/// All three rectangles depend only on the points, line thickness and mapping set by the
		/// base constructor. The filled flag is read later by SplitBody.
		/// </summary>
		public CandleStickViewInfo(CandleStickDrawOptions drawOptions, Point low, Point high, Point open, Point close,
			CandleStickSeriesView view, int levelLineLength, int lineThickness, int shadowSize, Color color, IPointMapping mapping, bool reduction)
			: base(drawOptions, view, low, high, open, close, levelLineLength, lineThickness, shadowSize, color, reduction) {
			stockLowRect = CalcStockLowRect(mapping);
			stockHighRect = CalcStockHighRect(mapping);
			bodyRect = CalcBodyRect(mapping);
			filled = CalcFilled();
		}
		/// <summary>
		/// The body extends LevelLineLength past the wick on each side, with the thickness
		/// corrections added, and runs vertically from Open.Y to Close.Y. MakeRectangle takes two
		/// corners, so either vertical order works.
		/// </summary>
		Rectangle CalcBodyRect(IPointMapping mapping) {
			Point[] points = new Point[2] { 
				new Point(Low.X - CalcNearCorrection(LineThickness) - LevelLineLength, Open.Y),
				new Point(Low.X + CalcFarCorrection(LineThickness) + LevelLineLength, Close.Y)
			};
			if(mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);

			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}
		/// <summary>
		/// The low wick runs at Low.X from Low.Y to the smaller of Open.Y and Close.Y. Its width
		/// comes only from the line thickness corrections.
		/// </summary>
		Rectangle CalcStockLowRect(IPointMapping mapping) {
			int open_close = Math.Min(Open.Y, Close.Y);
			Point[] points = new Point[2] { 
				new Point(Low.X - CalcNearCorrection(LineThickness), Low.Y), 
				new Point(Low.X + CalcFarCorrection(LineThickness), open_close)
			};
			if(mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);

			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}
		/// <summary>
		/// The high wick runs at High.X from High.Y to the larger of Open.Y and Close.Y.
		/// </summary>
		Rectangle CalcStockHighRect(IPointMapping mapping) {
			int open_close = Math.Max(Open.Y, Close.Y);
			Point[] points = new Point[2] { 
				new Point(High.X - CalcNearCorrection(LineThickness), High.Y), 
				new Point(High.X + CalcFarCorrection(LineThickness), open_close)
			};
			if(mapping != null)
				points = mapping.InterimPoints2ScreenPoints(points);

			return GraphicUtils.MakeRectangle(points[0], points[1]);
		}
		/// <summary>
		/// A filled body, or one too small for two line thicknesses in either dimension, is
		/// returned whole. Otherwise it becomes four border strips: top and bottom at full width,
		/// left and right between them. For example, rect (0,0,10,20) with thickness 2 gives top
		/// (0,0,10,2), left (0,2,2,16), bottom (0,18,10,2) and right (8,2,2,16).
		/// </summary>
		Rectangle[] SplitBody(Rectangle rect, int thickness) {
			if(filled || LineThickness * 2 >= bodyRect.Height || LineThickness * 2 >= bodyRect.Width)
				return new Rectangle[] { rect };
			Rectangle rTop = new Rectangle(rect.X, rect.Y, rect.Width, thickness),
				rLeft = new Rectangle(rect.Left, rTop.Bottom, thickness, rect.Height - 2 * thickness),
				rBottom = new Rectangle(rect.Left, rLeft.Bottom, rect.Width, thickness),
				rRight = new Rectangle(rect.Left + rect.Width - thickness, rTop.Bottom, thickness, rLeft.Height);
			return new Rectangle[] { rTop, rLeft, rBottom, rRight };
		}
		bool CalcFilled() {
			return Open.Y > Close.Y;
		}

		/// <summary>
		/// The wicks and the body pieces share one brush, so a hollow candle paints only its
		/// outline.
		/// </summary>
		protected override void DrawBody(Graphics gr, Brush brush) {
			gr.FillRectangle(brush, stockLowRect);
			gr.FillRectangle(brush, stockHighRect);
			foreach(Rectangle r in SplitBody(bodyRect, LineThickness))
				gr.FillRectangle(brush, r);
		}
		/// <summary>
		/// The shadow follows the same shapes as DrawBody, so a hollow body casts a frame-shaped
		/// shadow.
		/// </summary>
		public override void PaintShadow(Graphics gr) {
			DrawOptions.Shadow.FillRectangle(gr, stockLowRect, ShadowSize);
			DrawOptions.Shadow.FillRectangle(gr, stockHighRect, ShadowSize);
			foreach(Rectangle r in SplitBody(bodyRect, LineThickness))
				DrawOptions.Shadow.FillRectangle(gr, r, ShadowSize);
		}
	}
	#endregion
	#region CandleStickSeriesViewInfo
	public class CandleStickSeriesViewInfo : FinancialSeriesViewInfo {
		public new CandleStickSeriesView View { get { return (CandleStickSeriesView) base.View; } }
		public new CandleStickDrawOptions SeriesDrawOptions { get { return (CandleStickDrawOptions) base.SeriesDrawOptions; } }

		public CandleStickSeriesViewInfo(CandleStickSeriesView view) : base(view) {
		}
		/// <summary>
		/// Builds one info per actual point, taking the draw options at the same index.
		/// SeriesPointDrawOptions must therefore line up with ActualPoints.
		/// </summary>
		protected override OpenCloseViewInfoBase[] CreateViewInfos(IPointMapping mapping) {
			CandleStickViewInfo[] infos = new CandleStickViewInfo[View.Series.ActualPoints.Count];
			for(int i = 0; i < View.Series.ActualPoints.Count; i++)
				infos[i] = CandleStickViewInfo.CreateInstance((CandleStickDrawOptions)SeriesPointDrawOptions[i], View, i, mapping);
			return infos;
		}
		/// <summary>
		/// Starts from an empty region and adds every candle's body and both wicks, each inflated
		/// by one.
		/// </summary>
		protected override System.Drawing.Region CalcHitRegion() {
			System.Drawing.Region region = GraphicUtils.GetEmptyRegion();
			foreach(CandleStickViewInfo viewInfo in ViewInfos) {
				region.Union(GraphicUtils.InflateRect(viewInfo.BodyRect, 1, 1));
				region.Union(GraphicUtils.InflateRect(viewInfo.StockLowRect, 1, 1));
				region.Union(GraphicUtils.InflateRect(viewInfo.StockHighRect, 1, 1));
			}
			return region;
		}
		protected override DrawOptions CreateSeriesDrawOptions() {
			return new CandleStickDrawOptions(View);
		}
	}
	#endregion
}
