/*
 * Lets HitTestController test a point against an element and reach its state.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public interface IHitTest {
		object Object { get; }
		HitTestState State { get; }
		bool HitTest(Point pt, HitTestParams prms);
	}
}
