/*
 * Names the two layout orientations, horizontal and vertical.
 */
namespace DevExpress.XtraCharts {
	public enum LayoutDirection { Horizontal, Vertical }
}
