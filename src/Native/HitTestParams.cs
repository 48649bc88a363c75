using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// One registered hit area: the object and the rectangle or region it covers on screen.
	/// </summary>
	public class HitTestParams {
		IHitTest obj;
		Rectangle bounds;
		Region region;

		internal IHitTest Object { get { return obj; } }
		internal Rectangle Bounds { get { return bounds; } }

		internal HitTestParams(IHitTest obj, Rectangle bounds) {
			this.obj = obj;
			this.bounds = bounds;
		}
		internal HitTestParams(IHitTest obj, Region region) {
			this.obj = obj;
			this.region = region;
		}
		internal bool Contains(Point pt) {
			return region != null ? region.IsVisible(pt) : bounds.Contains(pt);
		}
	}
}
