/*
 * Grid lines bound to a Y axis that are shown by default; cloning creates an instance with no axis
 * attached.
 */
using DevExpress.XtraCharts.Native;
using System.Drawing.Design;
using System.Design;
using System.ComponentModel;
namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class GridLinesY : GridLines {
		protected override bool DefaultVisible { get { return true; } }
		internal GridLinesY(AxisY axis) : base(axis) { }
		protected override ChartElement CreateObjectForClone() {
			return new GridLinesY(null);
		}
	}
}
