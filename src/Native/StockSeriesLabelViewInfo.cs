/*
 * Creates stock series labels that always use tangent placement, by passing true to the base.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class StockSeriesLabelViewInfo : SimpleSeriesLabelViewInfo {
		public StockSeriesLabelViewInfo(StockSeriesLabel label, PointF labelLocation, int seriesPointIndex, Color pointColor)
			: base(label, labelLocation, seriesPointIndex, true, pointColor) {
		}
	}
}
