/*
 * NumericOptions.FormatValue maps each value to a standard .NET format string.
 */
namespace DevExpress.XtraCharts {
	public enum NumericFormat { General, Scientific, Fixed, Currency, Percent, Number }
}
