/*
 * Splits the diagram bounds into one area per series, in rows of up to Dimension areas, and draws
 * each series with its shadow and label inside its own area. DoCalculate picks a Layout subclass
 * from the layout direction and stores the areas. Draw must follow it, because it walks those
 * areas in step with ActualSeries. Layout works in row and column terms; HorizontalLayout maps
 * them straight to X and Y, and VerticalLayout swaps the axes so rows become columns. Rounding
 * remainders are handed out one pixel at a time, so the areas exactly fill the space.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	public class SimpleDiagramViewInfo : DiagramViewInfo {			
		protected SimpleDiagram Diagram { get { return (SimpleDiagram)base.Diagram; } }
		public Rectangle[] AreaBounds {
			get { return areaBounds; }
		}

		Rectangle[] areaBounds = new Rectangle[0];
		#region .ctor
		public SimpleDiagramViewInfo(SimpleDiagram diagram, Rectangle bounds, Series[] actualSeries)
			: base(diagram, bounds, actualSeries) {
		}
		#endregion
		#region Calculate
		protected override bool DoCalculate(Graphics gr) {
			Layout layout = Layout.CreateInstance(Diagram.LayoutDirection, Diagram.Dimension);
			areaBounds = layout.CalcAreaBounds(Bounds, ActualSeries.Length);
			// Reports success only when at least one area was produced.
			return areaBounds.Length > 0;	
		}
		#endregion
		#region Draw
		protected override bool Draw(Graphics gr) {
			Debug.Assert(areaBounds.Length == ActualSeries.Length, "invalid areaBounds length");
			for (int i = 0; i < areaBounds.Length; i++) {
				// Areas that fail GraphicUtils.CheckRectangle are skipped, so their series is not
				// drawn.
				if (!GraphicUtils.CheckRectangle(areaBounds[i])) continue;
				SimplePointTarget target = new SimplePointTarget(areaBounds[i]);
				DrawSeriesShadow(gr, target, ActualSeries[i]);
				DrawSeries(gr, target, ActualSeries[i]);
				DrawSeriesLabel(gr, areaBounds[i], ActualSeries[i]);				
			}
			return false;
		}
		#endregion

		#region nested types
		#region Layout
		public abstract class Layout {
			/// <summary>
			/// Any direction other than Horizontal or Vertical throws DefaultSwitchException.
			/// </summary>
			public static SimpleDiagramViewInfo.Layout CreateInstance(LayoutDirection layoutDirection, int dimension) {
				Debug.Assert(dimension >= 1 && dimension <= 100, "incorrect dimension value");
				switch (layoutDirection) {
					case LayoutDirection.Horizontal:
						return new HorizontalLayout(dimension);
					case LayoutDirection.Vertical:
						return new VerticalLayout(dimension);
					default:
						throw new DefaultSwitchException();
				}
			}

			#region fields
			int dimension;
			 
			/// <summary>
			/// InitializeParams recomputes these on each CalcAreaBounds call: areas per full row,
			/// number of full rows, areas left for a last partial row, and total rows.
			/// </summary>
			int actualDimension;
			int integralRowCount;
			int fractionalAreaCount;
			int rowCount;
						
			int layoutHeight;
			int layoutWidth;
			int layoutX;
			int layoutY;
			
			int rowHeight;
			/// <summary>
			/// Pixels of layoutHeight left after dividing by rowCount, given one per row to the
			/// first rows.
			/// </summary>
			int rowHeightError;
			#endregion
			
			#region .ctor
			protected Layout(int dimension) {
				this.dimension = dimension;
			}
			#endregion
			#region abstract methods
			protected abstract int GetLayoutHeight(Rectangle totalBounds);
			protected abstract int GetLayoutWidth(Rectangle totalBounds);
			protected abstract int GetLayoutX(Rectangle totalBounds);
			protected abstract int GetLayoutY(Rectangle totalBounds);
			protected abstract Rectangle ConstructRectangle(int layoutX, int layoutY, int layoutWidth, int layoutHeight);
			#endregion
			#region private methods
			int CalcRowCount(int integralRowCount, int fractionalAreaCount) {
				int rowCount = integralRowCount;
				if (fractionalAreaCount > 0) rowCount++;

				return rowCount;
			}
			/// <summary>
			/// Adds one pixel while any remainder is left and uses it up, so width 33 with error 1
			/// gives 34 once, then 33.
			/// </summary>
			int CorrectValueByError(int value, ref int error) {
				if (error > 0) {
					value++;
					error--;
				}
				
				return value;
			}
			#endregion
			#region private methods
			void InitializeParams(Rectangle totalBounds, int areaCount) {
				// Capping at areaCount keeps a single short row from leaving empty columns.
				// Example: dimension 3 and 7 areas give 2 full rows, 1 leftover and 3 rows;
				// layoutHeight 100 gives rowHeight 33 and error 1.
				actualDimension = Math.Min(dimension, areaCount);		
				integralRowCount = areaCount / actualDimension;
				fractionalAreaCount = areaCount % actualDimension;
				rowCount = CalcRowCount(integralRowCount, fractionalAreaCount);
				
				layoutX = GetLayoutX(totalBounds);
				layoutY = GetLayoutY(totalBounds);
				layoutHeight = GetLayoutHeight(totalBounds);
				layoutWidth = GetLayoutWidth(totalBounds);	
				
				rowHeight = layoutHeight / rowCount;			
                rowHeightError = layoutHeight - rowHeight * rowCount;		
			}
			/// <summary>
			/// Fills full rows left to right and top to bottom, advancing areaIndex, and returns
			/// through y the offset below the last full row, where the partial row starts.
			/// </summary>
			void CalcIntegralAreaBounds(Rectangle[] areaBounds, ref int areaIndex, out int y) {
				int width = layoutWidth / actualDimension;			
				int widthError = layoutWidth - width * actualDimension;
				// Uses a local copy so the field itself is not consumed.
				int _rowHeightError = rowHeightError;			
				
				y = layoutY;
				
				for (int i = 0; i < integralRowCount; i++) {
					int height = CorrectValueByError(rowHeight, ref _rowHeightError);
					
					int x = layoutX;
					// Each row hands out the width remainder anew, so every full row fills the width.
					int _widthError = widthError;
					for (int j = 0; j < actualDimension; j++) {
						int _width = CorrectValueByError(width, ref _widthError);												
						areaBounds[areaIndex++] = ConstructRectangle(x, y, _width, height);
						x += _width;
					}
					y += height;
				}
			}
			void CalcFractionalAreaBounds(Rectangle[] areaBounds, int areaIndex, int y) {
				if (fractionalAreaCount == 0) return;
				
				// The partial row takes all remaining height: with height 100 and full rows of 34
				// and 33, it gets 33.
				int height = layoutHeight - (y - layoutY);
				
				// Leftover areas split the full width among themselves, so a single leftover area
				// spans the whole row.
				int width = layoutWidth / fractionalAreaCount;			
				int widthError = layoutWidth - width * fractionalAreaCount;
				int x = layoutX;
				
				for (int i = 0; i < fractionalAreaCount; i++) {
					int _width = CorrectValueByError(width, ref widthError);
					areaBounds[areaIndex++] = ConstructRectangle(x, y, _width, height);
					x += _width;
				}
			}
			#endregion
			
			/// <summary>
			/// Areas are filled row by row, so index i matches ActualSeries[i] in Draw.
			/// </summary>
			public Rectangle[] CalcAreaBounds(Rectangle totalBounds, int areaCount) {
				Debug.Assert(areaCount > 0, "areaCount must be > 0");

				InitializeParams(totalBounds, areaCount);
				
				// calc bounds
				Rectangle[] areaBounds = new Rectangle[areaCount];
				int areaIndex = 0;
				int y;
				CalcIntegralAreaBounds(areaBounds, ref areaIndex, out y);
				CalcFractionalAreaBounds(areaBounds, areaIndex, y);
				
				return areaBounds;
			}
		}
		#endregion
		#region HorizontalLayout
		public class HorizontalLayout : Layout {
			public HorizontalLayout(int dimension) : base(dimension) {
			}
			protected override int GetLayoutHeight(Rectangle totalBounds) {
				return totalBounds.Height;
			}
			protected override int GetLayoutWidth(Rectangle totalBounds) {
				return totalBounds.Width;
			}
			protected override int GetLayoutX(Rectangle totalBounds) {
				return totalBounds.X;
			}
			protected override int GetLayoutY(Rectangle totalBounds) {
				return totalBounds.Y;
			}
			protected override Rectangle ConstructRectangle(int layoutX, int layoutY, int layoutWidth, int layoutHeight) {
				return new Rectangle(layoutX, layoutY, layoutWidth, layoutHeight);
			}
		}
		#endregion
		#region VerticalLayout
		/// <summary>
		/// Reports X as layout Y and width as layout height, then swaps them back in
		/// ConstructRectangle, so grid rows are laid out as screen columns.
		/// </summary>
		public class VerticalLayout : Layout {
			public VerticalLayout(int dimension) : base(dimension) {
			}
			protected override int GetLayoutHeight(Rectangle totalBounds) {
				return totalBounds.Width;
			}
			protected override int GetLayoutWidth(Rectangle totalBounds) {
				return totalBounds.Height;
			}
			protected override int GetLayoutX(Rectangle totalBounds) {
				return totalBounds.Y;
			}
			protected override int GetLayoutY(Rectangle totalBounds) {
				return totalBounds.X;
			}
			protected override Rectangle ConstructRectangle(int layoutX, int layoutY, int layoutWidth, int layoutHeight) {
				return new Rectangle(layoutY, layoutX, layoutHeight, layoutWidth);
			}
		}
		#endregion
		#region SimplePointTarget
		/// <summary>
		/// Wraps one area rectangle as the IPointTarget passed to the series drawing calls.
		/// </summary>
		class SimplePointTarget : IPointTarget {
			Rectangle bounds;
			public SimplePointTarget(Rectangle bounds) {
				this.bounds = bounds;
			}
			#region IPointTarget Members
			Rectangle IPointTarget.Bounds {
				get { return bounds; }
				set { bounds = value; }
			}
			#endregion
		}
		#endregion
		#endregion
	}
}
