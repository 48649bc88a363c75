/*
 * Turns a gradient mode into a GDI+ brush for a polygon. The eight directional modes give a
 * LinearGradientBrush across the bounds. The two centre modes give a PathGradientBrush that
 * follows the path's outline. Changes to the mode go through Changing and Changed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	public class PolygonGradientFillOptions : FillOptionsBase {
		PolygonGradientMode gradientMode = PolygonGradientMode.TopToBottom;

		internal PolygonGradientFillOptions(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the direction of the gradient: the first color where it starts (or at the centre for FromCenter), the second where it ends.")]
		[Category("Appearance")]
		[DefaultValue(PolygonGradientMode.TopToBottom)]
		public PolygonGradientMode GradientMode {
			get { return gradientMode; }
			set {
				if(value == gradientMode)
					return;
				Changing();
				gradientMode = value;
				Changed();
			}
		}

		protected override ChartElement CreateObjectForClone() { return new PolygonGradientFillOptions(null); }
		protected override Brush CreateBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2) {
			// Relies on enum order: LeftToRight through BottomLeftToTopRight are 0 to 7. For
			// example, TopRightToBottomLeft (3) gives 135 degrees, and the angle is scaled to the
			// bounds' aspect ratio.
			if(gradientMode < PolygonGradientMode.FromCenter) {
				// The linear modes are ordered clockwise in steps of 45 degrees from LeftToRight.
				LinearGradientBrush brush = new LinearGradientBrush(bounds, color, color2, 45f * (int)gradientMode, true);
				// TileFlipXY mirrors the gradient outside the bounds instead of restarting it.
				brush.WrapMode = WrapMode.TileFlipXY;
				return brush;
			}
			bool fromCenter = gradientMode == PolygonGradientMode.FromCenter;
			PathGradientBrush pathBrush = new PathGradientBrush(path);
			// FromCenter puts color at the centre and color2 on the outline, and ToCenter swaps
			// them. The single surround colour applies to every outline point.
			pathBrush.CenterColor = fromCenter ? color : color2;
			pathBrush.SurroundColors = new Color[] { fromCenter ? color2 : color };
			return pathBrush;
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PolygonGradientFillOptions options = obj as PolygonGradientFillOptions;
			if(options == null)
				return;
			gradientMode = options.gradientMode;
		}
	}
}
