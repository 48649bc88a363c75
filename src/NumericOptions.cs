/*
 * Formats numbers for a chart element: Format picks a standard .NET numeric format string and
 * Precision gives its digit count, both applied with the current culture. Setters return early on
 * an equal value and otherwise wrap the change in Changing and Changed.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class NumericOptions : ChartElement {
		/// <summary>
		/// Shared by the DefaultValue attribute and ShouldSerialize, so both agree on what the
		/// default is.
		/// </summary>
		const int DefaultPrecision = 2;
		NumericFormat format = NumericFormat.General;
		int precision = DefaultPrecision;

		[DefaultValue(NumericFormat.General)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets how the numeric values are formatted.")]
		[Category("Behavior")]
		public NumericFormat Format {
			get { return format; }
			set {
				if (value == format)
					return;
				Changing();
				format = value;
				Changed();
			}
		}
		[DefaultValue(DefaultPrecision)]
		[TypeConverter("DevExpress.XtraCharts.Design.NumericPrecisionConverter,DevExpress.XtraCharts.v6.1")]
		[Description("Gets or sets the number of decimal places; the General format ignores it.")]
		[Category("Behavior")]
		public int Precision {
			get { return precision; }
			set {
				if (value == precision)
					return;
				Changing();
				precision = value;
				Changed();
			}
		}

		internal NumericOptions(ChartElement owner) : base(owner) { }

		/// <summary>
		/// True when either setting differs from its default, so default settings are left out of
		/// serialization.
		/// </summary>
		internal bool ShouldSerialize() {
			return format != NumericFormat.General || precision != DefaultPrecision;
		}
		/// <summary>
		/// Example: Fixed with precision 2 builds "F2", and 1234.5 becomes 1234.50 in a culture
		/// whose decimal separator is a dot.
		/// </summary>
		internal string FormatValue(double value) {
			switch (format) {
				case NumericFormat.General:
					return value.ToString("G", CultureInfo.CurrentCulture);
				case NumericFormat.Scientific:
					return value.ToString("E" + precision, CultureInfo.CurrentCulture);
				case NumericFormat.Fixed:
					return value.ToString("F" + precision, CultureInfo.CurrentCulture);
				case NumericFormat.Currency:
					return value.ToString("C" + precision, CultureInfo.CurrentCulture);
				case NumericFormat.Percent:
					return value.ToString("P" + precision, CultureInfo.CurrentCulture);
				case NumericFormat.Number:
					return value.ToString("N" + precision, CultureInfo.CurrentCulture);
				default:
					throw new Native.DefaultSwitchException();
			}
		}
		protected override ChartElement CreateObjectForClone() {
			return new NumericOptions(null);
		}
		/// <summary>
		/// Copies the fields directly, so no Changing or Changed is raised for them; a source that
		/// is not a NumericOptions copies only the base part.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			NumericOptions options = obj as NumericOptions;
			if (options == null)
				return;
			format = options.format;
			precision = options.precision;
		}
		public override string ToString() {
			return "(NumericOptions)";
		}
	}
}
