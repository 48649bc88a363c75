/*
 * Lays out and paints a whole chart into a rectangle. CalculateAndDraw first derives nested areas:
 * the border inset inside the given bounds, then the space left after titles, then the diagram
 * area left after the legend. It stops with false if the outer or bordered rectangle fails the
 * check. Only then does it draw, registering hit testing, filling the background and drawing
 * titles and the diagram.
 */
using System;
using System.Drawing;
using DevExpress.XtraCharts;

namespace DevExpress.XtraCharts.Native
{
	public class ChartViewInfo
	{
		Chart chart;

		Rectangle innerBounds;
		Rectangle innerBoundsUsingTitles;
		Rectangle diagramBounds;

		Rectangle bounds;

		public Rectangle InnerBounds {
			get { return innerBounds; }
		}
		public Rectangle InnerBoundsUsingTitles {
			get { return innerBoundsUsingTitles; }
		}
		public Rectangle DiagramBounds {
			get { return diagramBounds; }
		}
		
		public ChartViewInfo(Chart chart) {
			this.chart = chart;
		}
		bool Calculate(Graphics gr, Rectangle bounds) {
			if (GraphicUtils.CheckRectangle(bounds)) {
				this.bounds = bounds;
				innerBounds = chart.Border.CalcBorderedRect(bounds);
				if (GraphicUtils.CheckRectangle(innerBounds)) {
					innerBoundsUsingTitles = chart.Titles.ModifyChartBounds(gr, innerBounds);
					diagramBounds = chart.Legend.ModifyDiagramBounds(gr, innerBoundsUsingTitles);
					return true;
				}
			}
			return false;
		}
		void RegisterChartInHitTestController() {
			HitTestParams hitTestParams = new HitTestParams(chart, bounds);
			chart.HitTestController.Register(hitTestParams);
		}
		bool Draw(Graphics gr) {
			RegisterChartInHitTestController();
			GraphicUtils.FillRectangleBackground(gr, innerBounds, chart.BackColor, Color.Empty, 
				chart.FillStyle, chart.BackImage);
			chart.Titles.DrawContent(gr, innerBounds);
			// The legend and border are drawn only when DrawDiagram returns false, and that result
			// is what CalculateAndDraw returns.
			bool accommodate = chart.DrawDiagram(gr);
			if(!accommodate) {
				chart.Legend.DrawContent(gr, chart.Diagram);
				chart.Border.DrawContent(gr, bounds, ((IHitTest)chart).State, true, -1, chart.BorderColorFromAppearance);
			}
			return accommodate;
		}
		public bool CalculateAndDraw(Graphics gr, Rectangle bounds) {
			return Calculate(gr, bounds) ? Draw(gr) : false;
		}
	}

	public class InvalidDrawException : Exception
	{
		public InvalidDrawException() : base() {
		}
	}
}
