/*
 * Holds the layout settings of a diagram that places several pie charts in rows or columns: a
 * layout direction and a per-line count limited to 1–99. Each setter raises Changing before the
 * field changes and Changed after it. Only non-default values are serialized. The diagram never
 * reports a hit or contains a child element, and it renders through SimpleDiagramViewInfo. A
 * nested TypeConverter lets designers recreate it through its parameterless constructor.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraCharts.Localization;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(TypeConverter))]
	public class SimpleDiagram : Diagram {
		const int DEFAULT_DIMENSION = 3;
		LayoutDirection layoutDirection = LayoutDirection.Horizontal;
		int dimension = DEFAULT_DIMENSION;

		[DefaultValue(LayoutDirection.Horizontal)]
		[Description("Gets or sets a value that specifies the manner in which multiple pie charts are positioned within a chart control's diagram.")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[Category("Behavior")]
		public LayoutDirection LayoutDirection {
			get { return layoutDirection; }
			set {
				Changing();
				layoutDirection = value;
				Changed();
			}
		}

		[Description("Gets or sets the number of pie charts that can be displayed in one line (row or column).")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[DefaultValue(DEFAULT_DIMENSION)]
		public int Dimension {
			get { return dimension; }
			set {
				// The range is checked before Changing is raised, so a rejected value such as 0 or
				// 100 throws with no change notification and leaves the old dimension in place.
				if(value < 1 || value > 99)
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectSimpleDiagramDimension));
				Changing();
				dimension = value;
				Changed();
			}
		}

		private bool ShouldSerializeLayoutDirection() {
			return layoutDirection != LayoutDirection.Horizontal;
		}

		private bool ShouldSerializeDimension() {
			return dimension != DEFAULT_DIMENSION;
		}

		protected internal override bool ShouldSerialize() {
			// The diagram needs serializing if the base state or either setting differs from its
			// default. For example, Dimension 4 with a horizontal layout is enough to make this
			// return true.
			return base.ShouldSerialize() || ShouldSerializeLayoutDirection() || ShouldSerializeDimension();
		}

		/// <summary>
		/// Always returns false, so a point inside this diagram never counts as a hit.
		/// </summary>
		protected override bool TestHit(Point pt, Rectangle drawBounds) {
			return false;
		}

		protected override Native.DiagramViewInfo CreateViewInfo(Rectangle bounds, Series[] actualSeries) {
			return new Native.SimpleDiagramViewInfo(this, bounds, actualSeries);
		}

		/// <summary>
		/// This diagram owns no child elements, so no object is reported as contained.
		/// </summary>
		protected internal override bool Contains(object obj) {
			return false;
		}

		protected override ChartElement CreateObjectForClone() {
			return new SimpleDiagram();
		}

		/// <summary>
		/// The fields are copied directly, not through the properties, so no Changing or Changed is
		/// raised. A source that is not a SimpleDiagram only gets the base assignment.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SimpleDiagram diagram = obj as SimpleDiagram;
			if (diagram == null)
				return;
			layoutDirection = diagram.layoutDirection;
			dimension = diagram.dimension;
		}

		#region TypeConverter
		/// <summary>
		/// Lets code-generating designers write this diagram as a call to its parameterless
		/// constructor. Passing false for isComplete means the remaining property values are
		/// serialized separately.
		/// </summary>
		internal class TypeConverter : System.ComponentModel.TypeConverter {
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					ConstructorInfo info = typeof(SimpleDiagram).GetConstructor(new Type[] { });
					return new InstanceDescriptor(info, null, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion
	}
}
