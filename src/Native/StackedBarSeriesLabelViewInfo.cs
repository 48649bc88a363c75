/*
 * A stacked bar label: a plain label at a point, carrying the point's colour, with no connector.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class StackedBarSeriesLabelViewInfo : SimpleSeriesLabelViewInfo {
		public StackedBarSeriesLabelViewInfo(StackedBarSeriesLabel label, PointF point, int seriesPointIndex, Color pointColor)
			: base(label, point, seriesPointIndex, false, pointColor) {
		}
	}
}
