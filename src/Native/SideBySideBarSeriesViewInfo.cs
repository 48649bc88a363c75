using System;
using System.Collections;
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Splits the bar width among the chart's side-by-side series: of three series with width
	/// 0.6, the second draws 0.2 wide centred on its argument.
	/// </summary>
	public class SideBySideBarSeriesViewInfo : BarSeriesViewInfo {
		int seriesCount = 1;
		int seriesIndex;

		protected new SideBySideBarSeriesView View { get { return (SideBySideBarSeriesView)base.View; } }

		public SideBySideBarSeriesViewInfo(SideBySideBarSeriesView view) : base(view) {
			Chart chart = view.Chart;
			if(chart == null)
				return;
			ArrayList list = new ArrayList();
			foreach(Series series in chart.ActualSeries)
				if(series.View is SideBySideBarSeriesView)
					list.Add(series);
			seriesCount = Math.Max(1, list.Count);
			seriesIndex = Math.Max(0, list.IndexOf(view.Series));
		}

		protected override void GetDisplayWidthAndOffset(double argument, out double displayWidth, out double displayOffset) {
			displayWidth = View.BarWidth / seriesCount;
			displayOffset = displayWidth * (seriesIndex + 0.5) - View.BarWidth / 2;
		}
		/// <summary>
		/// Top: at the bar's end with a connector pointing away from zero. Center: in the middle of
		/// the bar, with no connector.
		/// </summary>
		protected override SimpleSeriesLabelViewInfo CreateSeriesLabelViewInfo(int index, IPointMapping mapping) {
			SideBySideBarSeriesLabel label = View.Label;
			double value = GetActualValue(index);
			double labelValue = label.Position == BarSeriesLabelPosition.Top ? value : CalcCenterValue(value, GetZeroValue(index));
			Point point = mapping.GetScreenPoint(GetArgument(index), labelValue);
			double angle = value >= 0 ? Math.PI / 2 : -Math.PI / 2;
			return new SideBySideBarSeriesLabelViewInfo(label, mapping.Bounds, angle, point, index, GetDrawOptions(index).Color);
		}
	}
}
