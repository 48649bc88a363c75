using System;
using System.Collections;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Bars of the series with this view type stack per argument, in series order; positive and
	/// negative values stack apart.
	/// </summary>
	public class StackedBarSeriesView : BarSeriesView {
		StackedBarSeriesViewData viewData;

		public StackedBarSeriesView() {
			viewData = CreateViewData();
		}

		internal StackedBarSeriesViewData.ValueCacheItem[] ValueCache { get { return viewData.ValueCache; } }
		internal StackedBarSeriesLabel Label { get { return (StackedBarSeriesLabel)Series.Label; } }
		protected StackedBarSeriesViewData ViewData { get { return viewData; } }

		protected virtual StackedBarSeriesViewData CreateViewData() {
			return new StackedBarSeriesViewData(this);
		}
		/// <summary>
		/// The chart's series of the same view type, or this series alone when it is not drawn.
		/// </summary>
		Series[] GetSelfSeries() {
			ArrayList list = new ArrayList();
			Chart chart = Chart;
			if(chart != null)
				foreach(Series series in chart.ActualSeries)
					if(series.View.GetType() == GetType())
						list.Add(series);
			return list.Contains(Series) ? (Series[])list.ToArray(typeof(Series)) : new Series[] { Series };
		}
		/// <summary>
		/// The stacks are shared, so every series of the stack is calculated again, in order.
		/// </summary>
		void UpdateValueCache() {
			Series[] selfSeries = GetSelfSeries();
			foreach(Series series in selfSeries)
				((StackedBarSeriesView)series.View).viewData.Calculate(selfSeries);
		}
		internal override void GetValueRange(out double min, out double max) {
			UpdateValueCache();
			min = 0;
			max = 0;
			foreach(StackedBarSeriesViewData.ValueCacheItem item in ValueCache) {
				min = Math.Min(min, Math.Min(item.Value, item.ZeroValue));
				max = Math.Max(max, Math.Max(item.Value, item.ZeroValue));
			}
		}
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			UpdateValueCache();
			return CreateStackedViewInfo();
		}
		protected virtual SeriesViewInfoBase CreateStackedViewInfo() {
			return new StackedBarSeriesViewInfo(this);
		}
		protected internal override SimpleSeriesLabel CreateSeriesLabel() {
			return new StackedBarSeriesLabel();
		}
		protected override ChartElement CreateObjectForClone() {
			return new StackedBarSeriesView();
		}
	}
}
