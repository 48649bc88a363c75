/*
 * Custom-draw options for a stock series that carry one extra setting, taken from the view's
 * ShowOpenClose and copied again when the options are cloned.
 */
using System.ComponentModel;

namespace DevExpress.XtraCharts {
	public class StockDrawOptions : FinancialDrawOptions {
		StockType showOpenClose;

		[Description("Gets or sets a value which indicates if \"open\" and \"close\" values should be shown in the Stock Series View when implementing custom drawing in the chart control.")]
		public StockType ShowOpenClose {
			get { return showOpenClose; }
			set { showOpenClose = value; }
		}
		internal StockDrawOptions(StockSeriesView view) : base(view) {
			this.showOpenClose = view.ShowOpenClose;
		}

		/// <summary>
		/// Used by CreateInstance for cloning, after which DeepClone copies showOpenClose from the
		/// source.
		/// </summary>
		protected StockDrawOptions() {}

		protected override DrawOptions CreateInstance() {
			return new StockDrawOptions();
		}
		/// <summary>
		/// The base copy runs first. The field is copied only when the source is a
		/// StockDrawOptions; otherwise it keeps its current value.
		/// </summary>
		protected override void DeepClone(object obj) {
			base.DeepClone(obj);
			StockDrawOptions other = obj as StockDrawOptions;
			if (other != null) {
				showOpenClose = other.showOpenClose;
			}
		}
	}
}
