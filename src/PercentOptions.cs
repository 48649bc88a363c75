/*
 * Settings for showing a value as a share of a whole, with FormatShare turning a share into text.
 * Each setter returns early on an equal value and otherwise wraps the change in Changing and
 * Changed; only ValuePercentPrecision checks its range. The ShouldSerialize methods compare each
 * setting with its default, and Assign copies all three fields without notification.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraCharts.Localization;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// How a share of the whole is shown: ValuePercentPrecision rounds the share itself (0.3333
	/// with 4 digits), PercentPrecision gives the decimals of the percent text ("33.33%").
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PercentOptions : ChartElement {
		const int DefaultPercentPrecision = 2;
		const int DefaultValuePercentPrecision = 4;
		/// <summary>
		/// On by default, so serialization writes it only when it is turned off.
		/// </summary>
		bool valueAsPercent = true;
		int percentPrecision = DefaultPercentPrecision;
		int valuePercentPrecision = DefaultValuePercentPrecision;

		internal PercentOptions(ChartElement owner) : base(owner) {
		}

		[Category("Behavior"), RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets whether values are shown as percentages.")]
		public bool ValueAsPercent {
			get { return valueAsPercent; }
			set {
				if(value == valueAsPercent)
					return;
				Changing();
				valueAsPercent = value;
				Changed();
			}
		}
		[Category("Behavior")]
		[TypeConverter(typeof(Design.LabelPercentPrecisionConverter))]
		[Description("Gets or sets the number of decimals shown in a percentage.")]
		public int PercentPrecision {
			get { return percentPrecision; }
			set {
				if(value == percentPrecision)
					return;
				Changing();
				percentPrecision = value;
				Changed();
			}
		}
		[Category("Behavior")]
		[Description("Gets or sets the number of decimals a share is rounded to.")]
		public int ValuePercentPrecision {
			get { return valuePercentPrecision; }
			set {
				if(value == valuePercentPrecision)
					return;
				// Math.Round, which rounds the share, takes 0 to 15 digits.
				if(value < 0 || value > 15)
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectValuePercentPrecision));
				Changing();
				valuePercentPrecision = value;
				Changed();
			}
		}

		/// <summary>
		/// ValuePercentPrecision plays no part here. With ValueAsPercent off, 0.25 prints as 0.25;
		/// with it on and precision 2, 0.25 becomes "25.00%" where the decimal separator is a dot.
		/// </summary>
		internal string FormatShare(double share) {
			if(!valueAsPercent)
				return share.ToString(CultureInfo.CurrentCulture);
			return (share * 100).ToString("F" + percentPrecision, CultureInfo.CurrentCulture) + "%";
		}
		bool ShouldSerializeValueAsPercent() { return !valueAsPercent; }
		bool ShouldSerializePercentPrecision() { return percentPrecision != DefaultPercentPrecision; }
		bool ShouldSerializeValuePercentPrecision() { return valuePercentPrecision != DefaultValuePercentPrecision; }
		/// <summary>
		/// True when any one of the three settings differs from its default.
		/// </summary>
		internal bool ShouldSerialize() {
			return ShouldSerializeValueAsPercent() || ShouldSerializePercentPrecision() || ShouldSerializeValuePercentPrecision();
		}
		protected override ChartElement CreateObjectForClone() {
			return new PercentOptions(null);
		}
		/// <summary>
		/// Fields are copied without notification; a source of another type copies only the base
		/// part.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PercentOptions options = obj as PercentOptions;
			if(options == null)
				return;
			valueAsPercent = options.valueAsPercent;
			percentPrecision = options.percentPrecision;
			valuePercentPrecision = options.valuePercentPrecision;
		}
	}
}
