/*
 * Positions and paints one chart title, then records the space it took. CalculateAndDraw gets an
 * anchor point from the title's docking and draws only when the bounds pass the rectangle check.
 * The caller-owned occupied region is shared across calls: each title is clipped away from that
 * region, hit-tests only outside it, and then adds its own rectangle to it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	public class ChartTitleViewInfo {
		ChartTitle title;
		Rectangle bounds;
		Point point;

		public Point Point { get { return point; } }

		public ChartTitleViewInfo(ChartTitle title) {
			this.title = title;
		}
		/// <summary>
		/// Bounds that fail the check leave the stored point and bounds unchanged and make
		/// CalculateAndDraw skip drawing.
		/// </summary>
		bool Calculate(ChartTitleViewData data, Rectangle bounds, Rectangle startBounds) {
			if (GraphicUtils.CheckRectangle(bounds)) {
				this.bounds = bounds;
				this.point = title.Docking.CalcPoint(bounds, startBounds, data.Rect, title.Alignment);
				return true;
			}
			else return false;

		}
		void Draw(Graphics gr, ChartTitleViewData data,  Region occupiedRegion) {
			Rectangle r = data.Rect;
			if (title.Chart != null) {
				// data.Rect holds the text size at the origin, so shifting it by the anchor point
				// gives the title's screen rectangle.
				r.Offset(point);
				Region reg = new Region(r);
				reg.Exclude(occupiedRegion);
				title.Chart.HitTestController.Register(new HitTestParams(title, reg));
			}
			// The clip is saved so that the finally block restores it even if drawing throws.
			RectangleF saveClip = gr.ClipBounds;
			gr.SetClip(occupiedRegion, CombineMode.Exclude);
			try {
				using (Brush brush = GraphicUtils.CreateBrush(((IHitTest)title).State, title.ActualTextColor)) {
					using (StringFormat sf = StringFormat.GenericDefault.Clone() as StringFormat) {
						sf.Alignment = title.Alignment;
						RotatedTextUtils.DrawRotatedStringNearPoint(gr, title.Text, title.Font, brush, point,
						title.Docking.NearPosition, sf, title.Docking.TextAngle, !((IHitTest)title).State.Normal, title.Antialiasing);

					}
				}
			}
			finally {
				gr.SetClip(saveClip);
			}
			occupiedRegion.Union(r);
		}
		public void CalculateAndDraw(Graphics gr, ChartTitleViewData data, Rectangle bounds, Rectangle startBounds, Region occupiedRegion) {
			if (Calculate(data, bounds, startBounds))
				Draw(gr, data, occupiedRegion);
		}
	}
}
