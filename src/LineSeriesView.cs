/*
 * A point series view that also draws a line, with its own line style and antialiasing switch. The
 * color, thickness and dash of the drawn line come from the draw options that ViewInfo returns for
 * index -1 in the current pass, not from the stored LineStyle directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Points joined in argument order; the line takes the series draw options of the current pass.
	/// </summary>
	public class LineSeriesView : PointSeriesView {
		LineStyle lineStyle;
		bool lineAntialiasing = true;

		public LineSeriesView() {
			lineStyle = new LineStyle(this);
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the style of the line.")]
		public LineStyle LineStyle { get { return lineStyle; } }
		[Category("Appearance"), Description("Gets or sets whether the line is antialiased.")]
		public bool LineAntialiasing {
			get { return lineAntialiasing; }
			set {
				if(value == lineAntialiasing)
					return;
				Changing();
				lineAntialiasing = value;
				Changed();
			}
		}
		LineDrawOptions SeriesDrawOptions { get { return (LineDrawOptions)ViewInfo.GetDrawOptions(-1); } }

		protected override SimpleMarker CreateMarker() {
			return new Marker(this);
		}
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new LineSeriesViewInfo(this);
		}
		internal Color GetLineColor() {
			return SeriesDrawOptions.Color;
		}
		/// <summary>
		/// A negative thickness takes the line style's of the current draw options.
		/// </summary>
		internal int GetLineThickness(int thickness) {
			// Example: -1 gives the draw options' line thickness and 3 gives 3; zero is returned
			// as it is.
			return thickness < 0 ? SeriesDrawOptions.LineStyle.Thickness : thickness;
		}
		internal Pen GetLineShadowPen(int thickness) {
			// The shadow pen is always black, with round joins and the draw options' dash style;
			// the caller owns it and must dispose it.
			Pen pen = new Pen(Color.Black, GetLineThickness(thickness));
			pen.LineJoin = LineJoin.Round;
			pen.DashStyle = SeriesDrawOptions.LineStyle.DashStyle;
			return pen;
		}
		bool ShouldSerializeLineStyle() { return lineStyle.ShouldSerialize(); }
		/// <summary>
		/// The default is true, so only false is serialized.
		/// </summary>
		bool ShouldSerializeLineAntialiasing() { return !lineAntialiasing; }
		protected override ChartElement CreateObjectForClone() {
			return new LineSeriesView();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			LineSeriesView view = obj as LineSeriesView;
			if(view == null)
				return;
			// The line style is copied into the existing object, which stays owned by this view.
			lineStyle.Assign(view.lineStyle);
			lineAntialiasing = view.lineAntialiasing;
		}
	}
}
