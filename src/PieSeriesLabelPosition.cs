/*
 * Where pie labels go; PieSeriesLabel maps each to a connector style.
 */
namespace DevExpress.XtraCharts {
	public enum PieSeriesLabelPosition {
		Inside,
		Outside,
		TwoColumns
	}
}
