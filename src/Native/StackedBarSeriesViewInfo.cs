/*
 * Lays out stacked bars from the view's ValueCache, taking the point count from its length and
 * stretching each bar from ZeroValue to Value. Each label sits at the middle of its bar; a
 * zero-height bar gets no label.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;

using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;
namespace DevExpress.XtraCharts.Native {
	public class StackedBarSeriesViewInfo : BarSeriesViewInfo {
		protected StackedBarSeriesView View { get { return (StackedBarSeriesView)base.View; } }
		/// <summary>
		/// Bars follow the last computed cache rather than the series' actual points.
		/// </summary>
		protected override int PointCount { get { return View.ValueCache.Length; } }

		public StackedBarSeriesViewInfo(StackedBarSeriesView view) : base(view) {
		}

		protected override double GetActualValue(int index) {
			return View.ValueCache[index].Value;
		}
		protected override double GetZeroValue(int index) {
			return View.ValueCache[index].ZeroValue;
		}
		protected override SimpleSeriesLabelViewInfo CreateSeriesLabelViewInfo(int index, IPointMapping mapping) {
			double actualValue = GetActualValue(index);
			double zeroValue = GetZeroValue(index);
			// When both ends compare equal under MathUtils.CompareDoubles, null is returned and
			// that label slot stays empty.
			if (MathUtils.CompareDoubles(actualValue, zeroValue) != 0) {
				double argument = GetArgument(index);
				Point labelPoint = mapping.GetScreenPoint(argument, CalcCenterValue(actualValue, zeroValue));
				return new StackedBarSeriesLabelViewInfo(View.Label, labelPoint, index, GetDrawOptions(index).Color);
			}
			else
				return null;
		}
	}
}
