/*
 * Ids of the library's localizable strings; ChartLocalizer keys its table by these values.
 */
namespace DevExpress.XtraCharts.Localization {
	/// <summary>
	/// Each member has exactly one entry in ChartLocalizer's table.
	/// </summary>
	public enum ChartStringId {
		SeriesPrefix,
		ArgumentMember,
		PieIncorrectValuesText,
		MsgIncorrectAxisIndent,
		MsgIncorrectAxisThickness,
		MsgIncorrectMaxValueOfAxisRange,
		MsgIncorrectMinValueOfAxisRange,
		MsgIncorrectSeriesLabelLineLength,
		MsgIncorrectSimpleDiagramDimension,
		MsgIncorrectTickmarkLength,
		MsgIncorrectTickmarkMinorCount,
		MsgIncorrectTickmarkMinorLength,
		MsgIncorrectTickmarkMinorThickness,
		MsgIncorrectTickmarkThickness,
		MsgIncorrectValuePercentPrecision,
		MsgInvalidScaleType
	}
}
