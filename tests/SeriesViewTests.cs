using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Threading;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Localization;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class SeriesViewTests {
		static readonly Color PlotBack = Color.FromArgb(250, 250, 250);

		static Series AddFinancial(Chart chart, ViewType viewType, params double[] lowHighOpenClose) {
			Series series = new Series("F", viewType);
			for(int i = 0; i < lowHighOpenClose.Length; i += 4)
				series.Points.Add(new SeriesPoint((double)(i / 4), lowHighOpenClose[i], lowHighOpenClose[i + 1], lowHighOpenClose[i + 2], lowHighOpenClose[i + 3]));
			chart.Series.Add(series);
			return series;
		}
		static Color Pixel(Bitmap bitmap, Chart chart, double argument, double value, int dx = 0, int dy = 0) {
			Point pt = ((IPointMapping)chart.Diagram).GetScreenPoint(argument, value);
			return bitmap.GetPixel(pt.X + dx, pt.Y + dy);
		}
		static Color Palette(string name, int index) {
			return new PaletteRepository()[name][index].Color;
		}

		// Values summed per argument in series order; a negative value stacks down from zero.
		[Fact]
		public void StackedBarsSumPerArgumentAndStackNegativesDownward() {
			Chart chart = CreateChart();
			AddSeries(chart, "A", ViewType.StackedBar, "Q1", 5, "Q2", -3);
			AddSeries(chart, "B", ViewType.StackedBar, "Q1", 3, "Q2", 6);
			AddSeries(chart, "C", ViewType.StackedBar, "Q1", -4, "Q2", 2);
			foreach(Series series in chart.Series)
				series.Label.Visible = false;
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0, 2.5), Palette("Bright", 0), 40));
				Assert.True(Near(Pixel(bitmap, chart, 0, 7), Palette("Bright", 1), 40));
				Assert.True(Near(Pixel(bitmap, chart, 0, -2), Palette("Bright", 2), 40));
				Assert.False(Near(Pixel(bitmap, chart, 0, 8.5), Palette("Bright", 1), 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, -1.5), Palette("Bright", 0), 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 7), Palette("Bright", 2), 40));
			}
		}
		// The value cache: positives and negatives keep their own running totals; zero counts as positive.
		[Theory]
		[InlineData(new double[] { 2, -1, 3, -2 }, new double[] { 0, 2, 0, -1, 2, 5, -1, -3 })]
		[InlineData(new double[] { -2, 0, 4 }, new double[] { 0, -2, 0, 0, 0, 4 })]
		public void StackedValueCacheSumsPositivesAndNegativesApart(double[] values, double[] zeroAndTop) {
			Chart chart = CreateChart();
			Series[] series = new Series[values.Length];
			for(int i = 0; i < values.Length; i++)
				series[i] = AddSeries(chart, "S" + i, ViewType.StackedBar, "Q1", values[i], "Q2", 1);
			Draw(chart).Dispose();
			for(int i = 0; i < values.Length; i++) {
				StackedBarSeriesViewData.ValueCacheItem item = ((StackedBarSeriesView)series[i].View).ValueCache[0];
				Assert.Equal(zeroAndTop[2 * i], item.ZeroValue, 6);
				Assert.Equal(zeroAndTop[2 * i + 1], item.Value, 6);
			}
		}
		// Full-stacked bars are shares of each argument's total, labelled as percentages.
		[Fact]
		public void FullStackedBarsShowSharesLabelledAsPercentages() {
			Chart chart = CreateChart();
			Series a = AddSeries(chart, "A", ViewType.FullStackedBar, "Q1", 1, "Q2", 3);
			Series b = AddSeries(chart, "B", ViewType.FullStackedBar, "Q1", 3, "Q2", 1);
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0, 0.2), Palette("Bright", 0), 40));
				Assert.True(Near(Pixel(bitmap, chart, 0, 0.3), Palette("Bright", 1), 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 0.7), Palette("Bright", 0), 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 0.8), Palette("Bright", 1), 40));
				Assert.Equal(1, ((StackedBarSeriesView)b.View).ValueCache[0].Value, 6);
				Assert.Equal("25.00%", a.View.LabelViewInfos[0].Text);
				Assert.Equal("75.00%", b.View.LabelViewInfos[0].Text);
			}
			// The share is rounded with Math.Round, which takes 0 to 15 digits; 16 throws with the localizer's message.
			PercentOptions options = ((FullStackedBarSeriesView)a.View).PointOptions.PercentOptions;
			ArgumentException e = Assert.Throws<ArgumentException>(() => options.ValuePercentPrecision = 16);
			Assert.Equal(ChartLocalizer.GetString(ChartStringId.MsgIncorrectValuePercentPrecision), e.Message);
			// The totals kept for a drawn chart do not keep the chart alive once the caller drops it. The
			// chart is made on a thread of its own, as Mono's collector takes any live stack word for a reference.
			WeakReference dropped = null;
			Thread thread = new Thread(() => {
				Chart other = CreateChart();
				AddSeries(other, "A", ViewType.FullStackedBar, "Q1", 1);
				Draw(other).Dispose();
				dropped = new WeakReference(other);
			});
			thread.Start();
			thread.Join();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			Assert.False(dropped.IsAlive);
		}
		// The share of a value among the values of its sign, and its label text by PercentOptions.
		[Theory]
		[InlineData(1, 2, 0, true, 0, "33%", 1.0 / 3)]
		[InlineData(-1, -3, 2, true, 1, "-25.0%", -0.25)]
		[InlineData(1, 2, 0, false, 2, "0.3333", 1.0 / 3)]
		public void FullStackedShareAndPercentLabel(double a, double b, double c, bool asPercent, int precision, string text, double top) {
			Chart chart = CreateChart();
			Series first = AddSeries(chart, "A", ViewType.FullStackedBar, "Q1", a);
			AddSeries(chart, "B", ViewType.FullStackedBar, "Q1", b);
			if(c != 0)
				AddSeries(chart, "C", ViewType.FullStackedBar, "Q1", c);
			PercentOptions options = ((FullStackedBarSeriesView)first.View).PointOptions.PercentOptions;
			options.ValueAsPercent = asPercent;
			options.PercentPrecision = precision;
			Draw(chart).Dispose();
			Assert.Equal(top, ((StackedBarSeriesView)first.View).ValueCache[0].Value, 6);
			Assert.Equal(text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), first.View.LabelViewInfos[0].Text);
		}
		// Each marker kind is drawn as its shape (probes in units of the marker's radius).
		[Theory]
		[InlineData(MarkerKind.Square, 0.85, 0.85, 0, 1.3)]
		[InlineData(MarkerKind.Circle, 0.9, 0, 0.8, 0.8)]
		[InlineData(MarkerKind.Diamond, 0, -0.85, 0.6, -0.6)]
		[InlineData(MarkerKind.Triangle, 0, -0.6, 0, 0.8)]
		[InlineData(MarkerKind.InvertedTriangle, 0, 0.6, 0, -0.8)]
		[InlineData(MarkerKind.Plus, 0, -0.9, 0.6, -0.6)]
		[InlineData(MarkerKind.Cross, 0.6, -0.6, 0, -0.9)]
		[InlineData(MarkerKind.Star, 0, 0.7, 0.6, -0.6)]
		[InlineData(MarkerKind.Pentagon, 0, -0.9, 0, 0.9)]
		[InlineData(MarkerKind.Hexagon, 0.9, 0, 0, -0.95)]
		public void PointMarkersAreDrawnAsTheirKind(MarkerKind kind, double inX, double inY, double outX, double outY) {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "P", ViewType.Point, 0, 1, 1, 1.5, 2, 2);
			series.Label.Visible = false;
			SimpleMarker marker = ((PointSeriesView)series.View).PointMarkerOptions;
			marker.Kind = kind;
			marker.Size = 60;
			marker.StarPointCount = 6;
			using(Bitmap bitmap = Draw(chart)) {
				Color color = Palette("Bright", 0);
				Assert.True(Near(Pixel(bitmap, chart, 1, 1.5, (int)(inX * 30), (int)(inY * 30)), color, 40));
				Assert.False(Near(Pixel(bitmap, chart, 1, 1.5, (int)(outX * 30), (int)(outY * 30)), color, 60));
			}
		}
		// The line joins the points in argument order, with the style's thickness and dashes,
		// antialiased as the view says, with its shadow.
		[Fact]
		public void LineJoinsPointsInArgumentOrderWithItsStyleAndShadow() {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "L", ViewType.Line, 2, 2.5, 0, 0.5, 1, 2.5);
			series.Label.Visible = false;
			LineSeriesView view = (LineSeriesView)series.View;
			view.LineStyle.Thickness = 3;
			view.LineStyle.DashStyle = DashStyle.Dash;
			view.Shadow.Visible = true;
			view.Shadow.Size = 5;
			view.LineAntialiasing = false;
			Color color = Palette("Bright", 0);
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0.5, 1.5), color, 40));
				// Joined in the order of adding, a line would pass here.
				Assert.False(Near(Pixel(bitmap, chart, 1, 1.5), color, 60));
				Point from = ((IPointMapping)chart.Diagram).GetScreenPoint(1.2, 2.5), to = ((IPointMapping)chart.Diagram).GetScreenPoint(1.8, 2.5);
				int lit = 0, shadow = 0;
				for(int x = from.X; x < to.X; x++) {
					if(Near(bitmap.GetPixel(x, from.Y - 1), color, 40))
						lit++;
					if(Near(bitmap.GetPixel(x, from.Y + 5), Color.FromArgb(161, 161, 161), 20))
						shadow++;
				}
				Assert.InRange(lit, (to.X - from.X) / 3, to.X - from.X - 3);
				Assert.InRange(shadow, (to.X - from.X) / 3, to.X - from.X - 3);
				Point a = ((IPointMapping)chart.Diagram).GetScreenPoint(0.3, 1.1);
				Assert.Equal(0, CountBlended(bitmap, a, color));
				view.LineAntialiasing = true;
				using(Bitmap smooth = Draw(chart))
					Assert.True(CountBlended(smooth, a, color) > 0);
			}
		}
		// The high-low bar with the open and close ticks ShowOpenClose asks for; a point
		// whose close falls is drawn in the reduction colour.
		[Theory]
		[InlineData(StockType.Both, true, true)]
		[InlineData(StockType.Open, true, false)]
		[InlineData(StockType.Close, false, true)]
		public void StockDrawsBarsTicksAndReductionColour(StockType showOpenClose, bool open, bool close) {
			Chart chart = CreateChart();
			Series series = AddFinancial(chart, ViewType.Stock, 10, 20, 12, 18, 12, 22, 18, 14);
			StockSeriesView view = (StockSeriesView)series.View;
			view.ShowOpenClose = showOpenClose;
			view.ReductionOptions.Color = Color.Magenta;
			Color color = Palette("Bright", 0);
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0, 15), color, 40));
				Assert.True(Near(Pixel(bitmap, chart, 0, 15, -1), color, 40));
				Assert.False(Near(Pixel(bitmap, chart, 0, 21), color, 40));
				Assert.Equal(open, Near(Pixel(bitmap, chart, -0.1, 12), color, 40));
				Assert.Equal(close, Near(Pixel(bitmap, chart, 0.1, 18), color, 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 20), Color.Magenta, 40));
			}
		}
		// Near plus far plus one is the line thickness: the high-low line, and the close tick or the
		// hollow body's top, are that many pixels wide.
		[Theory]
		[InlineData(ViewType.Stock, 1)]
		[InlineData(ViewType.Stock, 2)]
		[InlineData(ViewType.CandleStick, 3)]
		public void FinancialLinesAreAsWideAsTheirThickness(ViewType viewType, int thickness) {
			Chart chart = CreateChart();
			Series series = AddFinancial(chart, viewType, 10, 20, 12, 18);
			((FinancialSeriesViewBase)series.View).LineThickness = thickness;
			using(Bitmap bitmap = Draw(chart)) {
				Point line = ((IPointMapping)chart.Diagram).GetScreenPoint(0, 19), close = ((IPointMapping)chart.Diagram).GetScreenPoint(0.1, 18);
				Assert.Equal(thickness, CountPixels(bitmap, Palette("Bright", 0), new Rectangle(line.X - 8, line.Y, 17, 1), 40));
				Assert.Equal(thickness, CountPixels(bitmap, Palette("Bright", 0), new Rectangle(close.X, close.Y - 8, 1, 17), 40));
			}
		}
		// A falling candle has a filled body, a rising one a hollow body; a reduction takes
		// the reduction colour.
		[Fact]
		public void CandleSticksFillFallingBodiesAndColourReductions() {
			Chart chart = CreateChart();
			AddFinancial(chart, ViewType.CandleStick, 10, 20, 12, 18, 12, 22, 18, 14, 8, 16, 14, 15);
			Color color = Palette("Bright", 0);
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0, 19), color, 40));
				Assert.True(Near(Pixel(bitmap, chart, 0, 16.5), PlotBack, 12));
				Assert.True(Near(Pixel(bitmap, chart, 1, 16), Color.Red, 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 21), Color.Red, 40));
				Assert.True(Near(Pixel(bitmap, chart, 2, 15.6), color, 40));
			}
		}
		// The reduction rule: the Level value below the previous point's (an equal one is no
		// reduction; the first point never is), only while the options are visible.
		[Theory]
		[InlineData(StockLevel.Close, true, "0100")]
		[InlineData(StockLevel.Low, true, "0010")]
		[InlineData(StockLevel.High, true, "0001")]
		[InlineData(StockLevel.Open, true, "0011")]
		[InlineData(StockLevel.Close, false, "0000")]
		public void ReductionComparesTheLevelWithThePreviousPoint(StockLevel level, bool visible, string expected) {
			Chart chart = CreateChart();
			Series series = AddFinancial(chart, ViewType.Stock, 10, 20, 12, 18, 12, 22, 18, 14, 11, 23, 14, 15, 11, 19, 13, 17);
			FinancialSeriesViewBase view = (FinancialSeriesViewBase)series.View;
			view.ReductionOptions.Level = level;
			view.ReductionOptions.Visible = visible;
			Draw(chart).Dispose();
			string actual = string.Empty;
			foreach(OpenCloseViewInfoBase info in ((FinancialSeriesViewInfo)view.ViewInfo).ViewInfos) {
				actual += info.Reduction ? "1" : "0";
				Assert.Equal(info.Reduction ? Color.Red : Palette("Bright", 0), info.Color);
			}
			Assert.Equal(expected, actual);
		}
		// A Top label sits past the bar's end (below a negative bar) on a connector; a
		// Center label in the middle of the bar.
		[Theory]
		[InlineData(BarSeriesLabelPosition.Top)]
		[InlineData(BarSeriesLabelPosition.Center)]
		public void SideBySideBarLabelsStandAtTheirPosition(BarSeriesLabelPosition position) {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "A", ViewType.Bar, "Q1", 12, "Q2", -7);
			((SideBySideBarSeriesLabel)series.Label).Position = position;
			using(Bitmap bitmap = Draw(chart)) {
				IPointMapping mapping = (IPointMapping)chart.Diagram;
				Rectangle up = GraphicUtils.RoundRectangle(series.View.LabelViewInfos[0].BorderRect);
				Rectangle down = GraphicUtils.RoundRectangle(series.View.LabelViewInfos[1].BorderRect);
				if(position == BarSeriesLabelPosition.Top) {
					Assert.True(up.Bottom < mapping.GetScreenPoint(0, 12).Y);
					Assert.True(down.Top > mapping.GetScreenPoint(1, -7).Y);
					Assert.False(Near(Pixel(bitmap, chart, 0, 12, 0, -5), PlotBack, 30));
				}
				else {
					Assert.True(up.Contains(mapping.GetScreenPoint(0, 6)));
					Assert.True(down.Contains(mapping.GetScreenPoint(1, -3.5)));
				}
				Assert.True(CountPixels(bitmap, Color.White, up, 3) > 0);
				Assert.True(CountPixels(bitmap, Color.White, down, 3) > 0);
			}
		}
		// Point labels up and right of the point on the label's angle, stacked labels in the
		// middle of their segment, stock labels above the high value.
		[Fact]
		public void PointStackedAndStockLabelsAreDrawnWhereTheirViewsPutThem() {
			Chart chart = CreateChart();
			Series points = AddSeries(chart, "P", ViewType.Point, 1, 3, 2, 5);
			Chart stackedChart = CreateChart();
			AddSeries(stackedChart, "A", ViewType.StackedBar, "Q1", 4);
			Series stacked = AddSeries(stackedChart, "B", ViewType.StackedBar, "Q1", 6);
			Chart stockChart = CreateChart();
			Series stock = AddFinancial(stockChart, ViewType.Stock, 10, 20, 12, 18);
			stock.Label.Visible = true;
			using(Bitmap bitmap = Draw(chart))
			using(Bitmap stackedBitmap = Draw(stackedChart))
			using(Bitmap stockBitmap = Draw(stockChart)) {
				Point point = ((IPointMapping)chart.Diagram).GetScreenPoint(1, 3);
				Rectangle rect = GraphicUtils.RoundRectangle(points.View.LabelViewInfos[0].BorderRect);
				Assert.True(rect.Left > point.X && rect.Bottom < point.Y);
				Assert.True(CountPixels(bitmap, Color.White, rect, 3) > 0);
				rect = GraphicUtils.RoundRectangle(stacked.View.LabelViewInfos[0].BorderRect);
				Assert.True(rect.Contains(((IPointMapping)stackedChart.Diagram).GetScreenPoint(0, 7)));
				Assert.True(CountPixels(stackedBitmap, Color.White, rect, 3) > 0);
				Point high = ((IPointMapping)stockChart.Diagram).GetScreenPoint(0, 20);
				rect = GraphicUtils.RoundRectangle(stock.View.LabelViewInfos[0].BorderRect);
				Assert.True(rect.Bottom <= high.Y && rect.Left < high.X && rect.Right > high.X);
				Assert.True(CountPixels(stockBitmap, Color.White, rect, 3) > 0);
			}
		}
		// Labels past the chart's edge shrink the plot until they fit.
		[Fact]
		public void PlotShrinksWhenLabelsOverflowTheChart() {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "A", ViewType.Bar, "Q1", 12, "Q2", 19);
			series.Label.Visible = false;
			Draw(chart).Dispose();
			int top = ((IPointMapping)chart.Diagram).Bounds.Top;
			series.Label.Visible = true;
			series.Label.Font = new Font(FontFamily.GenericSansSerif, 24);
			Draw(chart).Dispose();
			Assert.True(((IPointMapping)chart.Diagram).Bounds.Top > top);
			Assert.True(series.View.LabelViewInfos[1].BorderRect.Top >= 0);
		}
		// The container's handlers, raised once per point and pass, colour the pixels.
		[Fact]
		public void CustomDrawHandlersColourThePixelsOncePerPass() {
			TestContainer container = new TestContainer();
			Chart chart = container.Chart;
			Series series = AddSeries(chart, "A", ViewType.Bar, "Q1", 12, "Q2", 19, "Q3", 7);
			series.Label.Visible = false;
			int seriesCalls = 0;
			Dictionary<string, int> pointCalls = new Dictionary<string, int>();
			container.CustomDrawSeries += (sender, e) => {
				seriesCalls++;
				e.SeriesDrawOptions.Color = Color.Black;
			};
			container.CustomDrawSeriesPoint += (sender, e) => {
				pointCalls[e.SeriesPoint.Argument] = pointCalls.ContainsKey(e.SeriesPoint.Argument) ? pointCalls[e.SeriesPoint.Argument] + 1 : 1;
				if(e.SeriesPoint.Argument == "Q2")
					e.SeriesPointDrawOptions.Color = Color.Lime;
			};
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, 0, 6), Color.Black, 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 9), Color.Lime, 40));
				Assert.True(Near(Pixel(bitmap, chart, 2, 3), Color.Black, 40));
			}
			Assert.Equal(1, seriesCalls);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { pointCalls["Q1"], pointCalls["Q2"], pointCalls["Q3"] });
			// A stock point's draw options decide its ticks: asked for Close, the open tick is gone.
			TestContainer stocks = new TestContainer();
			AddFinancial(stocks.Chart, ViewType.Stock, 10, 20, 12, 18);
			stocks.CustomDrawSeriesPoint += (sender, e) => ((StockDrawOptions)e.SeriesPointDrawOptions).ShowOpenClose = StockType.Close;
			using(Bitmap bitmap = Draw(stocks.Chart)) {
				Assert.False(Near(Pixel(bitmap, stocks.Chart, -0.1, 12), Palette("Bright", 0), 40));
				Assert.True(Near(Pixel(bitmap, stocks.Chart, 0.1, 18), Palette("Bright", 0), 40));
			}
		}
		// With ColorEach every point takes its own palette colour.
		[Fact]
		public void ColorEachColoursEachPointFromThePalette() {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "E", ViewType.Bar, "A", 3, "B", 5, "C", 4);
			series.Label.Visible = false;
			series.View.ColorEach = true;
			using(Bitmap bitmap = Draw(chart))
				for(int i = 0; i < 3; i++)
					Assert.True(Near(Pixel(bitmap, chart, i, 1.5), Palette("Bright", i), 40));
		}
		// The chart's AppearanceName switches the palette the series take and the colours
		// the plot and markers fall back to.
		[Fact]
		public void AppearanceNameSwitchesSeriesAndPlotColours() {
			Chart chart = CreateChart();
			AddSeries(chart, "A", ViewType.Bar, "Q1", 12, "Q2", 19).Label.Visible = false;
			AddSeries(chart, "B", ViewType.Line, "Q1", 8, "Q2", 11).Label.Visible = false;
			chart.AppearanceName = "Dark";
			using(Bitmap bitmap = Draw(chart)) {
				Assert.True(Near(Pixel(bitmap, chart, -0.2, 6), Palette("Pastel", 0), 40));
				Assert.True(Near(Pixel(bitmap, chart, 1, 11), Palette("Pastel", 1), 40));
				Assert.True(Near(Pixel(bitmap, chart, 0.5, 17), Color.FromArgb(48, 56, 64), 12));
			}
		}
		// Pixels of a 9x9 box that are part line colour, part background.
		static int CountBlended(Bitmap bitmap, Point center, Color color) {
			int count = 0;
			for(int x = center.X - 4; x <= center.X + 4; x++)
				for(int y = center.Y - 4; y <= center.Y + 4; y++) {
					Color c = bitmap.GetPixel(x, y);
					if(!Near(c, color, 20) && !Near(c, PlotBack, 20) && c.B > c.R + 20)
						count++;
				}
			return count;
		}
	}
}
