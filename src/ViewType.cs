/*
 * Lists the series view kinds a chart can select by type.
 */
namespace DevExpress.XtraCharts {
	public enum ViewType { Bar, StackedBar, FullStackedBar, Point, Line, Pie, Stock, CandleStick }
}
