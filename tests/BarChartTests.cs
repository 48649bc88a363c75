using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class BarChartTests {
		// The example's chart: two side-by-side bar series; the bars stand where the axis range puts them.
		[Fact]
		public void BarsAreDrawnInSeriesColoursAtTheirValues() {
			Chart chart = CreateChart();
			Series sales = AddSeries(chart, "Sales", ViewType.Bar, "Q1", 12, "Q2", 19);
			Series costs = AddSeries(chart, "Costs", ViewType.Bar, "Q1", 8, "Q2", 11);
			sales.Label.Visible = costs.Label.Visible = false;
			using(Bitmap bitmap = Draw(chart)) {
				XYDiagram diagram = (XYDiagram)chart.Diagram;
				IPointMapping mapping = diagram;
				Color salesColor = chart.ActualPalette[0].Color;
				Color costsColor = chart.ActualPalette[1].Color;
				// Sales sit left of the argument, costs right; both reach from 0 to their values.
				Point salesMid = mapping.GetScreenPoint(-0.15, 6);
				Point costsMid = mapping.GetScreenPoint(0.15, 4);
				Assert.True(Near(bitmap.GetPixel(salesMid.X, salesMid.Y), salesColor, 40));
				Assert.True(Near(bitmap.GetPixel(costsMid.X, costsMid.Y), costsColor, 40));
				Point aboveCosts = mapping.GetScreenPoint(0.15, 9);
				Assert.False(Near(bitmap.GetPixel(aboveCosts.X, aboveCosts.Y), costsColor, 40));
				Point q2Sales = mapping.GetScreenPoint(0.85, 18);
				Assert.True(Near(bitmap.GetPixel(q2Sales.X, q2Sales.Y), salesColor, 40));
			}
		}
	}
}
