using System;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Date-time arguments count in whole days from the first argument, each date first truncated
	/// to its day.
	/// </summary>
	public class DateTimeOptions : ChartElement {
		internal DateTimeOptions(ChartElement owner) : base(owner) { }

		internal DateTime GetDate(DateTime minArgument, int range) {
			return minArgument.Date.AddDays(range);
		}
		internal int GetRange(DateTime minArgument, DateTime argument) {
			return (argument.Date - minArgument.Date).Days;
		}
		protected override ChartElement CreateObjectForClone() {
			return new DateTimeOptions(null);
		}
	}
}
