using System.ComponentModel;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A high-low bar per point, with the open mark to the left and the close mark to the right.
	/// </summary>
	public class StockSeriesView : FinancialSeriesViewBase {
		StockType showOpenClose = StockType.Both;

		[Category("Behavior"), Description("Gets or sets which of the open and close marks are shown.")]
		public StockType ShowOpenClose {
			get { return showOpenClose; }
			set {
				if (value == showOpenClose) return;
				Changing();
				showOpenClose = value;
				Changed();
			}
		}
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new StockSeriesViewInfo(this);
		}
		bool ShouldSerializeShowOpenClose() { return showOpenClose != StockType.Both; }
		protected override ChartElement CreateObjectForClone() {
			return new StockSeriesView();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			StockSeriesView view = obj as StockSeriesView;
			if (view != null)
				showOpenClose = view.showOpenClose;
		}
	}
}
