namespace DevExpress.XtraCharts {
	public enum DataFilterCondition { Equal, NotEqual, Greater, GreaterOrEqual, Less, LessOrEqual }
}
