using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A body from open to close with wicks to low and high; a falling point has a filled body.
	/// </summary>
	public class CandleStickSeriesView : FinancialSeriesViewBase {
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new CandleStickSeriesViewInfo(this);
		}
		protected override ChartElement CreateObjectForClone() {
			return new CandleStickSeriesView();
		}
	}
}
