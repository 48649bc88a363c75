/*
 * Serves as the abstract base for a chart's plotting area. Each DrawContent call records the chart
 * bounds, asks the subclass for a fresh DiagramViewInfo built from the given bounds and series,
 * and lets it calculate and draw. Hit testing goes through IHitTest, which passes the point and
 * the parameter bounds to the subclass's TestHit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts.Native;
using System.Web.UI;
namespace DevExpress.XtraCharts {
	[
	ControlBuilder(typeof(DiagramControlBuilder))
	]
	public abstract class Diagram : ChartElement, IHitTest {
		HitTestState hitTestState = new HitTestState();
		DiagramViewInfo viewInfo;
		protected DiagramViewInfo ViewInfo { get { return viewInfo; } }
		/// <summary>
		/// Reads the view info, so it is only usable after DrawContent has run at least once.
		/// </summary>
		internal Rectangle Bounds { get { return viewInfo.Bounds; } }
		internal Chart Chart { get { return (Chart)Owner; } }		
		Rectangle chartBounds;
		internal Rectangle ChartBounds { get { return chartBounds; } }
		protected abstract DiagramViewInfo CreateViewInfo(Rectangle bounds, Series[] actualSeries);
		protected abstract bool TestHit(Point pt, Rectangle drawBounds);
		protected internal abstract bool Contains(object obj);
		protected Diagram() { 
		}
		protected internal virtual bool ShouldSerialize() {
			return false;
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(null),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)
		]
		public object HiddenObject { 
			// Always reads null and discards any assigned value.
			get { return null; }
			set {
			}
		}  
		#region IHitTest Members
		object IHitTest.Object { get { return this; } } 
		HitTestState IHitTest.State { get { return hitTestState; } }
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return TestHit(pt, prms.Bounds); }
		#endregion
		protected internal virtual void RegisterLegendItems(Legend legend) { 
		}
		internal bool DrawContent(Series[] actualSeries, Graphics gr, Rectangle bounds, Rectangle chartBounds) {
			// Set before CreateViewInfo runs, so ChartBounds already holds the new value while the
			// view info is built; the result is whatever CalculateAndDraw reports.
			this.chartBounds = chartBounds;
			viewInfo = CreateViewInfo(bounds, actualSeries);
			return viewInfo.CalculateAndDraw(gr);
		}
	}
}
