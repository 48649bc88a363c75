/*
 * Gives markers a polygon fill style with no owner, set to solid at construction.
 */
namespace DevExpress.XtraCharts.Native {
	public class MarkerAppearance {
		PolygonFillStyle fillStyle = new PolygonFillStyle(null);

		internal PolygonFillStyle FillStyle { get { return fillStyle; } }

		internal MarkerAppearance() {
			fillStyle.FillMode = FillMode.Solid;
		}
	}
}
