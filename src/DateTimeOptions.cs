using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// The unit a date-time scale counts in: arguments map to whole units from the first argument,
	/// each date first truncated to its unit.
	/// </summary>
	public class DateTimeOptions : ChartElement {
		DateTimeMeasureUnit measureUnit = DateTimeMeasureUnit.Day;

		[DefaultValue(DateTimeMeasureUnit.Day)]
		[Description("Gets or sets the unit in which date-time arguments are counted.")]
		[Category("Behavior")]
		public DateTimeMeasureUnit MeasureUnit {
			get { return measureUnit; }
			set {
				if (value == measureUnit)
					return;
				Changing();
				measureUnit = value;
				Changed();
			}
		}

		internal DateTimeOptions(ChartElement owner) : base(owner) { }

		DateTime Truncate(DateTime d) {
			switch (measureUnit) {
				case DateTimeMeasureUnit.Year: return new DateTime(d.Year, 1, 1);
				case DateTimeMeasureUnit.Month: return new DateTime(d.Year, d.Month, 1);
				case DateTimeMeasureUnit.Day: return d.Date;
				case DateTimeMeasureUnit.Hour: return new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0);
				case DateTimeMeasureUnit.Minute: return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
				case DateTimeMeasureUnit.Second: return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
				default: throw new Native.DefaultSwitchException();
			}
		}
		internal DateTime GetDate(DateTime minArgument, int range) {
			DateTime min = Truncate(minArgument);
			switch (measureUnit) {
				case DateTimeMeasureUnit.Year: return min.AddYears(range);
				case DateTimeMeasureUnit.Month: return min.AddMonths(range);
				case DateTimeMeasureUnit.Day: return min.AddDays(range);
				case DateTimeMeasureUnit.Hour: return min.AddHours(range);
				case DateTimeMeasureUnit.Minute: return min.AddMinutes(range);
				case DateTimeMeasureUnit.Second: return min.AddSeconds(range);
				default: throw new Native.DefaultSwitchException();
			}
		}
		internal int GetRange(DateTime minArgument, DateTime argument) {
			if (measureUnit == DateTimeMeasureUnit.Year)
				return argument.Year - minArgument.Year;
			if (measureUnit == DateTimeMeasureUnit.Month)
				return (argument.Year - minArgument.Year) * 12 + argument.Month - minArgument.Month;
			TimeSpan span = Truncate(argument) - Truncate(minArgument);
			double units;
			switch (measureUnit) {
				case DateTimeMeasureUnit.Day: units = span.TotalDays; break;
				case DateTimeMeasureUnit.Hour: units = span.TotalHours; break;
				case DateTimeMeasureUnit.Minute: units = span.TotalMinutes; break;
				default: units = span.TotalSeconds; break;
			}
			// Clamped: an empty scale measures from DateTime.MaxValue to MinValue.
			return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(units)));
		}
		internal string FormatDate(DateTime date) {
			switch (measureUnit) {
				case DateTimeMeasureUnit.Year: return date.ToString("yyyy", CultureInfo.CurrentCulture);
				case DateTimeMeasureUnit.Month: return date.ToString("Y", CultureInfo.CurrentCulture);
				case DateTimeMeasureUnit.Day: return date.ToString("d", CultureInfo.CurrentCulture);
				case DateTimeMeasureUnit.Second: return date.ToString("G", CultureInfo.CurrentCulture);
				default: return date.ToString("g", CultureInfo.CurrentCulture);
			}
		}
		protected override ChartElement CreateObjectForClone() {
			return new DateTimeOptions(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			DateTimeOptions options = obj as DateTimeOptions;
			if (options == null)
				return;
			measureUnit = options.measureUnit;
		}
	}
}
