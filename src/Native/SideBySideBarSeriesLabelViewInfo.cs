/*
 * A side-by-side bar label that takes its connector style from the label and its bounds from the
 * diagram mapping.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class SideBySideBarSeriesLabelViewInfo : ConnectorSeriesLabelViewInfo {
		public SideBySideBarSeriesLabelViewInfo(SideBySideBarSeriesLabel label, RectangleF bounds, double angle, PointF point, int seriesPointIndex, Color pointColor)
			: base(label, label.Position2ConnectorStyle, bounds, angle, point, seriesPointIndex, pointColor) {
		}
	}
}
