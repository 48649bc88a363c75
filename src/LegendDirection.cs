/*
 * Four directions for laying out the legend's items, two along each axis.
 */
namespace DevExpress.XtraCharts {
	public enum LegendDirection {
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft
	}
}
