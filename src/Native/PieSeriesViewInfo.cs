/*
 * Lays out and paints one pie series. Calculate counts negative point values, fades the colors
 * when any exist, shrinks the target rectangle in stages, then builds one Pie slice per normalized
 * value starting at the view's rotation and creates a label info for each slice. The results are
 * kept in fields (bounds, pies, normValues, negativeValuesCount, calculatedSuccessful) that Draw
 * and Paint read later, so Calculate must run before Draw. After a successful layout, a hit region
 * covering the whole ellipse is registered.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using DevExpress.XtraCharts.Localization;
#endregion

namespace DevExpress.XtraCharts.Native {
	public class PieSeriesViewInfo : SeriesViewInfoBase {
		FontFamily exclamationFontFamily = FontFamily.GenericSansSerif;
		string exclamationText = ChartLocalizer.GetString(ChartStringId.PieIncorrectValuesText);
		StringFormat exclamationStringFormat;
		/// <summary>
		/// Stays zero until a calculation finds negative values; DrawExclamationText draws nothing
		/// while it is zero.
		/// </summary>
		float exclamationFontEmSize;

		/// <summary>
		/// Starts as an empty array, so Pies does not return null before the first calculation.
		/// </summary>
		Pie[] pies = new Pie[0];
		double[] normValues;

		int negativeValuesCount;

		RectangleF bounds;
		bool calculatedSuccessful;

		protected PieSeriesView View { get { return (PieSeriesView)base.View; } }
		public Pie[] Pies { get { return pies; } }
		public RectangleF Bounds { get { return bounds; } }
		public float ExclamationFontEmSize { get { return exclamationFontEmSize; } }

		public PieSeriesViewInfo(PieSeriesView view)
			: base(view) {
			exclamationStringFormat = new StringFormat();
			exclamationStringFormat.Alignment = StringAlignment.Center;
			exclamationStringFormat.LineAlignment = StringAlignment.Center;
			// Starts the view with an empty label array until CreateSeriesLabelViewInfos supplies
			// one.
			View.SetLabelViewInfos(new PieSeriesLabelViewInfo[0]);
		}
		/// <summary>
		/// Each stage runs only while the rectangle still passes CheckRectangle, so once a stage
		/// collapses it the later stages are skipped and Calculate returns false.
		/// </summary>
		RectangleF CorrectBounds(Graphics gr, RectangleF bounds) {
			if (GraphicUtils.CheckRectangle(bounds))
				bounds = CorrectBoundsByBorderThickness(bounds);
			if (GraphicUtils.CheckRectangle(bounds))
				bounds = CorrectBoundsByFieldThickness(bounds);
			if (GraphicUtils.CheckRectangle(bounds))
				bounds = CorrectBoundsByLabelSize(gr, bounds);
			if (GraphicUtils.CheckRectangle(bounds))
				bounds = CorrectBoundsBySizeAndRatio(bounds);
			return bounds;
		}
		RectangleF CorrectBoundsByBorderThickness(RectangleF bounds) {
			int maxThickness = View.Border.GetActualThickness();
			foreach (PieDrawOptions pdo in SeriesPointDrawOptions)
				if (pdo.Border.GetActualThickness() > maxThickness)
					maxThickness = pdo.Border.GetActualThickness();
			// Uses integer division, so the thickest border among the view and all points, say 5,
			// gives an inset of 2.
			return GraphicUtils.InflateRect(bounds, -maxThickness / 2, -maxThickness / 2);
		}
		RectangleF CorrectBoundsByFieldThickness(RectangleF bounds) {
			return GraphicUtils.InflateRect(bounds, -3, -3);
		}
		RectangleF CorrectBoundsByLabelSize(Graphics gr, RectangleF bounds) {
			PieSeriesLabel label = View.Series.Label as PieSeriesLabel;
			// Inside or hidden labels take no room outside the pie, so the bounds stay unchanged.
			if (label.Position == PieSeriesLabelPosition.Inside || !label.Visible)
				return bounds;
			SizeF maxLabelSize = SizeF.Empty;
			for (int i = 0; i < View.Series.ActualPoints.Count; i++) {
				SizeF labelSize = View.Label.CalcMaxBoundSize(gr, i);
				if (MathUtils.CompareDoubles(labelSize.Width, maxLabelSize.Width) > 0)
					maxLabelSize.Width = labelSize.Width;
				if (MathUtils.CompareDoubles(labelSize.Height, maxLabelSize.Height) > 0)
					maxLabelSize.Height = labelSize.Height;
			}
			// Two-column labels also need the column indent, which CreateSeriesLabelViewInfos adds
			// back to the label bounds.
			if (label.Position == PieSeriesLabelPosition.TwoColumns)
				maxLabelSize.Width += label.ColumnIndent;
			return GraphicUtils.InflateRect(bounds, -maxLabelSize.Width, -maxLabelSize.Height);
		}
		RectangleF CorrectBoundsBySizeAndRatio(RectangleF bounds) {
			double ellipseHeight, ellipseWidth;
			// HeightToWidthRatio is a percentage. For example, bounds of 200x100 give 50, below a
			// ratio of 100, so with SizeAsPercentage 80 the height is 80 and the width is 80. The
			// inflate then insets by 60 and 10, leaving a centered 80x80 rectangle.
			if (bounds.Height / bounds.Width * 100 >= View.HeightToWidthRatio) {
				ellipseWidth = View.SizeAsPercentage * bounds.Width / 100;
				ellipseHeight = View.HeightToWidthRatio * ellipseWidth / 100;
			}
			else {
				ellipseHeight = View.SizeAsPercentage * bounds.Height / 100;
				ellipseWidth = ellipseHeight / View.HeightToWidthRatio * 100;
			}
			return GraphicUtils.InflateRect(bounds,
				(float)-(bounds.Width - ellipseWidth) / 2, (float)-(bounds.Height - ellipseHeight) / 2);
		}
		/// <summary>
		/// Only the first value of each point is checked.
		/// </summary>
		int CalcNegativeValuesCount() {
			int result = 0;
			for (int i = 0; i < View.Series.ActualPoints.Count; i++)
				if (View.Series.ActualPoints[i][0] < 0)
					result++;
			return result;
		}
		/// <summary>
		/// The rotation in degrees becomes a normalized radian angle mapped onto the ellipse. Each
		/// slice starts where the previous one finished, and its area share is its value over the
		/// sum; values 1 and 3 give 25% and 75%.
		/// </summary>
		Pie[] CalcPies(double[] normValues, double normSum) {
			Ellipse ellipse = new Ellipse(bounds);
			double angle =
				MathUtils.NormalizeRadian(MathUtils.Degree2Radian(View.Rotation));
			angle = ellipse.CalcEllipseAngleFromCircleAngle(angle);
			Pie[] pies = new Pie[normValues.Length];
			double curAngle = angle;
			for (int i = 0; i < normValues.Length; i++) {
				pies[i] = Pie.FromAreaRatio(curAngle, normValues[i] / normSum, ellipse);
				curAngle = pies[i].FinishAngle;
			}
			return pies;
		}
		/// <summary>
		/// Counts only strictly positive values; zero or negative ones are not counted as visible.
		/// </summary>
		int CalcVisiblePointCount(double[] pointValues) {
			int result = 0;
			foreach (double val in pointValues)
				if (val > 0)
					result++;
			return result;
		}
		void CreateSeriesLabelViewInfos(IPointMapping mapping) {
			PieSeriesLabelViewInfo[] labelViewInfos = new PieSeriesLabelViewInfo[pies.Length];
			RectangleF labelsBounds = bounds;
			if (View.Label.Position == PieSeriesLabelPosition.TwoColumns)
				labelsBounds = GraphicUtils.InflateRect(bounds, View.Label.ColumnIndent, View.Label.ColumnIndent);
			int visiblePointCount = CalcVisiblePointCount(normValues);
			for (int i = 0; i < pies.Length; i++) {
				PieDrawOptions pdo = (PieDrawOptions)SeriesPointDrawOptions[i];
				PointF labelPoint = CalcSeriesLabelPoint(bounds, pies[i], pdo, normValues[i], visiblePointCount);
				// Zero-value slices get a null entry, so indexes in the label array still match
				// point indexes.
				if (labelPoint.IsEmpty)
					labelViewInfos[i] = null;
				else
					labelViewInfos[i] = new PieSeriesLabelViewInfo(View.Label, labelsBounds, pies[i].HalfAngle, labelPoint, i, pdo.Color);
			}
			View.SetLabelViewInfos(labelViewInfos);
		}
		PointF CalcSeriesLabelPoint(RectangleF bounds, Pie pie, PieDrawOptions seriesPointDrawOptions, double pointValue, int visiblePointCount) {
			if (pointValue == 0)
				return PointF.Empty;
			int borderThickness = seriesPointDrawOptions.Border.GetActualThickness();
			// Enlarges the ellipse by half the point's border thickness, so the anchor lies at the
			// outer edge of the border.
			RectangleF ellipseBounds = GraphicUtils.InflateRect(bounds, borderThickness / 2.0f, borderThickness / 2.0f);
			Ellipse ellipse = new Ellipse(ellipseBounds);
			// Sweeping from the start to the half angle puts FinishPoint on the edge at the
			// slice's middle direction.
			Pie labelPie = Pie.FromSweepAngle(pie.StartAngle, pie.HalfAngle - pie.StartAngle, ellipse);
			PointF point = labelPie.FinishPoint;
			if (View.Label.Position == PieSeriesLabelPosition.Inside) {
				double x = labelPie.CenterPoint.X;
				double y = labelPie.CenterPoint.Y;
				// With more than one visible slice, an inside label moves halfway from the center
				// toward that edge point; a lone slice keeps its label at the center.
				if (visiblePointCount > 1) {
					x += (labelPie.FinishPoint.X - labelPie.CenterPoint.X) / 2;
					y -= (labelPie.CenterPoint.Y - labelPie.FinishPoint.Y) / 2;
				}
				point = new PointF((float)x, (float)y);
			}
			return point;
		}
		void DrawExclamationText(Graphics gr) {
			if (negativeValuesCount == 0 || exclamationFontEmSize == 0)
				return;
			// When every point is negative, an ellipse outline is drawn around the message.
			if (negativeValuesCount == View.Series.ActualPoints.Count)
				gr.DrawEllipse(Pens.Black, bounds);
			using (Font exFont = new Font(exclamationFontFamily, exclamationFontEmSize)) {
				gr.DrawString(exclamationText, exFont, Brushes.Black, bounds, exclamationStringFormat);
			}
		}
		Region CalcHitRegion() {
			Region res = GraphicUtils.GetEmptyRegion();
			using (GraphicsPath graphicsPath = new GraphicsPath()) {
				graphicsPath.AddEllipse(bounds);
				res.Union(graphicsPath);
			}
			return res;
		}
		/// <summary>
		/// Fills every slice before drawing any border, so borders are painted on top of all fills.
		/// </summary>
		void Paint(Graphics gr) {
			int i = 0;
			PieDrawOptions pieDrawOptions;
			for (; i < pies.Length; i++) {
				pieDrawOptions = (PieDrawOptions)SeriesPointDrawOptions[i];
				pies[i].FillContent(gr, pieDrawOptions.Color, View.GetPointColor2(i), pieDrawOptions.FillStyle);
				View.DrawAdditionalContent(gr, pies[i]);
			}
			i = 0;
			for (; i < pies.Length; i++) {
				pieDrawOptions = (PieDrawOptions)SeriesPointDrawOptions[i];
				using (Pen pen = View.GetBorderPen(-1, pieDrawOptions.Border)) {
					// A null pen means the slice gets no border.
					if (pen != null) {
						pen.StartCap = pen.EndCap = LineCap.Round;
						pies[i].DrawContent(gr, pen);
					}
				}
			}
			DrawExclamationText(gr);
		}
		void UpdateColors() {
			if (negativeValuesCount == 0)
				return;
			PieDrawOptions drawOptions;
			foreach (PieDrawOptions pdo in SeriesPointDrawOptions) {
				drawOptions = pdo;
				// Alpha 40 fades every point color and forces a solid fill whenever any value is
				// negative, so the pie appears faded under the exclamation text.
				drawOptions.Color = Color.FromArgb(40, drawOptions.Color);
				drawOptions.FillStyle.FillMode = FillMode.Solid;
			}
			((PieDrawOptions)SeriesDrawOptions).Color =
				Color.FromArgb(40, ((PieDrawOptions)SeriesDrawOptions).Color);
			((PieDrawOptions)SeriesDrawOptions).FillStyle.FillMode = FillMode.Solid;
		}

		protected override DrawOptions CreateSeriesDrawOptions() {
			return new PieDrawOptions(View);
		}
		protected override void Calculate(Graphics gr, IPointTarget target) {
			calculatedSuccessful = Calculate(gr, (RectangleF)target.Bounds);
		}
		bool Calculate(Graphics gr, RectangleF bounds) {
			negativeValuesCount = CalcNegativeValuesCount();
			// negativeValuesCount must be set first, because UpdateColors and the font sizing
			// below read it.
			UpdateColors();
			this.bounds = CorrectBounds(gr, bounds);
			if (!GraphicUtils.CheckRectangle(this.bounds))
				return false;
			// An ArithmeticException from normalization or slice building marks the calculation as
			// failed, and Draw then paints nothing.
			try {
				double normSum;
				View.CalcNormValuesAndSum(out normValues, out normSum);
				pies = CalcPies(normValues, normSum);
				CreateSeriesLabelViewInfos(null);
			}
			catch (ArithmeticException) {
				return false;
			}
			RegisterInHitTestController(CalcHitRegion());
			if (negativeValuesCount > 0)
				exclamationFontEmSize = GraphicUtils.CalcFontEmSize(gr, this.bounds, exclamationText, exclamationFontFamily, exclamationStringFormat);
			return true;
		}
		public override void Draw(Graphics gr, bool drawShadow) {
			// Nothing is painted on the shadow pass.
			if (calculatedSuccessful && !drawShadow)
				Paint(gr);
		}
	}
	public class PieSeriesLabelViewInfo : ConnectorSeriesLabelViewInfo {
		/// <summary>
		/// The connector style passed to the base is derived from the label position.
		/// </summary>
		public PieSeriesLabelViewInfo(PieSeriesLabel label, RectangleF bounds, double angle, PointF point, int seriesPointIndex, Color pointColor) : base(label, label.Position2ConnectorStyle, bounds, angle, point, seriesPointIndex, pointColor){
		}
	}
}
