/*
 * Base for bar views drawn on an XYDiagram, holding the bar width in argument units plus a border,
 * fill style and shadow that the view creates and owns. Setters notify only on change, and each
 * child decides for itself whether it is serialized. Assign copies into the existing children
 * instead of replacing them, so the children stay owned by this view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace DevExpress.XtraCharts {
	public abstract class BarSeriesView : SeriesViewBase {
		const double DefaultBarWidth = 0.6;
		double barWidth = DefaultBarWidth;
		RectangularBorder border;
		RectangleFillStyle fillStyle;
		Shadow shadow;

		protected BarSeriesView() {
			// An inside border, visible, with an empty color, so its drawn color comes from
			// elsewhere.
			border = new InsideRectangularBorder(this, true, Color.Empty);
			fillStyle = new RectangleFillStyle(this);
			shadow = new Shadow(this);
		}

		/// <summary>
		/// In argument units: 0.6 spans 0.3 on each side of the argument.
		/// </summary>
		[Category("Behavior"), Description("Gets or sets the width of the bars in argument units.")]
		public double BarWidth {
			get { return barWidth; }
			set {
				// Any double is accepted; there is no range check.
				if(value == barWidth)
					return;
				Changing();
				barWidth = value;
				Changed();
			}
		}
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the border settings of the bars.")]
		public RectangularBorder Border { get { return border; } }
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the fill style of the bars.")]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the shadow settings.")]
		public Shadow Shadow { get { return shadow; } }
		internal override Type DiagramType { get { return typeof(XYDiagram); } }

		bool ShouldSerializeBarWidth() { return barWidth != DefaultBarWidth; }
		bool ShouldSerializeBorder() { return border.ShouldSerialize(); }
		bool ShouldSerializeFillStyle() { return fillStyle.ShouldSerialize(); }
		bool ShouldSerializeShadow() { return shadow.ShouldSerialize(); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			BarSeriesView view = obj as BarSeriesView;
			if(view == null)
				return;
			barWidth = view.barWidth;
			// Copying into the existing children keeps this view as their owner.
			border.Assign(view.border);
			fillStyle.Assign(view.fillStyle);
			shadow.Assign(view.shadow);
		}
	}
}
