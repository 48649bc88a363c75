/*
 * The X-axis title; its clone is created with no owner.
 */
namespace DevExpress.XtraCharts {
	public sealed class AxisTitleX : AxisTitle {
		internal AxisTitleX(AxisX axis) : base(axis) { }
		protected override ChartElement CreateObjectForClone() {
			return new AxisTitleX(null);
		}
	}
}
