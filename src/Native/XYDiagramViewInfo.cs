/*
 * DoCalculate updates axis ranges from the series, reserves room on each side of Bounds for the
 * axes, shrinks the result by the shadow, and applies any correction stored on the diagram. Draw
 * then paints the background, the clipped content, the border, the axes and the labels. It ends by
 * having the axes and series fill a RectangleCorrection against an inset of the chart bounds. The
 * result is stored as Diagram.MappingBoundsCorrection and applied by the next DoCalculate. The
 * stored correction is cleared when it is empty or when the area fails its check.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	public class XYDiagramViewInfo : DiagramViewInfo {
		#region static
		/// <summary>
		/// Pixels trimmed from every side of ChartBounds before the correction is measured.
		/// </summary>
		const int correctionIndent = 3;
		/// <summary>
		/// Fixed margin used on a side where no axis sits.
		/// </summary>
		const int sizeIndent = 10;
		#endregion
		#region fields
		ScaleType scaleTypeX;
		Rectangle actualBounds;		
		#endregion
		protected XYDiagram Diagram { get { return (XYDiagram)base.Diagram; } }
		public ScaleType ScaleTypeX { get { return scaleTypeX; } }
		internal Rectangle ActualBounds { get { return actualBounds; } }

		public XYDiagramViewInfo(XYDiagram diagram, Rectangle bounds, Series[] actualSeries) : base(diagram, bounds, actualSeries) {
		}

		#region CalcActualBounds
		/// <summary>
		/// Each side gets the size of whichever axis sits there; which axis that is depends on
		/// Rotated, on Reverse of the other axis, and on the Min or Max position each axis
		/// resolves to (GetPosition: a Zero axis outside the other range sits at Min or Max). The four
		/// Calc*Indent methods follow the same table.
		/// </summary>
		int CalcLeftIndent(int axisXSize, int axisYSize) {
			// Not rotated and not reversed, a Y axis at Min takes the left side: axisYSize 40
			// gives a left indent of 40, otherwise 10.
			if (Diagram.Rotated) {
				if (Diagram.AxisY.Reverse)
					return (Diagram.AxisX.GetPosition() == AxisPosition.Max) ? axisXSize : sizeIndent;
				return (Diagram.AxisX.GetPosition() == AxisPosition.Min) ? axisXSize : sizeIndent;
			}
			if (Diagram.AxisX.Reverse)
				return (Diagram.AxisY.GetPosition() == AxisPosition.Max) ? axisYSize : sizeIndent;
			return (Diagram.AxisY.GetPosition() == AxisPosition.Min) ? axisYSize : sizeIndent;
		}
		int CalcRightIndent(int axisXSize, int axisYSize) {
			if (Diagram.Rotated) {
				if (Diagram.AxisY.Reverse)
					return (Diagram.AxisX.GetPosition() == AxisPosition.Min) ? axisXSize : sizeIndent;
				return (Diagram.AxisX.GetPosition() == AxisPosition.Max) ? axisXSize : sizeIndent;
			}
			if (Diagram.AxisX.Reverse)
				return (Diagram.AxisY.GetPosition() == AxisPosition.Min) ? axisYSize : sizeIndent;
			return (Diagram.AxisY.GetPosition() == AxisPosition.Max) ? axisYSize : sizeIndent;
		}
		int CalcTopIndent(int axisXSize, int axisYSize) {
			if (Diagram.Rotated) {
				if (Diagram.AxisX.Reverse)
					return (Diagram.AxisY.GetPosition() == AxisPosition.Min) ? axisYSize : sizeIndent;
				return (Diagram.AxisY.GetPosition() == AxisPosition.Max) ? axisYSize : sizeIndent;
			}
			if (Diagram.AxisY.Reverse)
				return (Diagram.AxisX.GetPosition() == AxisPosition.Min) ? axisXSize : sizeIndent;
			return (Diagram.AxisX.GetPosition() == AxisPosition.Max) ? axisXSize : sizeIndent;
		}
		int CalcBottomIndent(int axisXSize, int axisYSize) {
			if (Diagram.Rotated) {
				if (Diagram.AxisX.Reverse)
					return (Diagram.AxisY.GetPosition() == AxisPosition.Max) ? axisYSize : sizeIndent;
				return (Diagram.AxisY.GetPosition() == AxisPosition.Min) ? axisYSize : sizeIndent;
			}
			if (Diagram.AxisY.Reverse)
				return (Diagram.AxisX.GetPosition() == AxisPosition.Max) ? axisXSize : sizeIndent;
			return (Diagram.AxisX.GetPosition() == AxisPosition.Min) ? axisXSize : sizeIndent;
		}
		Rectangle CalcActualBounds(Graphics gr) {
			// Both axes are sized against the full Bounds, before any indent is taken.
			int axisXSize = Diagram.AxisX.CalcSize(gr, Bounds);
			int axisYSize = Diagram.AxisY.CalcSize(gr, Bounds);
						
			int leftIndent = CalcLeftIndent(axisXSize, axisYSize);
			int rightIndent = CalcRightIndent(axisXSize, axisYSize);
			int topIndent = CalcTopIndent(axisXSize, axisYSize);
			int bottomIndent = CalcBottomIndent(axisXSize, axisYSize);

			Rectangle rect = Bounds;
			rect.X += leftIndent;
			// Example: Bounds X 0, width 400, left indent 40 and right indent 10 give X 40, width
			// 350.
			rect.Width -= leftIndent + rightIndent;
			rect.Y += topIndent;
			rect.Height -= topIndent + bottomIndent;
			
			// The shadow reduces only the size; the top-left corner stays put.
			return new Rectangle(rect.Location, Diagram.Shadow.DecreaseSize(rect.Size));
		}
		#endregion
		#region Draw
		void DrawGridLines(Graphics gr) {
			Diagram.AxisX.GridLines.DrawMinorContent(gr);
			Diagram.AxisY.GridLines.DrawMinorContent(gr);
			Diagram.AxisX.GridLines.DrawContent(gr);
			Diagram.AxisY.GridLines.DrawContent(gr);
		}
		void RegisterDiagramInHitTestController() {
			// Registers actualBounds, so DoCalculate must have run first.
			Debug.Assert(Diagram.Chart != null, "Diagram.Chart can't be null");
			HitTestParams hitTestParams = new HitTestParams(Diagram, actualBounds);
			Diagram.Chart.HitTestController.Register(hitTestParams);
		}
		void DrawInterlacedAreas(Graphics gr) {
			Diagram.AxisX.DrawInterlacedAreas(gr, Bounds);
			Diagram.AxisY.DrawInterlacedAreas(gr, Bounds);
		}
		void DrawStrips(Graphics gr) {
			Diagram.AxisX.DrawStrips(gr);
			Diagram.AxisY.DrawStrips(gr);
		}
		void DrawConstantLines(Graphics gr, ConstantLine[] constantLines) {
			foreach (ConstantLine constantLine in constantLines)
				constantLine.DrawContent(gr);
		}
		void DrawBehindConstantLines(Graphics gr) {
			DrawConstantLines(gr, Diagram.AxisX.GetBehindConstantLines());
			DrawConstantLines(gr, Diagram.AxisY.GetBehindConstantLines());
		}
		void DrawFrontConstantLines(Graphics gr) {
			DrawConstantLines(gr, Diagram.AxisX.GetFrontConstantLines());
			DrawConstantLines(gr, Diagram.AxisY.GetFrontConstantLines());
		}
		void DrawContent(Graphics gr) {
			// The order sets the stacking: background layers first, behind constant lines under
			// the series, front constant lines on top.
			DrawInterlacedAreas(gr);
			DrawStrips(gr);
			DrawGridLines(gr);

			DrawBehindConstantLines(gr);

			DrawSeriesShadow(gr, Diagram);
			DrawSeries(gr, Diagram);
			DrawFrontConstantLines(gr);
		}
		#endregion
		#region CalculateMappingBoundsCorrection
		Rectangle CalcCorrectionBounds() {
			Rectangle rect = Diagram.ChartBounds;
			// Example: ChartBounds 0,0,500,300 becomes 3,3,494,294.
			rect.X += correctionIndent;
			rect.Y += correctionIndent;
			rect.Width -= 2 * correctionIndent;
			rect.Height -= 2 * correctionIndent;
			
			return rect;
		}
		void CalculateDiagramBoundsCorrection(RectangleCorrection rectCorrection) {
			Diagram.AxisX.CalculateDiagramBoundsCorrection(rectCorrection);					
			Diagram.AxisY.CalculateDiagramBoundsCorrection(rectCorrection);		
			foreach (Series series in ActualSeries)				
				series.CalculateDiagramBoundsCorrection(rectCorrection, actualBounds);		
		}
		bool ProcessMappingBoundsCorrection() {
			Rectangle correctionBounds = CalcCorrectionBounds();
			// With no usable bounds, the stored correction is dropped and false is returned.
			if (!GraphicUtils.CheckRectangle(correctionBounds)) {
				Diagram.MappingBoundsCorrection = null;
				return false;
			}
			RectangleCorrection rectCorrection = new RectangleCorrection(correctionBounds);
			// Axes first, then each series, add to the same correction object.
			CalculateDiagramBoundsCorrection(rectCorrection);
			// With no positive margin there is nothing to apply, so any old correction is cleared.
			if (!rectCorrection.CanCorrect) {
				Diagram.MappingBoundsCorrection = null;
				return false;
			}
			Diagram.MappingBoundsCorrection = rectCorrection;
			return true;
		}
		#endregion
		protected override bool DoCalculate(Graphics gr) {
			// Only the first series sets the X scale type, and ActualSeries must not be empty
			// here.
			scaleTypeX = ActualSeries[0].ScaleType;
			(Diagram as IPointMapping).UpdateRanges(ActualSeries);
			actualBounds = CalcActualBounds(gr);
			// Applies the correction stored by the previous Draw, if there is one.
			if (Diagram.MappingBoundsCorrection != null)
				actualBounds = Diagram.MappingBoundsCorrection.Correct(actualBounds);
			bool result = GraphicUtils.CheckRectangle(actualBounds);
			// If the corrected area fails the check, the correction is cleared so the next pass
			// starts without it.
			if (!result) Diagram.MappingBoundsCorrection = null;
			return result;
		}
		protected override bool Draw(Graphics gr) {
			RegisterDiagramInHitTestController();
			Diagram.Shadow.FillRectangle(gr, actualBounds);
			GraphicUtils.FillRectangleBackground(gr, actualBounds, 
				Diagram.ActualBackColor, Color.Empty, Diagram.ActualFillStyle, Diagram.BackImage);
			// The clip is restored in finally, so an exception during drawing does not leave it
			// narrowed to the plot area.
			RectangleF clipBounds = gr.ClipBounds;
			gr.SetClip(actualBounds);
			try {
				DrawContent(gr);
			}
			finally {
				gr.SetClip(clipBounds);
			}
			// Border, axes and labels are drawn after the clip is restored, so they can extend
			// past the plot area.
			GraphicUtils.DrawBorder(gr, actualBounds, ((IHitTest)Diagram).State, 1, Diagram.BorderVisible, Diagram.ActualBorderColor);
			Diagram.AxisX.DrawContent(gr);
			Diagram.AxisY.DrawContent(gr);
			DrawSeriesLabel(gr, actualBounds);
			// Returns true only when a new correction was stored for the next pass.
			return ProcessMappingBoundsCorrection();
		}
	}
}
