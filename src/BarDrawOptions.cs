/*
 * A snapshot of a bar view's fill style, shadow and border, exposed for custom drawing. The
 * constructor takes clones of the view's three settings, so changing them here does not touch the
 * view. When options are cloned, CreateInstance supplies the empty instance and DeepClone clones
 * the three settings again from the source.
 */
using System.ComponentModel;

namespace DevExpress.XtraCharts {
	public class BarDrawOptions : DrawOptions {
		RectangleFillStyle fillStyle;
		Shadow shadow;
		RectangularBorder border;

		[Description("Gets the bar series view's fill style settings when implementing custom drawing in the chart control.")]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }
		[Description("Gets the bar series view's shadow settings when implementing custom drawing in the chart control.")]
		public Shadow Shadow { get { return shadow; } }
		[Description("Gets the bar series view's border settings when implementing custom drawing in the chart control.")]
		public RectangularBorder Border { get { return border; } }

		internal BarDrawOptions(BarSeriesView view) : base(view) {
			fillStyle = (RectangleFillStyle)view.FillStyle.Clone();
			shadow = (Shadow)view.Shadow.Clone();
			border = (RectangularBorder)view.Border.Clone();
		}
		/// <summary>
		/// Used only by CreateInstance; its fields stay null until DeepClone fills them.
		/// </summary>
		BarDrawOptions() {
		}
		protected override DrawOptions CreateInstance() {
			return new BarDrawOptions();
		}
		protected override void DeepClone(object obj) {
			base.DeepClone(obj);
			BarDrawOptions options = obj as BarDrawOptions;
			if(options != null) {
				fillStyle = (RectangleFillStyle)options.fillStyle.Clone();
				shadow = (Shadow)options.shadow.Clone();
				border = (RectangularBorder)options.border.Clone();
			}
		}
	}
}
