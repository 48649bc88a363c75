/*
 * Lists the marker shapes that MarkerViewInfo turns into outlines.
 */
namespace DevExpress.XtraCharts {
	public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }
}
