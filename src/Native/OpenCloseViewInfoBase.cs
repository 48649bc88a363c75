/*
 * Holds one financial point's low, high, open and close positions in interim coordinates, its
 * color and reduction flag, and paints it. Subclasses fill these through the static Calculate,
 * hand them to the constructor, and supply DrawBody and PaintShadow. PaintContent draws the body
 * twice: with a solid brush of the point's color, then with the owner's light hatch brush when one
 * exists.
 */
using System;
using System.Drawing;
namespace DevExpress.XtraCharts.Native {
	public abstract class OpenCloseViewInfoBase {
		Point low;
		Point high;
		Point open;
		Point close;
		FinancialSeriesViewBase view;
		FinancialDrawOptions drawOptions;
		int levelLineLength;
		int lineThickness;
		int shadowSize;		
		Color color;
		bool reduction;
		protected int LevelLineLength { get { return levelLineLength; } }		
		protected int LineThickness { get { return lineThickness; } }
		protected int ShadowSize { get { return shadowSize; } }
		protected FinancialSeriesViewBase View { get { return view; } }
		protected FinancialDrawOptions DrawOptions { get { return drawOptions; } }
		public Point Low { get { return low; } }
		public Point High { get { return high; } }
		public Point Open { get { return open; } }
		public Point Close { get { return close; } }
		public Color Color { get { return color; } }
		public bool Reduction { get { return reduction; } }
		protected abstract void DrawBody(Graphics gr, Brush brush);
		public abstract void PaintShadow(Graphics gr);
		public OpenCloseViewInfoBase(FinancialDrawOptions drawOptions, FinancialSeriesViewBase view,
			Point low, Point high, Point open, Point close, int levelLineLength, int lineThickness, 
			int shadowSize, Color color, bool reduction) {
			this.view = view;
			this.drawOptions = drawOptions;
			this.low = low;
			this.high = high;
			this.open = open;
			this.close = close;
			this.reduction = reduction;
			this.levelLineLength = levelLineLength;			
			// A negative lineThickness means "take it from the draw options"; see
			// GetLineThickness.
			this.lineThickness = GetLineThickness(drawOptions, lineThickness);
			this.shadowSize = drawOptions.Shadow.GetActualSize(shadowSize);
			this.color = color;
		}
		static protected void Calculate(FinancialDrawOptions drawOptions, FinancialSeriesViewBase view,
			int index, IPointMapping mapping,
			out Point low, out Point high, out Point open, out Point close, out Color color, out int levelLineLength, out bool reduction) {
			// Values are read as low, high, open, close at indexes 0 to 3, the same order
			// GetValueIndex uses.
			double argument = view.Series.PointScale.GetPointArgument(index);
			low = mapping.GetInterimPoint(argument, view.Series.ActualPoints[index].Values[0]); 
			high = mapping.GetInterimPoint(argument, view.Series.ActualPoints[index].Values[1]);
			open = mapping.GetInterimPoint(argument, view.Series.ActualPoints[index].Values[2]);
			close = mapping.GetInterimPoint(argument, view.Series.ActualPoints[index].Values[3]);
			// Converts LevelLineLength from axis units to interim pixels by mapping 0 and the
			// length at value 0. If 0 maps to X 10 and 0.5 maps to X 40, the length is 30.
			Point start = mapping.GetInterimPoint(0, 0), end = mapping.GetInterimPoint(drawOptions.LevelLineLength, 0);
			levelLineLength = Math.Abs(end.X - start.X);
			reduction = false;
			// The first point is never a reduction, since it has no predecessor.
			if(drawOptions.ReductionOptions.Visible && index != 0) {
				int valueIndex = GetValueIndex(drawOptions.ReductionOptions.Level);
				// True when CompareDoubles of this point's chosen level value against the previous
				// point's is negative. For example, Close 9 after Close 10 is a reduction.
				reduction = MathUtils.CompareDoubles(view.Series.ActualPoints[index].Values[valueIndex], view.Series.ActualPoints[index - 1].Values[valueIndex]) < 0;
			}
			color = view.GetPointSelfColor(index, reduction);
		}
		static int GetValueIndex(StockLevel level) {
			switch(level) {
				case StockLevel.Low: return 0;
				case StockLevel.High: return 1;
				case StockLevel.Open: return 2;
				case StockLevel.Close: return 3;
			}
			// Any level other than the four listed throws.
			throw new DefaultSwitchException();
		}
		int GetLineThickness(FinancialDrawOptions drawOptions, int lineThickness) {
			// With options thickness 2, the result is 2 in the normal state and 4 otherwise.
			if(lineThickness < 0)
				return ((IHitTest)view.Series).State.Normal ? drawOptions.LineThickness : drawOptions.LineThickness + 2;
			else
				return lineThickness;
		}
		/// <summary>
		/// Near and far corrections plus one always give thickness. For 4 they are 2 and 1, and for
		/// 5 they are 2 and 2.
		/// </summary>
		protected int CalcNearCorrection(int thickness) {
			return thickness % 2 == 0 ? thickness / 2 : (thickness - 1)/2;
		}
		protected int CalcFarCorrection(int thickness) {
			return thickness % 2 == 0 ? thickness / 2 - 1 : (thickness - 1) / 2;
		}
		public void PaintContent(Graphics gr) {
			// The solid brush is disposed as soon as the body is filled.
			using(Brush brush = new SolidBrush(Color))
				this.DrawBody(gr, brush);
			Brush hatchBrushLight = ((IHitTest)View.Owner).State.HatchBrushLight;
			// The hatch brush is drawn over the solid fill and then disposed by this method.
			if(hatchBrushLight != null)
				using(hatchBrushLight)
					this.DrawBody(gr, hatchBrushLight);
		}
	}
}
