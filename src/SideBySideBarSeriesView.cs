using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Bars of several such series share each argument's bar width, side by side in series order.
	/// </summary>
	public class SideBySideBarSeriesView : BarSeriesView {
		internal SideBySideBarSeriesLabel Label { get { return (SideBySideBarSeriesLabel)Series.Label; } }

		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new SideBySideBarSeriesViewInfo(this);
		}
		protected internal override SimpleSeriesLabel CreateSeriesLabel() {
			return new SideBySideBarSeriesLabel();
		}
		protected override ChartElement CreateObjectForClone() {
			return new SideBySideBarSeriesView();
		}
	}
}
