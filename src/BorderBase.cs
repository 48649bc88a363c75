/*
 * A border's visibility, color and thickness, with the visibility and color defaults given by the
 * subclass at construction. Serialization compares against those captured defaults and the fixed
 * thickness default of 1. GetColor and GetActualThickness resolve the values used for drawing.
 * Equals and GetHashCode use only the three current settings.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class BorderBase : ChartElement {
		const int thicknessDefault = 1;
		/// <summary>
		/// The captured defaults differ by subclass, so ShouldSerializeVisible and
		/// ShouldSerializeColor compare against them and not against fixed values.
		/// </summary>
		readonly bool visibleDefault;
		readonly Color colorDefault;
		bool visible;
		Color color;
		int thickness = thicknessDefault;

		protected BorderBase(ChartElement owner, bool visible, Color color) : base(owner) {
			this.visible = visibleDefault = visible;
			this.color = colorDefault = color;
		}

		[Category("Appearance")]
		[Description("Gets or sets whether the border is visible.")]
		public bool Visible {
			get { return visible; }
			set {
				if(value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the border color; empty takes the color of the owner's appearance.")]
		public Color Color {
			get { return color; }
			set {
				if(value == color)
					return;
				Changing();
				color = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the border thickness in pixels.")]
		[DefaultValue(thicknessDefault)]
		public int Thickness {
			get { return thickness; }
			set {
				if(value == thickness)
					return;
				Changing();
				// A negative value is stored as 0: -3 becomes 0. The equality test uses the raw
				// value, so setting -3 when the thickness is already 0 still notifies.
				thickness = value < 0 ? 0 : value;
				Changed();
			}
		}

		bool ShouldSerializeVisible() { return visible != visibleDefault; }
		bool ShouldSerializeColor() { return color != colorDefault; }
		internal bool ShouldSerialize() {
			return ShouldSerializeVisible() || ShouldSerializeColor() || thickness != thicknessDefault;
		}
		/// <summary>
		/// The border's own color wins; an empty one takes the given color (the owner's appearance
		/// or automatic color), and black when both are empty.
		/// </summary>
		protected Color GetColor(HitTestState hitTestState, bool borderSelection, Color color) {
			// Own red gives red; own empty with red given gives red; both empty gives black.
			if(!this.color.IsEmpty)
				return this.color;
			return color.IsEmpty ? Color.Black : color;
		}
		/// <summary>
		/// A negative thickness means the border's own; a hidden border takes no room.
		/// </summary>
		protected int GetActualThickness(int thickness) {
			// A hidden border gives 0. A visible border with its own thickness 2 gives 2 for -1
			// and 3 for 3.
			if(!visible)
				return 0;
			return thickness < 0 ? this.thickness : thickness;
		}
		internal int GetActualThickness() {
			// -1 selects the border's own thickness.
			return GetActualThickness(-1);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			BorderBase border = obj as BorderBase;
			if(border == null)
				return;
			visible = border.visible;
			color = border.color;
			thickness = border.thickness;
		}
		public override bool Equals(object obj) {
			BorderBase border = obj as BorderBase;
			// Only the current settings are compared; the captured defaults and the owner are not.
			return border != null && border.visible == visible && border.color == color && border.thickness == thickness;
		}
		public override int GetHashCode() {
			// Combines the same three values that Equals compares, so equal borders hash alike.
			return visible.GetHashCode() ^ color.GetHashCode() ^ thickness;
		}
	}
}
