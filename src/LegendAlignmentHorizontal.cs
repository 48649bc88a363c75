/*
 * Horizontal legend places; the Outside members take width from the diagram.
 */
namespace DevExpress.XtraCharts {
	public enum LegendAlignmentHorizontal {
		LeftOutside,
		Left,
		Center,
		Right,
		RightOutside
	}
}
