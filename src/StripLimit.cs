/*
 * Holds one end of a strip: an axis value and whether that end applies. Value is written to
 * designer code only when it differs from the default the owning strip gave it. Assign copies the
 * value and the flag but keeps this limit's own default.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class StripLimit : ChartElement {
		bool enabled = true;
		double axisValue;
		double defaultValue;

		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets whether the limit applies; a disabled limit lets the strip run to the end of the axis.")]
		[Category("Behavior")]
		public bool Enabled {
			get { return enabled; }
			set {
				if (value == enabled)
					return;
				Changing();
				enabled = value;
				Changed();
			}
		}
		[TypeConverter("DevExpress.XtraCharts.Design.StripLimitValueConverter,DevExpress.XtraCharts.v6.1")]
		[Description("Gets or sets the axis value of the limit.")]
		[Category("Behavior")]
		public double Value {
			get { return axisValue; }
			set {
				if (value == axisValue)
					return;
				Changing();
				axisValue = value;
				Changed();
			}
		}

		/// <summary>
		/// defaultValue is what the limit holds in a strip made with new Strip(), as designer code
		/// recreates it, so any other value is written.
		/// </summary>
		internal StripLimit(Strip strip, double defaultValue, double value) : base(strip) {
			axisValue = value;
			this.defaultValue = defaultValue;
		}

		/// <summary>
		/// Example: a lower limit has default 0, so a Value of 0 is not written, while a strip
		/// built with minimum 5 writes 5.
		/// </summary>
		bool ShouldSerializeValue() { return axisValue != defaultValue; }
		protected override ChartElement CreateObjectForClone() {
			// The clone has no strip owner and starts at this limit's default value.
			return new StripLimit(null, defaultValue, defaultValue);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			StripLimit limit = obj as StripLimit;
			if (limit == null)
				return;
			enabled = limit.enabled;
			axisValue = limit.axisValue;
		}
		public override string ToString() {
			// A disabled limit shows as (None) in place of its value.
			return enabled ? axisValue.ToString() : "(None)";
		}
	}
}
