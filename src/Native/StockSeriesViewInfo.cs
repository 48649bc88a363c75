/*
 * Builds one stock view info per point of a stock series and joins their rectangles into one hit
 * region. Draw options are created as StockDrawOptions, and each point's view info gets the point
 * draw options at the same index.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native {
	public class StockSeriesViewInfo : FinancialSeriesViewInfo {
		public StockSeriesView View { get { return (StockSeriesView)base.View; } }
		public StockDrawOptions SeriesDrawOptions { get { return (StockDrawOptions)base.SeriesDrawOptions; } }

		public StockSeriesViewInfo(StockSeriesView view)
			: base(view) {
		}
		protected override Region CalcHitRegion() {
			Region region = GraphicUtils.GetEmptyRegion();
			foreach (StockViewInfo viewInfo in ViewInfos) {
				// Each bar and tick rectangle is inflated by 1, 1 before being added to the union.
				region.Union(GraphicUtils.InflateRect(viewInfo.StockRect, 1, 1));
				region.Union(GraphicUtils.InflateRect(viewInfo.OpenRect, 1, 1));
				region.Union(GraphicUtils.InflateRect(viewInfo.CloseRect, 1, 1));
			}
			return region;
		}
		protected override OpenCloseViewInfoBase[] CreateViewInfos(IPointMapping mapping) {
			StockViewInfo[] viewInfos = new StockViewInfo[View.Series.ActualPoints.Count];
			// One view info per actual point; SeriesPointDrawOptions must hold at least as many
			// entries as there are actual points.
			for (int i = 0; i < View.Series.ActualPoints.Count; i++)
				viewInfos[i] = StockViewInfo.CreateInstance((StockDrawOptions)SeriesPointDrawOptions[i], View, i, mapping);
			return viewInfos;
		}
		protected override DrawOptions CreateSeriesDrawOptions() {
			return new StockDrawOptions(View);
		}
	}
}
