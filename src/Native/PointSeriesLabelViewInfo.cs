using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// A point label at the end of a straight connector leaving the point at the label's angle.
	/// </summary>
	public class PointSeriesLabelViewInfo : ConnectorSeriesLabelViewInfo {
		public PointSeriesLabelViewInfo(PointSeriesLabel label, double angle, PointF point, int seriesPointIndex, Color pointColor)
			: base(label, ConnectorStyle.StraightLine, RectangleF.Empty, angle, point, seriesPointIndex, pointColor) {
		}
	}
}
