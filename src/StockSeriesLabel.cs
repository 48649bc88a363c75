/*
 * Series label for stock views that is hidden by default. Its nested type converter lets
 * design-time code serialization rebuild it through its public parameterless constructor.
 */
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(StockSeriesLabel.TypeConverter))]
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class StockSeriesLabel : SimpleSeriesLabel {
		internal class TypeConverter : System.ComponentModel.TypeConverter {
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) {
				return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
			}
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {
				// The descriptor names the parameterless constructor with no arguments. Because
				// isComplete is false, the serializer still has to write out the label's property
				// values after constructing it.
				if (destinationType == typeof(InstanceDescriptor)) {
					ConstructorInfo ci = typeof(StockSeriesLabel).GetConstructor(new System.Type[] {} );
					return new InstanceDescriptor(ci, null, false);
				}
				else
					return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		protected override bool DefaultVisible { get { return false; } }

		public StockSeriesLabel() {}

		protected override ChartElement CreateObjectForClone() {
			return new StockSeriesLabel();
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			StockSeriesLabel ssl = obj as StockSeriesLabel;
			// Equality requires the other object to be a StockSeriesLabel or a subclass of it, and
			// then defers to the base comparison.
			return ssl != null && base.Equals(obj);
		}
	}
}
