/*
 * Holds an axis's strips and passes grid-label filling and drawing to each strip in list order, so
 * later strips paint over earlier ones.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	public class StripCollection : ChartCollectionBase {
		[Description("Provides indexed access to individual items in the collection.")]
		public Strip this[int index] { get { return (Strip)List[index]; } }

		internal StripCollection(Axis axis) {
			Owner = axis;
		}
		public int Add(Strip strip) {
			int result = base.Add(strip);
			// Only Add raises Changed here; AddRange and Remove make no Changed call of their own.
			Changed();
			return result;
		}
		public void AddRange(Strip[] strips) {
			base.AddRange(strips);
		}
		public void Remove(Strip strip) {
			base.Remove(strip);
		}
		internal void FillAxisGridInfo(AxisGridInfo gridInfo) {
			foreach (Strip strip in this)
				strip.FillAxisGridInfo(gridInfo);
		}
		internal void DrawContent(Graphics gr) {
			foreach (Strip strip in this)
				strip.DrawContent(gr);
		}
	}
}
