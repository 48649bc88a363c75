/*
 * Turns the stacked bar view into a full-stacked one by supplying full-stacked view data and view
 * info. It also adds point options that shape the label text.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Stacks the shares of each argument's total, so the positive stacks reach 1; labels show the
	/// shares, as percentages when PercentOptions say so.
	/// </summary>
	public class FullStackedBarSeriesView : StackedBarSeriesView {
		PointOptions pointOptions;

		public FullStackedBarSeriesView() {
			pointOptions = new PointOptions(this);
		}

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the settings of the values shown in the labels.")]
		public PointOptions PointOptions { get { return pointOptions; } }

		protected override StackedBarSeriesViewData CreateViewData() {
			return new FullStackedBarSeriesViewData(this);
		}
		protected override SeriesViewInfoBase CreateStackedViewInfo() {
			return new FullStackedBarSeriesViewInfo(this);
		}
		internal override string GetPointText(int pointIndex) {
			// When the view data has values for the point, the label is the first value formatted
			// as a share through PercentOptions; otherwise the stacked view's text is used.
			double[] values = ((FullStackedBarSeriesViewData)ViewData).GetPointValues(pointIndex);
			return values != null ? pointOptions.PercentOptions.FormatShare(values[0]) : base.GetPointText(pointIndex);
		}
		bool ShouldSerializePointOptions() { return pointOptions.ShouldSerialize(); }
		protected override ChartElement CreateObjectForClone() {
			return new FullStackedBarSeriesView();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			FullStackedBarSeriesView view = obj as FullStackedBarSeriesView;
			if(view == null)
				return;
			// Only the point options are copied here; everything else arrives through the stacked
			// view's Assign.
			pointOptions.Assign(view.pointOptions);
		}
	}
}
