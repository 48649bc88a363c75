/*
 * Settings and drawing for one axis's major and minor grid lines. Colors left empty fall back to
 * the axis color of the current appearance's XY diagram. Each major draw builds a fresh
 * GridLinesViewInfo and keeps it in viewInfo. Minor drawing uses a throwaway
 * MinorsGridLinesViewInfo, and the ViewInfo property creates one lazily if no major draw has
 * happened yet. Setters ignore equal values and bracket each change with Changing and Changed.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class GridLines : ChartElement {
		/// <summary>
		/// Starts from the subclass's DefaultVisible in the constructor, which is also the value
		/// ShouldSerializeVisible compares against.
		/// </summary>
		bool visible;
		bool minorVisible = false;
		Color color = Color.Empty;
		Color minorColor = Color.Empty;
		LineStyle lineStyle;
		LineStyle minorLineStyle;
		GridLinesViewInfo viewInfo;

		protected abstract bool DefaultVisible { get; }
		internal Axis Axis { get { return (Axis)Owner; } }
		Color AppearanceColor { get { return CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance.Color; } }
		/// <summary>
		/// Example: a Color left at Color.Empty draws in the appearance's axis color; any set
		/// color, even Transparent, which is not Empty, is used as it is.
		/// </summary>
		internal Color ActualColor { get { return color.IsEmpty ? AppearanceColor : color; } }
		internal Color ActualMinorColor { get { return minorColor.IsEmpty ? AppearanceColor : minorColor; } }
		/// <summary>
		/// Minor lines are drawn first and borrow its point math, so it exists before any draw.
		/// </summary>
		internal GridLinesViewInfo ViewInfo {
			get {
				if (viewInfo == null)
					viewInfo = new GridLinesViewInfo(this);
				return viewInfo;
			}
		}

		[Description("Gets or sets whether the major grid lines are visible.")]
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
		[DefaultValue(false)]
		[Description("Gets or sets whether the minor grid lines are visible.")]
		[Category("Appearance")]
		public bool MinorVisible {
			get { return minorVisible; }
			set {
				if (value == minorVisible)
					return;
				Changing();
				minorVisible = value;
				Changed();
			}
		}
		[Description("Gets or sets the color of the major grid lines.")]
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
		[Description("Gets or sets the color of the minor grid lines.")]
		[Category("Appearance")]
		public Color MinorColor {
			get { return minorColor; }
			set {
				if (value == minorColor)
					return;
				Changing();
				minorColor = value;
				Changed();
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the line style of the major grid lines.")]
		[Category("Appearance")]
		public LineStyle LineStyle { get { return lineStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the line style of the minor grid lines.")]
		[Category("Appearance")]
		public LineStyle MinorLineStyle { get { return minorLineStyle; } }

		protected GridLines(Axis axis) : base(axis) {
			// Reading the abstract DefaultVisible here calls the subclass override before the
			// subclass constructor body has run, so that override must not depend on subclass
			// fields.
			visible = DefaultVisible;
			lineStyle = new LineStyle(this);
			minorLineStyle = new LineStyle(this);
		}

		bool ShouldSerializeVisible() { return visible != DefaultVisible; }
		bool ShouldSerializeColor() { return !color.IsEmpty; }
		bool ShouldSerializeMinorColor() { return !minorColor.IsEmpty; }
		bool ShouldSerializeLineStyle() { return lineStyle.ShouldSerialize(); }
		bool ShouldSerializeMinorLineStyle() { return minorLineStyle.ShouldSerialize(); }

		internal void DrawContent(Graphics gr) {
			// Replaced on each major draw, so ViewInfo afterwards returns the geometry of the
			// latest pass rather than a stale one.
			viewInfo = new GridLinesViewInfo(this);
			viewInfo.CalculateAndDraw(gr);
		}
		internal void DrawMinorContent(Graphics gr) {
			// Not cached: a new minor view info is built and discarded on each call.
			new MinorsGridLinesViewInfo(this).CalculateAndDraw(gr);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			GridLines gridLines = obj as GridLines;
			if (gridLines == null)
				return;
			// Values are copied without Changing and Changed, and both line styles are copied into
			// the existing objects.
			visible = gridLines.visible;
			minorVisible = gridLines.minorVisible;
			color = gridLines.color;
			minorColor = gridLines.minorColor;
			lineStyle.Assign(gridLines.lineStyle);
			minorLineStyle.Assign(gridLines.minorLineStyle);
		}
		public override string ToString() {
			return "(GridLines)";
		}
	}
}
