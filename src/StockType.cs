/*
 * Names which of a stock point's open and close marks show.
 */
namespace DevExpress.XtraCharts {
	public enum StockType {
		Open,
		Close,
		Both
	}
}
