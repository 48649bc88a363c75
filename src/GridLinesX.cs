/*
 * Grid lines bound to an X axis that stay hidden unless turned on; cloning creates an instance
 * with no axis attached.
 */
using DevExpress.XtraCharts.Native;
using System.Drawing.Design;
using System.Design;
using System.ComponentModel;
namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class GridLinesX : GridLines {
		protected override bool DefaultVisible { get { return false; } }
		internal GridLinesX(AxisX axis) : base(axis) { }
		protected override ChartElement CreateObjectForClone() {
			return new GridLinesX(null);
		}
	}
}
