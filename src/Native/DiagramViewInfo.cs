/*
 * Defines the shared calculate-then-draw cycle for a diagram's view info, which holds the diagram,
 * the drawing bounds and the series to render. CalculateAndDraw first checks that there is at
 * least one series and that the bounds pass GraphicUtils.CheckRectangle, then runs the subclass's
 * DoCalculate, and calls Draw only if every step succeeded. The protected drawing helpers let
 * subclasses draw shadows, series content and labels for either all series or a single one.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public abstract class DiagramViewInfo {
		Diagram diagram;
		Rectangle bounds;
		Series[] actualSeries;

		protected abstract bool DoCalculate(Graphics gr);
		protected abstract bool Draw(Graphics gr);

		protected Diagram Diagram { get { return diagram; } }
		public Rectangle Bounds { get { return bounds; } }
		public Series[] ActualSeries { get { return actualSeries; } }

		public DiagramViewInfo(Diagram diagram, Rectangle bounds, Series[] actualSeries) {
			this.diagram = diagram;
			this.bounds = bounds;
			this.actualSeries = actualSeries;
		}
		
		/// <summary>
		/// A null series means every entry in actualSeries; otherwise only the given series is
		/// drawn. The drawShadow flag is the only difference between the shadow and content passes.
		/// </summary>
		void DoDrawSeries(Graphics gr, IPointTarget target, Series series, bool drawShadow) {
			foreach(Series seria in series == null ? actualSeries : new Series[] { series })
				seria.DrawContent(gr, target, drawShadow);
		}

		bool Calculate(Graphics gr) {
			// An empty series array or rejected bounds short-circuits, so DoCalculate never runs
			// and nothing is drawn.
			bool calculated = this.actualSeries.Length > 0 &&  GraphicUtils.CheckRectangle(bounds);
			if(calculated)
				calculated = DoCalculate(gr);
			return calculated;
		}

		protected void DrawSeriesShadow(Graphics gr, IPointTarget target) {
			DrawSeriesShadow(gr, target, null);
		}
		protected void DrawSeriesShadow(Graphics gr, IPointTarget target, Series series) {
			DoDrawSeries(gr, target, series, true);
		}
		protected void DrawSeries(Graphics gr, IPointTarget target) {
			DrawSeries(gr, target, null);
		}
		protected void DrawSeries(Graphics gr, IPointTarget target, Series series) {
			DoDrawSeries(gr, target, series, false);
		}
		protected void DrawSeriesLabel(Graphics gr, Rectangle bounds) {
			DrawSeriesLabel(gr, bounds, null);
		}
		protected void DrawSeriesLabel(Graphics gr, Rectangle bounds, Series series) {
			// All connectors are drawn in a first pass, before any label body, so bodies paint
			// over connectors. The diagram is passed through "as", so a diagram that does not
			// implement IPointMapping is passed as null.
			foreach(Series seria in series == null ? actualSeries : new Series[] { series })
				seria.DrawLabelConnectors(gr, bounds, this.diagram as IPointMapping);
			foreach(Series seria in series == null ? actualSeries : new Series[] { series })
				seria.DrawLabelBodies(gr, bounds, this.diagram as IPointMapping);
		}

		public bool CalculateAndDraw(Graphics gr) {
			return Calculate(gr) ? Draw(gr) : false;
		}
	}
}
