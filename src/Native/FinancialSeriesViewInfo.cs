/*
 * Holds the open/close drawing infos for a financial series and drives their use. Calculate builds
 * the infos through the subclass, registers the subclass's hit region, then makes one label info
 * per point anchored at that point's High. Draw paints either the shadow or the content of each
 * info, and needs Calculate to have run first, because infos is null until then.
 */
using System.Drawing;
namespace DevExpress.XtraCharts.Native {
	public abstract class FinancialSeriesViewInfo : XYSeriesViewInfoBase {
		OpenCloseViewInfoBase[] infos;
		public FinancialSeriesViewBase View { get { return (FinancialSeriesViewBase)base.View; } }
		public OpenCloseViewInfoBase[] ViewInfos { get { return infos; } }
		public FinancialSeriesViewInfo(FinancialSeriesViewBase view) : base(view) {
		}
		void CreateSeriesLabelViewInfos(IPointMapping mapping) {
			StockSeriesLabelViewInfo[] serLabelInfos = new StockSeriesLabelViewInfo[infos.Length];
			for(int index = 0; index < infos.Length; index++) {
				// Maps one point at a time from interim to screen coordinates, taking the single
				// result.
				PointF position = mapping.InterimPoints2ScreenPoints(new Point[] {infos[index].High})[0];
				// Passes the info's Reduction flag, so the label color follows the same rise or
				// drop as the stick.
				Color color = View.GetPointSelfColor(index, infos[index].Reduction);
				serLabelInfos[index] = new StockSeriesLabelViewInfo(View.Label, position, index, color);
			}
			View.SetLabelViewInfos(serLabelInfos);
		}
		protected abstract OpenCloseViewInfoBase[] CreateViewInfos(IPointMapping mapping);
		protected abstract Region CalcHitRegion();
		protected override void Calculate(IPointMapping mapping) {
			// Must come first, since the hit region and the labels both read infos.
			this.infos = CreateViewInfos(mapping);
			RegisterInHitTestController(CalcHitRegion());
			CreateSeriesLabelViewInfos(mapping);
		}
		public override void Draw(Graphics gr, bool drawShadow) {
			foreach(OpenCloseViewInfoBase stick in infos) {
				if(drawShadow)
					stick.PaintShadow(gr);
				else
					stick.PaintContent(gr);
			}
		}
	}
}
