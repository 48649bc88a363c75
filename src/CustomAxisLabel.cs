using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A label with its own text at an axis value; any custom label replaces the generated ones.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	[TypeConverter(typeof(Design.CollectionItemTypeConverter))]
	public class CustomAxisLabel : ChartElement {
		string name;
		double axisValue;

		[DefaultValue("")]
		[Description("Gets or sets the text of the label.")]
		[Category("Behavior")]
		public string Name {
			get { return name; }
			set {
				if (value == name)
					return;
				Changing();
				name = value;
				Changed();
			}
		}
		[DefaultValue(0.0)]
		[Description("Gets or sets the axis value at which the label and its grid line are placed.")]
		[Category("Behavior")]
		public double AxisValue {
			get { return axisValue; }
			set {
				if (value == axisValue)
					return;
				Changing();
				axisValue = value;
				Changed();
			}
		}

		public CustomAxisLabel() : this("", 0) { }
		public CustomAxisLabel(string name, double axisValue) {
			this.name = name;
			this.axisValue = axisValue;
		}

		protected override ChartElement CreateObjectForClone() {
			return new CustomAxisLabel();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			CustomAxisLabel label = obj as CustomAxisLabel;
			if (label == null)
				return;
			name = label.name;
			axisValue = label.axisValue;
		}
		public override string ToString() {
			return name;
		}
	}
}
