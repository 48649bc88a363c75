/*
 * A plain border element whose main job is working out the thickness to draw, widened by one pixel
 * while a selectable border is highlighted; cloning and equality add only a type check on top of
 * BorderBase.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public sealed class CustomBorder : BorderBase {
		internal CustomBorder(ChartElement owner, bool visible) : this(owner, visible, Color.Black) {			
		}
		internal CustomBorder(ChartElement owner, bool visible, Color color)
			: base(owner, visible, color) {
		}

		protected override ChartElement CreateObjectForClone() {
			return new CustomBorder(null, true);
		}

		/// <summary>
		/// Passes -1 as the thickness, leaving GetActualThickness to pick the value.
		/// </summary>
		internal int CalcActualThickness(HitTestState hitTestState, bool borderSelection) {
			return CalcActualThickness(hitTestState, borderSelection, -1);
		}
		internal int CalcActualThickness(HitTestState hitTestState, bool borderSelection, int thickness) {
			int res = GetActualThickness(thickness);
			if (!borderSelection)
				return res;
			// Outside the normal state the width grows by one, so 2 becomes 3, while a zero or
			// negative width becomes 1 so the highlight still shows.
			if (!hitTestState.Normal) {
				if (res > 0)
					res++;
				else
					res = 1;
			}
			return res;
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			CustomBorder cb = obj as CustomBorder;
			return cb != null && base.Equals(cb);
		}
	}
}
