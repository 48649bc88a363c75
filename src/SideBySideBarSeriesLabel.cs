/*
 * Gives bar series labels a Position setting (Top or Center) that maps to a connector style, and
 * supports design-time serialization. The setter ignores unchanged values and wraps real changes
 * in Changing and Changed. Position is serialized only when it differs from the default Top, and
 * Assign copies it between labels. The nested converter lets designers emit code that creates the
 * label through its parameterless constructor.
 */
using System;
using DevExpress.XtraCharts.Native;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(DevExpress.XtraCharts.SideBySideBarSeriesLabel.TypeConverter))]
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class SideBySideBarSeriesLabel : ConnectorSeriesLabel {
		BarSeriesLabelPosition position = BarSeriesLabelPosition.Top;

		[Category("Behavior"), RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets a value that specifies the position of bar labels relative to the corresponding bars.")]
		public BarSeriesLabelPosition Position {
			get { return position; }
			set {
				if (value == position) return;
				Changing();
				position = value;
				Changed();
			}
		}
		/// <summary>
		/// Top maps to a straight connector line and Center to no line; any other enum value throws
		/// DefaultSwitchException.
		/// </summary>
		internal DevExpress.XtraCharts.Native.ConnectorStyle Position2ConnectorStyle {
			get {
				switch (position) {
					case BarSeriesLabelPosition.Top: return DevExpress.XtraCharts.Native.ConnectorStyle.StraightLine;
					case BarSeriesLabelPosition.Center: return DevExpress.XtraCharts.Native.ConnectorStyle.NoLine;
					default: throw new DefaultSwitchException();
				}
			}
		}
		bool ShouldSerializePosition() {
			return position != BarSeriesLabelPosition.Top;
		}
		/// <summary>
		/// The label is serialized if the base has state to save or Position is not Top.
		/// </summary>
		protected internal override bool ShouldSerialize() {
			return base.ShouldSerialize() || ShouldSerializePosition();
		}
		#region ChartElement implementation
		/// <summary>
		/// Returns a blank instance of this type for cloning.
		/// </summary>
		protected override ChartElement CreateObjectForClone() {
			return new SideBySideBarSeriesLabel();
		}
		#endregion
		#region ChartElementNotification implementation
		/// <summary>
		/// If the source is not a SideBySideBarSeriesLabel, only the base state is copied.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SideBySideBarSeriesLabel source = obj as SideBySideBarSeriesLabel;
			if (source == null) return;
			position = source.position;
		}
		#endregion
		internal class TypeConverter : System.ComponentModel.TypeConverter {
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) {
				return destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) || destinationType == typeof(string) ||
					  base.CanConvertTo(context, destinationType);
			}
			/// <summary>
			/// Emits an InstanceDescriptor for the parameterless constructor, marked incomplete, so
			/// property values are serialized separately; other target types fall through to the
			/// base converter.
			/// </summary>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
					System.Reflection.ConstructorInfo ci = typeof(SideBySideBarSeriesLabel).GetConstructor(new Type[] { });
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}
}
