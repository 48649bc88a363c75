namespace DevExpress.XtraCharts {
	/// <summary>
	/// Labels centred on their stacked segments.
	/// </summary>
	public class StackedBarSeriesLabel : SimpleSeriesLabel {
		protected override ChartElement CreateObjectForClone() {
			return new StackedBarSeriesLabel();
		}
	}
}
