/*
 * A pie slice label whose Position decides its connector: Inside draws no line, Outside a straight
 * line and TwoColumns a broken line, with ColumnIndent setting the gap between the pie and each
 * column. Setters skip equal values and notify through Changing and Changed. Settings left at
 * their defaults stay out of serialization, and the nested converter lets designer code recreate a
 * label through its public parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(PieSeriesLabel.TypeConverter))]
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class PieSeriesLabel : ConnectorSeriesLabel {
		const int DefaultColumnIndent = 10;
		PieSeriesLabelPosition position = PieSeriesLabelPosition.Outside;
		int columnIndent = DefaultColumnIndent;

		[Category("Behavior"), RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets the position of pie labels: inside the slices, outside them, or in two columns beside the pie.")]
		public PieSeriesLabelPosition Position {
			get { return position; }
			set {
				if (value == position) return;
				Changing();
				position = value;
				Changed();
			}
		}
		[Category("Behavior")]
		[TypeConverter("DevExpress.XtraCharts.Design.LabelColumnIndentConverter,DevExpress.XtraCharts.v6.1")]
		[Description("Gets or sets the distance between the pie and each column of labels when they are shown in two columns.")]
		public int ColumnIndent {
			get { return columnIndent; }
			set {
				if (value == columnIndent) return;
				Changing();
				columnIndent = value;
				Changed();
			}
		}
		/// <summary>
		/// Maps each of the three positions to a connector style; any other value throws.
		/// </summary>
		internal ConnectorStyle Position2ConnectorStyle {
			get {
				switch (position) {
					case PieSeriesLabelPosition.Inside: return ConnectorStyle.NoLine;
					case PieSeriesLabelPosition.Outside: return ConnectorStyle.StraightLine;
					case PieSeriesLabelPosition.TwoColumns: return ConnectorStyle.BrokenLine;
					default: throw new DefaultSwitchException();
				}
			}
		}
		bool ShouldSerializePosition() {
			return position != PieSeriesLabelPosition.Outside;
		}
		bool ShouldSerializeColumnIndent() {
			return columnIndent != DefaultColumnIndent;
		}
		/// <summary>
		/// Adds this class's two settings to the base test, so the label is serialized when any
		/// inherited or own setting is off its default.
		/// </summary>
		protected internal override bool ShouldSerialize() {
			return base.ShouldSerialize() || ShouldSerializePosition() || ShouldSerializeColumnIndent();
		}
		protected override ChartElement CreateObjectForClone() {
			return new PieSeriesLabel();
		}
		/// <summary>
		/// Copies both fields without notification; a source of another type copies only the base
		/// part.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PieSeriesLabel label = obj as PieSeriesLabel;
			if (label == null) return;
			position = label.position;
			columnIndent = label.columnIndent;
		}
		/// <summary>
		/// For InstanceDescriptor it returns the parameterless constructor with no arguments and
		/// false for completeness, so the serializer writes the construction and then serializes
		/// the properties that still differ from their defaults.
		/// </summary>
		internal class TypeConverter : System.ComponentModel.TypeConverter {
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
			}
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor))
					return new InstanceDescriptor(typeof(PieSeriesLabel).GetConstructor(Type.EmptyTypes), null, false);
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}
}
