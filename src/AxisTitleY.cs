/*
 * The Y-axis title; its clone is created with no owner.
 */
namespace DevExpress.XtraCharts {
	public sealed class AxisTitleY : AxisTitle {
		internal AxisTitleY(AxisY axis) : base(axis) { }
		protected override ChartElement CreateObjectForClone() {
			return new AxisTitleY(null);
		}
	}
}
