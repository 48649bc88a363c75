namespace DevExpress.XtraCharts {
	public enum DateTimeMeasureUnit { Year, Month, Day, Hour, Minute, Second }
}
