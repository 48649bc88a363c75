/*
 * Candlestick draw options; they add nothing to the financial ones except the instance used for
 * cloning.
 */
namespace DevExpress.XtraCharts {
	public class CandleStickDrawOptions : FinancialDrawOptions {
		internal CandleStickDrawOptions(CandleStickSeriesView view) : base(view) {
		}
		CandleStickDrawOptions() {
		}
		protected override DrawOptions CreateInstance() {
			return new CandleStickDrawOptions();
		}
	}
}
