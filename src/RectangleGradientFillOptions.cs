/*
 * Builds a LinearGradientBrush for a rectangle from two flags worked out from the mode. The
 * vertical flag picks the axis, and the back flag swaps the start and end colours. The four centre
 * modes also get a triangular blend on top of that.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	public class RectangleGradientFillOptions : FillOptionsBase {
		RectangleGradientMode gradientMode = RectangleGradientMode.TopToBottom;

		internal RectangleGradientFillOptions(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the direction of the gradient: the first color where it starts (or at the centre for the FromCenter modes), the second where it ends.")]
		[Category("Appearance")]
		[DefaultValue(RectangleGradientMode.TopToBottom)]
		public RectangleGradientMode GradientMode {
			get { return gradientMode; }
			set {
				if(value == gradientMode)
					return;
				Changing();
				gradientMode = value;
				Changed();
			}
		}

		protected override ChartElement CreateObjectForClone() { return new RectangleGradientFillOptions(null); }
		protected override Brush CreateBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2) {
			RectangleGradientMode m = gradientMode;
			// The axis is vertical for TopToBottom, BottomToTop and both Vertical centre modes;
			// every other mode runs horizontally.
			bool vertical = m == RectangleGradientMode.TopToBottom || m == RectangleGradientMode.BottomToTop || m == RectangleGradientMode.FromCenterVertical || m == RectangleGradientMode.ToCenterVertical;
			// A triangular blend puts the end color in the middle, so FromCenter modes start from color2.
			bool back = m == RectangleGradientMode.BottomToTop || m == RectangleGradientMode.RightToLeft || m == RectangleGradientMode.FromCenterHorizontal || m == RectangleGradientMode.FromCenterVertical;
			LinearGradientBrush brush = new LinearGradientBrush(bounds, back ? color2 : color, back ? color : color2,
				vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
			// Relies on enum order: FromCenterHorizontal and everything after it are the centre
			// modes. With the focus at 0.5, the brush's start colour sits at both edges and its
			// end colour in the middle. For example, FromCenterVertical has back set, so it runs
			// from color2 at top and bottom to color at mid-height.
			if(m >= RectangleGradientMode.FromCenterHorizontal)
				brush.SetBlendTriangularShape(0.5f);
			// Mirrors the gradient outside the bounds instead of restarting it.
			brush.WrapMode = WrapMode.TileFlipXY;
			return brush;
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			RectangleGradientFillOptions options = obj as RectangleGradientFillOptions;
			if(options == null)
				return;
			gradientMode = options.gradientMode;
		}
	}
}
