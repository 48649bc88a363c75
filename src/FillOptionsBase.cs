using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class FillOptionsBase : ChartElement {
		Color color2 = Color.Empty;

		protected FillOptionsBase(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the second color of the fill; when empty, the caller's second color (or a shade of the first) is used.")]
		[Category("Appearance")]
		public Color Color2 {
			get { return color2; }
			set {
				if(value == color2)
					return;
				Changing();
				color2 = value;
				Changed();
			}
		}

		bool ShouldSerializeColor2() { return !color2.IsEmpty; }

		/// <summary>
		/// The own Color2 wins over the caller's; with neither, a light shade of the color is used
		/// (a dark one for a very light color).
		/// </summary>
		Color GetActualColor2(Color color, Color color2) {
			if(!this.color2.IsEmpty)
				return this.color2;
			if(!color2.IsEmpty)
				return color2;
			int t = color.GetBrightness() > 0.7f ? 0 : 255;
			return Color.FromArgb(color.A, (color.R + t) / 2, (color.G + t) / 2, (color.B + t) / 2);
		}
		protected abstract Brush CreateBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2);
		internal Brush GetBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2) {
			return CreateBrush(path, bounds, color, GetActualColor2(color, color2));
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			FillOptionsBase options = obj as FillOptionsBase;
			if(options == null)
				return;
			color2 = options.color2;
		}
	}
}
