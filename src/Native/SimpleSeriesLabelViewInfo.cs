/*
 * Lays out and paints one series point label. The constructor stores the location and builds the
 * text. Calculate measures the text and places its box once, and Paint draws the shadow, fill,
 * border and text, then registers the box for hit testing. CalculateAndDraw joins the two steps
 * and paints only when calculation succeeds; subclasses can override the placement and each step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	public abstract class SimpleSeriesLabelViewInfo {
		PointF labelLocation;
		SimpleSeriesLabel label;
		RectangleF borderRect;
		string text;
		int seriesPointIndex;
		bool tangentDrawing;
		Color pointColor;
		/// <summary>
		/// Set once Calculate succeeds; later calls reuse borderRect instead of measuring again.
		/// </summary>
		bool calculated;

		protected int SeriesPointIndex { get { return seriesPointIndex; } }
		protected Color PointColor { get { return pointColor; } }
		protected bool Calculated { get { return calculated; } }
		public PointF LabelLocation { get { return labelLocation; } }
		public RectangleF BorderRect { get { return borderRect; } }
		public string Text { get { return text; } }

		public SimpleSeriesLabelViewInfo(SimpleSeriesLabel label, PointF labelLocation, int seriesPointIndex, bool tangentDrawing, Color pointColor) {
			this.labelLocation = labelLocation;
			this.label = label;
			// The text is built once here and stored, so this object keeps that text for its
			// lifetime.
			this.text = this.label.ConstructText(seriesPointIndex);
			this.seriesPointIndex = seriesPointIndex;
			this.tangentDrawing = tangentDrawing;
			this.pointColor = pointColor;
		}
		void RegisterLabelInHitTestController() {
			// The hit area is the rounded box passed through the label border's CalcBorderedRect.
			HitTestParams hitTestParams = new HitTestParams(label, label.Border.CalcBorderedRect(GraphicUtils.RoundRectangle(borderRect)));
			label.SeriesBase.Owner.HitTestController.Register(hitTestParams);
		}
		void PaintText(Graphics gr) { 
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			if (label.Antialiasing)
				gr.TextRenderingHint = TextRenderingHint.AntiAlias;
			// The hint is set to SystemDefault afterwards even if drawing throws, so this label's
			// antialiasing setting does not carry over to later drawing on the same Graphics.
			try {
				using (SolidBrush brush = new SolidBrush(CalcActualTextColor()))
					gr.DrawString(text, label.Font, brush, borderRect, sf);
			} finally {
				gr.TextRenderingHint = TextRenderingHint.SystemDefault;
				sf.Dispose();
			}
		}
		/// <summary>
		/// The box has exactly the measured text size; only its top-left corner depends on
		/// placement.
		/// </summary>
		RectangleF CalcBorderRect(Graphics gr, IPointMapping mapping) {
			SizeF textSize = gr.MeasureString(text, label.Font);
			PointF borderLeftTopPoint = CalcBorderLeftTopPoint(textSize, mapping);
			return new RectangleF(borderLeftTopPoint, textSize);
		}
		protected Color CalcActualTextColor() {
			Color color = label.TextColor;
			// An empty TextColor means automatic: the point color mixed with a translucent black
			// of alpha 40. The border always uses this automatic color.
			return color.IsEmpty ? CalcLabelAutomaticColor(this.pointColor) : color;
		}
		protected Color CalcActualBorderColor() {
			return CalcLabelAutomaticColor(this.pointColor);
		}
		protected Color CalcLabelAutomaticColor(Color baseColor) {
			return HitTestColors.MixColors(Color.FromArgb(40, 0, 0, 0), baseColor);
		}
		protected virtual bool Calculate(Graphics gr, IPointMapping mapping) {
			if (calculated)
				return true;
			if (!label.Visible)
				return false;
			borderRect = CalcBorderRect(gr, mapping);
			// A box that fails CheckRectangle is neither painted nor cached, so the next call
			// measures again.
			if (!GraphicUtils.CheckRectangle(borderRect))
				return false; 
			calculated = true;
			return true;
		}
		protected virtual void Paint(Graphics gr) {
			// Drawn back to front: shadow, fill, border, then text. Hit-test registration comes
			// last and happens on every paint.
			label.Shadow.FillRectangle(gr, GraphicUtils.RoundRectangle(borderRect));
			label.FillStyle.FillRectangle(gr, GraphicUtils.RoundRectangle(borderRect), label.BackColor, Color.Empty);
			label.Border.DrawContent(gr, GraphicUtils.RoundRectangle(borderRect), ((IHitTest)label).State, true, -1, CalcActualBorderColor());
			PaintText(gr);
			RegisterLabelInHitTestController();
		}
		protected virtual PointF CalcBorderLeftTopPoint(SizeF textSize, IPointMapping mapping) {
			// Tangent placement uses the mapping's correction of the angle π/2; without a mapping,
			// or without tangent drawing, the label is centered on its location.
			if (tangentDrawing && mapping != null) 
				return CalcBorderLeftTopPointForTangentDrawing(labelLocation, textSize, mapping.CorrectAngle(Math.PI / 2));
			else
				return CalcBorderLeftTopPointForCenterDrawing(labelLocation, textSize);
		}
		protected PointF CalcBorderLeftTopPointForCenterDrawing(PointF startPoint, SizeF textSize) {
			// Example: location (100, 50) and text 40 by 14 give a top-left corner of (80, 43).
			return new PointF(startPoint.X - textSize.Width / 2, startPoint.Y - textSize.Height / 2);
		}
		protected PointF CalcBorderLeftTopPointForTangentDrawing(PointF startPoint, SizeF textSize, double angle) {
			int cosSign, sinSign;
			CalcAngleQuadrant(angle, out cosSign, out sinSign);
			// Example: cos and sin both positive, border thickness 1, text 40 by 14, start (100,
			// 50). X becomes 101 and Y becomes 50 - (14 - 1 + 1) = 36, so the box sits right of
			// and above the point. A sign of zero centers the box on that axis instead.
			if (cosSign > 0)
				startPoint.X += label.Border.GetActualThickness();
			else if (cosSign < 0)
				startPoint.X -= (textSize.Width - 1 + label.Border.GetActualThickness());
			else
				startPoint.X -= textSize.Width / 2;
			if (sinSign > 0)
				startPoint.Y -= (textSize.Height - 1 + label.Border.GetActualThickness());
			else if (sinSign < 0)
				startPoint.Y += label.Border.GetActualThickness();
			else
				startPoint.Y -= textSize.Height / 2;
			return startPoint;
		}
		protected void CalcAngleQuadrant(double angle, out int cosSign, out int sinSign) {
			// CompareDoubles gives the sign of each component, which picks the quadrant used by
			// the tangent placement.
			cosSign = MathUtils.CompareDoubles(Math.Cos(angle), 0);
			sinSign = MathUtils.CompareDoubles(Math.Sin(angle), 0);
		}
		internal void CalculateDiagramBoundsCorrection(RectangleCorrection rectCorrection) {
			// Uses the box from the last successful Calculate.
			rectCorrection.Update(GraphicUtils.RoundRectangle(borderRect));
		}
		public void CalculateAndDraw(Graphics gr, IPointMapping mapping) {
			if (Calculate(gr, mapping))
				Paint(gr);
		}
	}
}
