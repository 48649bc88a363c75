/*
 * A line's dash style and thickness, plus a drawing method that creates a pen on each call. The
 * shorter DrawLine overloads fill in flat caps and the stored thickness, then forward to the full
 * overload. The antialias flag is set from outside and only applied while a line is being drawn.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class LineStyle : ChartElement {
		DashStyle dashStyle = DashStyle.Solid;
		int thickness = 1;
		bool antialias;

		internal LineStyle(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the dash style of the line.")]
		[Category("Appearance")]
		[DefaultValue(DashStyle.Solid)]
		public DashStyle DashStyle {
			get { return dashStyle; }
			set {
				if(value == dashStyle)
					return;
				Changing();
				dashStyle = value;
				Changed();
			}
		}
		[Description("Gets or sets the thickness of the line in pixels.")]
		[Category("Appearance")]
		[DefaultValue(1)]
		public int Thickness {
			get { return thickness; }
			set {
				if(value == thickness)
					return;
				Changing();
				thickness = value;
				Changed();
			}
		}

		/// <summary>
		/// True when either setting differs from its default of solid and 1 pixel; the antialias
		/// flag is not considered.
		/// </summary>
		internal bool ShouldSerialize() { return dashStyle != DashStyle.Solid || thickness != 1; }
		/// <summary>
		/// Set by the owner of the line (a view's LineAntialiasing), not persisted.
		/// </summary>
		internal void SetAntiAliasMode(bool antialias) {
			this.antialias = antialias;
		}
		internal void DrawLine(Graphics gr, Point p1, Point p2, Color color) {
			DrawLine(gr, p1, p2, color, LineCap.Flat, LineCap.Flat);
		}
		internal void DrawLine(Graphics gr, Point p1, Point p2, Color color, LineCap startCap, LineCap endCap) {
			DrawLine(gr, p1, p2, color, startCap, endCap, thickness);
		}
		/// <summary>
		/// The thickness argument hides the field, so a caller can draw thicker or thinner than the
		/// stored value without changing it.
		/// </summary>
		internal void DrawLine(Graphics gr, Point p1, Point p2, Color color, LineCap startCap, LineCap endCap, int thickness) {
			using(Pen pen = new Pen(color, thickness)) {
				pen.DashStyle = dashStyle;
				// Where each dash takes the caps (libgdiplus), round caps would close the gaps, so a
				// dashed line keeps flat ends.
				if(dashStyle == DashStyle.Solid) {
					pen.StartCap = startCap;
					pen.EndCap = endCap;
				}
				// The caller's smoothing mode is saved and then restored in finally, so even a
				// failed draw leaves the Graphics as it was.
				SmoothingMode mode = gr.SmoothingMode;
				gr.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;
				try {
					gr.DrawLine(pen, p1, p2);
				}
				finally {
					gr.SmoothingMode = mode;
				}
			}
		}
		protected override ChartElement CreateObjectForClone() { return new LineStyle(null); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			LineStyle style = obj as LineStyle;
			if(style == null)
				return;
			dashStyle = style.dashStyle;
			thickness = style.thickness;
			// Unlike ShouldSerialize, Assign also carries over the antialias flag.
			antialias = style.antialias;
		}
	}
}
