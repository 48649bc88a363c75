/*
 * Draws element shadows by resolving an offset with GetActualSize, then filling or stroking an
 * offset copy of the shape in Color. The resolved offset is 0 while the shadow is hidden, and
 * every drawing method then draws nothing. IncreaseSize and DecreaseSize use the same offset to
 * grow or shrink a size by the room a shadow takes. ShouldSerialize reports any departure from the
 * defaults: hidden, black at alpha 90, size 2.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A shadow is the element's shape shifted right and down by Size pixels, in Color. A size
	/// argument of -1 stands for the shadow's own Size.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class Shadow : ChartElement {
		/// <summary>
		/// Black at alpha 90, so whatever lies under the shadow shows through.
		/// </summary>
		static readonly Color defaultColor = Color.FromArgb(90, 0, 0, 0);
		bool visible;
		Color color = defaultColor;
		int size = 2;

		internal Shadow(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets whether the shadow is visible.")]
		[Category("Appearance")]
		[DefaultValue(false)]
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
		[Description("Gets or sets the shadow color.")]
		[Category("Appearance")]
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
		[Description("Gets or sets the shadow offset in pixels.")]
		[Category("Appearance")]
		[DefaultValue(2)]
		public int Size {
			get { return size; }
			set {
				if(value == size)
					return;
				Changing();
				size = value;
				Changed();
			}
		}

		bool ShouldSerializeColor() { return color != defaultColor; }
		internal bool ShouldSerialize() { return visible || ShouldSerializeColor() || size != 2; }
		/// <summary>
		/// 0 for a hidden shadow.
		/// </summary>
		internal int GetActualSize(int size) {
			// For example, a visible shadow with Size 2 gives 2 for -1 and 5 for 5, while a hidden
			// one gives 0 whatever is asked. Passing 0 while visible also gives 0, and nothing is
			// drawn.
			return !visible ? 0 : size < 0 ? this.size : size;
		}
		internal Size IncreaseSize(Size size) {
			int s = GetActualSize(-1);
			// For example, a 100 by 50 size grows to 102 by 52 with the default offset.
			return new Size(size.Width + s, size.Height + s);
		}
		internal Size DecreaseSize(Size size) {
			int s = GetActualSize(-1);
			return new Size(size.Width - s, size.Height - s);
		}
		internal void FillRectangle(Graphics gr, Rectangle rect) {
			FillRectangle(gr, rect, -1);
		}
		internal void FillRectangle(Graphics gr, Rectangle rect, int shadowSize) {
			int s = GetActualSize(shadowSize);
			if(s <= 0 || rect.Width <= 0 || rect.Height <= 0)
				return;
			// rect is a copy, so the caller's rectangle is not moved.
			rect.Offset(s, s);
			using(Brush brush = new SolidBrush(color))
				gr.FillRectangle(brush, rect);
		}
		internal void FillPath(Graphics gr, GraphicsPath path, int shadowSize) {
			// Shift returns null when there is nothing to draw; using accepts null and skips
			// disposal.
			using(GraphicsPath shifted = Shift(path, shadowSize))
				if(shifted != null)
					using(Brush brush = new SolidBrush(color))
						gr.FillPath(brush, shifted);
		}
		/// <summary>
		/// The pen gives the width, dashes and caps; the line is drawn in the shadow color.
		/// </summary>
		internal void DrawPath(Graphics gr, GraphicsPath path, Pen pen, int shadowSize) {
			using(GraphicsPath shifted = Shift(path, shadowSize))
				if(shifted != null && pen != null)
					using(Pen shadowPen = (Pen)pen.Clone()) {
						shadowPen.Color = color;
						gr.DrawPath(shadowPen, shifted);
					}
		}
		GraphicsPath Shift(GraphicsPath path, int shadowSize) {
			int s = GetActualSize(shadowSize);
			if(s <= 0 || path.PointCount == 0)
				return null;
			// Translates a clone so the caller's path is left unchanged. The clone belongs to the
			// caller, which disposes it.
			GraphicsPath shifted = (GraphicsPath)path.Clone();
			using(Matrix matrix = new Matrix()) {
				matrix.Translate(s, s);
				shifted.Transform(matrix);
			}
			return shifted;
		}
		protected override ChartElement CreateObjectForClone() { return new Shadow(null); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Shadow shadow = obj as Shadow;
			if(shadow == null)
				return;
			visible = shadow.visible;
			color = shadow.color;
			size = shadow.size;
		}
	}
}
