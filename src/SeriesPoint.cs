/*
 * Stores a point's argument as a boxed double, string or DateTime, plus an array of values. The
 * argument is exposed through three typed properties that convert on read. Writing through any of
 * them replaces the stored argument with that type, which can change the series' scale type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// The argument keeps the type it was given (double, string or DateTime), which gives the
	/// series its scale type; the other argument forms are converted from it.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SeriesPoint : ChartElement {
		object argument;
		double[] values;

		public SeriesPoint() : this(string.Empty) {
		}
		public SeriesPoint(double argument, params double[] values) : this((object)argument, values) {
		}
		/// <summary>
		/// A null string argument becomes empty, so the stored argument is never null.
		/// </summary>
		public SeriesPoint(string argument, params double[] values) : this((object)(argument ?? string.Empty), values) {
		}
		public SeriesPoint(DateTime argument, params double[] values) : this((object)argument, values) {
		}
		SeriesPoint(object argument, double[] values) {
			this.argument = argument;
			// The params array is stored as passed, not copied.
			this.values = values ?? new double[0];
		}

		[Category("Data"), Description("Gets or sets the point's argument as a string.")]
		public string Argument {
			get {
				if(argument is string)
					return (string)argument;
				// Non-string arguments are formatted with the current culture, so the text can
				// differ between cultures.
				return argument is DateTime ? ((DateTime)argument).ToString(CultureInfo.CurrentCulture) : ((double)argument).ToString(CultureInfo.CurrentCulture);
			}
			set { SetArgument(value ?? string.Empty); }
		}
		[Category("Data"), Description("Gets or sets the point's argument as a number.")]
		public double NumericalArgument {
			get {
				if(argument is double)
					return (double)argument;
				// DateTime arguments read as OLE Automation date numbers.
				if(argument is DateTime)
					return ((DateTime)argument).ToOADate();
				double result;
				// Strings are parsed in the current culture; text that does not parse, such as
				// "abc", reads as 0.
				return double.TryParse((string)argument, NumberStyles.Float, CultureInfo.CurrentCulture, out result) ? result : 0;
			}
			set { SetArgument(value); }
		}
		[Category("Data"), Description("Gets or sets the point's argument as a date and time.")]
		public DateTime DateTimeArgument {
			get {
				if(argument is DateTime)
					return (DateTime)argument;
				// Numbers are read as OLE Automation dates, and a string that does not parse in
				// the current culture gives DateTime.MinValue.
				if(argument is double)
					return DateTime.FromOADate((double)argument);
				DateTime result;
				return DateTime.TryParse((string)argument, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
			}
			set { SetArgument(value); }
		}
		[Category("Data"), Description("Gets or sets the point's values.")]
		public double[] Values {
			get { return values; }
			set {
				// Notifies even when the same array is set again.
				Changing();
				values = value ?? new double[0];
				Changed();
			}
		}
		/// <summary>
		/// A missing value reads as 0.
		/// </summary>
		internal double this[int index] { get { return index < values.Length ? values[index] : 0; } }
		internal ScaleType ArgumentScaleType {
			get { return argument is string ? ScaleType.Qualitative : argument is DateTime ? ScaleType.DateTime : ScaleType.Numerical; }
		}

		void SetArgument(object value) {
			// Equals compares both the boxed type and the value. Setting 5.0 over a numeric 5 does
			// nothing, but "5" over a numeric 5 counts as a change.
			if(value.Equals(argument))
				return;
			Changing();
			argument = value;
			Changed();
		}
		protected override ChartElement CreateObjectForClone() {
			return new SeriesPoint();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SeriesPoint point = obj as SeriesPoint;
			if(point == null)
				return;
			argument = point.argument;
			// The values array is cloned so the two points do not share it. The argument needs no
			// copy, since all three types are immutable.
			values = (double[])point.values.Clone();
		}
	}
}
