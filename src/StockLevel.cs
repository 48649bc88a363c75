namespace DevExpress.XtraCharts {
	/// <summary>
	/// The values of a financial point in their order: 0 low, 1 high, 2 open, 3 close.
	/// </summary>
	public enum StockLevel {
		Low,
		High,
		Open,
		Close
	}
}
