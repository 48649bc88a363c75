/*
 * Maps each ChartStringId to an English string, held in one table that the static initializer
 * builds once. GetString is the only lookup and casts the stored value to string. Several messages
 * contain a {0} placeholder that the caller fills through String.Format.
 */
using System.Collections;

namespace DevExpress.XtraCharts.Localization {
	/// <summary>
	/// The library's user-visible strings, looked up by id.
	/// </summary>
	public static class ChartLocalizer {
		static readonly Hashtable strings = CreateStrings();

		static Hashtable CreateStrings() {
			Hashtable table = new Hashtable();
			// Ends with a space, so any text appended to it is separated from the word.
			table[ChartStringId.SeriesPrefix] = "Series ";
			table[ChartStringId.ArgumentMember] = "Argument";
			table[ChartStringId.PieIncorrectValuesText] = "A pie cannot show negative values.";
			table[ChartStringId.MsgIncorrectAxisIndent] = "The axis indent can't be negative.";
			table[ChartStringId.MsgIncorrectAxisThickness] = "The axis thickness must be greater than 0.";
			table[ChartStringId.MsgIncorrectMaxValueOfAxisRange] = "The maximum value of the axis range must be greater than the minimum value ({0}).";
			table[ChartStringId.MsgIncorrectMinValueOfAxisRange] = "The minimum value of the axis range must be less than the maximum value ({0}).";
			table[ChartStringId.MsgIncorrectSeriesLabelLineLength] = "The length of the label's connector line must be from 0 to 999.";
			table[ChartStringId.MsgIncorrectSimpleDiagramDimension] = "The dimension of the simple diagram must be from 1 to 99.";
			table[ChartStringId.MsgIncorrectTickmarkLength] = "The tickmark length must be greater than 0.";
			table[ChartStringId.MsgIncorrectTickmarkMinorCount] = "The minor tickmark count must be from 1 to 99.";
			table[ChartStringId.MsgIncorrectTickmarkMinorLength] = "The minor tickmark length must be greater than 0.";
			table[ChartStringId.MsgIncorrectTickmarkMinorThickness] = "The minor tickmark thickness must be greater than 0.";
			table[ChartStringId.MsgIncorrectTickmarkThickness] = "The tickmark thickness must be greater than 0.";
			table[ChartStringId.MsgIncorrectValuePercentPrecision] = "The precision of a share must be from 0 to 15.";
			table[ChartStringId.MsgInvalidScaleType] = "The argument scale of the chart is of another type.";
			return table;
		}
		internal static string GetString(ChartStringId id) {
			// An id with no entry gives null rather than throwing, because the Hashtable indexer
			// returns null for absent keys.
			return (string)strings[id];
		}
	}
}
