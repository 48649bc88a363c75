/*
 * The four chart sides a title can be docked to.
 */
namespace DevExpress.XtraCharts {
	public enum ChartTitleDockStyle {
		Top,
		Bottom,
		Left,
		Right
	}
}
