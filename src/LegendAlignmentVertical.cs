/*
 * Vertical legend places; the Outside members take height from the diagram.
 */
namespace DevExpress.XtraCharts {
	public enum LegendAlignmentVertical {
		TopOutside,
		Top,
		Center,
		Bottom,
		BottomOutside
	}
}
