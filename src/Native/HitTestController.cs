using System.Collections;
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Collects the hit areas registered while a chart draws; what was drawn last lies on top.
	/// </summary>
	public class HitTestController {
		ArrayList items = new ArrayList();

		internal void Register(HitTestParams prms) {
			items.Add(prms);
		}
		internal void Clear() {
			items.Clear();
		}
		internal IHitTest[] HitTestAll(Point pt) {
			ArrayList result = new ArrayList();
			for(int i = items.Count - 1; i >= 0; i--) {
				HitTestParams prms = (HitTestParams)items[i];
				if(!result.Contains(prms.Object) && prms.Object.HitTest(pt, prms))
					result.Add(prms.Object);
			}
			return (IHitTest[])result.ToArray(typeof(IHitTest));
		}
		internal IHitTest HitTest(Point pt) {
			IHitTest[] all = HitTestAll(pt);
			return all.Length > 0 ? all[0] : null;
		}
	}
}
