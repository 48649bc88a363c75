/*
 * Models a coloured band on an axis, running between a lower and an upper StripLimit. The band is
 * drawn across the plot, and it can be listed in the legend and labelled on the axis. Setters
 * return early on an equal value and otherwise wrap the write in Changing and Changed. When
 * drawing, a disabled limit becomes an infinite end, and ends outside the axis range are moved to
 * the axis ends before the screen rectangle is built. An empty Color takes the appearance's
 * interlaced colour.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A band filled across the plot between two axis values; a disabled limit runs to the axis end.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	[TypeConverter(typeof(Design.CollectionItemTypeConverter))]
	public class Strip : ChartElement, ILegendItem {
		string name;
		bool visible = true;
		bool showInLegend = true;
		bool showAxisLabel = false;
		Color color = Color.Empty;
		StripLimit minLimit;
		StripLimit maxLimit;

		internal Axis Axis { get { return (Axis)Owner; } }
		internal Color ActualColor { get { return color.IsEmpty ? CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance.InterlacedColor : color; } }

		[DefaultValue("")]
		[Description("Gets or sets the name of the strip, shown in the legend.")]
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
		[DefaultValue(true)]
		[Description("Gets or sets whether the strip is visible.")]
		[Category("Appearance")]
		public bool Visible {
			get { return visible; }
			set {
				if (value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the strip has an entry in the legend.")]
		[Category("Behavior")]
		public bool ShowInLegend {
			get { return showInLegend; }
			set {
				if (value == showInLegend)
					return;
				Changing();
				showInLegend = value;
				Changed();
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets whether the strip's name is shown as an axis label in the middle of the strip.")]
		[Category("Behavior")]
		public bool ShowAxisLabel {
			get { return showAxisLabel; }
			set {
				if (value == showAxisLabel)
					return;
				Changing();
				showAxisLabel = value;
				Changed();
			}
		}
		[Description("Gets or sets the color of the strip.")]
		[Category("Appearance")]
		public Color Color {
			get { return color; }
			set {
				if (value == color)
					return;
				Changing();
				color = value;
				Changed();
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the lower limit of the strip.")]
		[Category("Behavior")]
		public StripLimit MinLimit { get { return minLimit; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the upper limit of the strip.")]
		[Category("Behavior")]
		public StripLimit MaxLimit { get { return maxLimit; } }

		/// <summary>
		/// The parameterless strip has an empty name and spans 0 to 1. These are also the values
		/// the limits treat as their defaults for serialization.
		/// </summary>
		public Strip() : this("", 0, 1) { }
		public Strip(string name, double minValue, double maxValue) {
			this.name = name;
			// The limits get 0 and 1 as their default values whatever minValue and maxValue are,
			// which matches what the parameterless constructor produces.
			minLimit = new StripLimit(this, 0, minValue);
			maxLimit = new StripLimit(this, 1, maxValue);
		}

		bool ShouldSerializeColor() { return !color.IsEmpty; }

		/// <summary>
		/// A strip gives one legend entry only while it is both visible and shown in the legend.
		/// The text and the marker ignore the index.
		/// </summary>
		int ILegendItem.Count { get { return visible && showInLegend ? 1 : 0; } }
		string ILegendItem.GetLegendText(int index) { return name; }
		void ILegendItem.DrawLegendMarker(Graphics gr, Rectangle bounds, int index) {
			using (Brush brush = new SolidBrush(ActualColor))
				gr.FillRectangle(brush, bounds);
		}

		double ActualMin { get { return minLimit.Enabled ? minLimit.Value : double.NegativeInfinity; } }
		double ActualMax { get { return maxLimit.Enabled ? maxLimit.Value : double.PositiveInfinity; } }
		internal void FillAxisGridInfo(AxisGridInfo gridInfo) {
			// The label sits midway between the limits, so both limits must be enabled: limits 2
			// and 6 put the name at 4.
			if (visible && showAxisLabel && minLimit.Enabled && maxLimit.Enabled)
				gridInfo.AddGridText((minLimit.Value + maxLimit.Value) / 2, name);
		}
		internal void DrawContent(Graphics gr) {
			double min = ActualMin, max = ActualMax;
			AxisRange range = Axis.Range;
			// Nothing is drawn when the strip is hidden, empty or inverted (min >= max), or wholly
			// outside the range. A disabled limit is infinite, so only the enabled side can put
			// the strip outside the range.
			if (!visible || min >= max || min > range.Max || max < range.Min)
				return;
			// Ends beyond the range are drawn at the axis ends, as interlaced areas are.
			if (min < range.Min)
				min = double.NegativeInfinity;
			if (max > range.Max)
				max = double.PositiveInfinity;
			// Example: range 0 to 10 with limits -3 and 6. The min is below the range, so it
			// becomes negative infinity and the rectangle runs from the axis start to value 6.
			Rectangle rect = GraphicUtils.CreateRectangle(Axis.GetScreenPoint(min, double.NegativeInfinity), Axis.GetScreenPoint(max, double.PositiveInfinity));
			using (Brush brush = new SolidBrush(ActualColor))
				gr.FillRectangle(brush, rect);
		}
		protected override ChartElement CreateObjectForClone() {
			return new Strip();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Strip strip = obj as Strip;
			if (strip == null)
				return;
			name = strip.name;
			visible = strip.visible;
			showInLegend = strip.showInLegend;
			showAxisLabel = strip.showAxisLabel;
			color = strip.color;
			// The limits are assigned in place, so each keeps its own default value and owner.
			minLimit.Assign(strip.minLimit);
			maxLimit.Assign(strip.maxLimit);
		}
		public override string ToString() {
			return name;
		}
	}
}
