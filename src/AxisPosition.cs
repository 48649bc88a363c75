/*
 * Three places for an axis across the diagram: Min, Max or Zero.
 */
namespace DevExpress.XtraCharts {
	public enum AxisPosition { Min, Max, Zero }
}
