/*
 * Two places for a bar's label: Top or Center.
 */
namespace DevExpress.XtraCharts {
	public enum BarSeriesLabelPosition { Top, Center }
}
