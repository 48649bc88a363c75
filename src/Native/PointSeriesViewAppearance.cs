/*
 * Holds the marker appearance of a root appearance; pie slices use its fill style when their own
 * is Empty.
 */
namespace DevExpress.XtraCharts.Native {
	public class PointSeriesViewAppearance {
		MarkerAppearance markerAppearance;

		internal MarkerAppearance MarkerAppearance { get { return markerAppearance; } }

		internal PointSeriesViewAppearance(MarkerAppearance markerAppearance) {
			this.markerAppearance = markerAppearance;
		}
	}
}
