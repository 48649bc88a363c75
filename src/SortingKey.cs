namespace DevExpress.XtraCharts {
	/// <summary>
	/// Argument, then the point values by index (SortingKeyConverter casts the index).
	/// </summary>
	public enum SortingKey { Argument, Value_1, Value_2, Value_3, Value_4 }
}
