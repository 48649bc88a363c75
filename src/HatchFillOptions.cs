/*
 * Fill options for hatch mode. The brush is a HatchBrush of the chosen pattern, with the first
 * color as foreground and the second as background; the path and bounds are not used.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	public class HatchFillOptions : FillOptionsBase {
		HatchStyle hatchStyle = HatchStyle.BackwardDiagonal;

		internal HatchFillOptions(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the hatch pattern, drawn in the first color over the second.")]
		[Category("Appearance")]
		[DefaultValue(HatchStyle.BackwardDiagonal)]
		[TypeConverter(typeof(Design.HatchStyleTypeConverter))]
		public HatchStyle HatchStyle {
			get { return hatchStyle; }
			set {
				if(value == hatchStyle)
					return;
				Changing();
				hatchStyle = value;
				Changed();
			}
		}

		protected override ChartElement CreateObjectForClone() { return new HatchFillOptions(null); }
		protected override Brush CreateBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2) {
			// Each call returns a new brush, which the caller owns and must dispose.
			return new HatchBrush(hatchStyle, color, color2);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			HatchFillOptions options = obj as HatchFillOptions;
			if(options == null)
				return;
			// Copied without Changing and Changed, unlike the HatchStyle setter.
			hatchStyle = options.hatchStyle;
		}
	}
}
