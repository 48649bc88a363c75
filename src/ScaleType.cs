/*
 * Argument scales; SeriesPoint picks one from its argument's runtime type.
 */
namespace DevExpress.XtraCharts {
	public enum ScaleType { Numerical, Qualitative, DateTime }
}
