/*
 * Tests build a chart of bar series with the shared helpers, set XY diagram and axis properties,
 * render it with Draw, and then check both the computed axis data (ranges, grid values, texts,
 * scale positions) and the colours of pixels at screen points mapped from argument and value
 * pairs. The private helpers cast the diagram to its mapping and target interfaces, so that a test
 * can turn axis coordinates into pixels and read the plot bounds. HitBox measures where an element
 * is drawn by running the chart's hit test over every pixel of an area. Plot bounds, mapped points
 * and grid info are read only after Draw has rendered the chart, inside its using block.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Localization;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class XYDiagramTests {
		/// <summary>
		/// The cast throws InvalidCastException when the chart's diagram is not an XYDiagram.
		/// </summary>
		static XYDiagram Diagram(Chart chart) { return (XYDiagram)chart.Diagram; }
		static Rectangle PlotBounds(Chart chart) { return ((IPointTarget)Diagram(chart)).Bounds; }
		static Color Pixel(Bitmap bitmap, Point point) { return bitmap.GetPixel(point.X, point.Y); }
		/// <summary>
		/// Qualitative and date arguments are given as slot positions (0, 1, 2), and an infinite
		/// value gives the point at that end of the axis, which the tests use to find tickmarks and
		/// axis lines.
		/// </summary>
		static Point At(Chart chart, double argument, double value) { return ((IPointMapping)Diagram(chart)).GetScreenPoint(argument, value); }
		static void Bars(Chart chart, params object[] argumentsAndValues) {
			// With labels hidden, no label text is drawn over the bar pixels the tests sample.
			AddSeries(chart, "S", ViewType.Bar, argumentsAndValues).Label.Visible = false;
		}
		// The box of the points inside area where the hit test finds element.
		static Rectangle HitBox(Chart chart, object element, Rectangle area) {
			// The extreme starting values mark that nothing was hit yet; they shrink and grow as
			// hits come in.
			int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
			for(int x = area.Left; x < area.Right; x++)
				for(int y = area.Top; y < area.Bottom; y++) {
					// One hit test per pixel, so the cost grows with the area's width times its
					// height.
					IHitTest hit = chart.HitTestController.HitTest(new Point(x, y));
					// The match is by reference, since both sides are typed as object.
					if(hit != null && hit.Object == element) {
						left = Math.Min(left, x); top = Math.Min(top, y);
						// Right and bottom are exclusive: a single hit at (5, 7) gives a 1 by 1
						// rectangle at (5, 7).
						right = Math.Max(right, x + 1); bottom = Math.Max(bottom, y + 1);
					}
				}
			// Left still at its start value means no pixel hit the element.
			return left == int.MaxValue ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right, bottom);
		}

		// Auto range, grid and minor grid lines, tickmarks, labels, titles, interlacing, border and background.
		[Fact]
		public void AxesGridInterlacingTitlesAndBorderAreDrawn() {
			Chart chart = CreateChart();
			Bars(chart, "Q1", 12, "Q2", 19, "Q3", 7);
			XYDiagram diagram = Diagram(chart);
			AxisY axisY = diagram.AxisY;
			diagram.BackColor = Color.LightYellow;
			diagram.BorderColor = Color.Blue;
			axisY.Color = Color.Purple;
			axisY.Interlaced = true;
			axisY.InterlacedColor = Color.LightPink;
			axisY.GridLines.Color = Color.Green;
			axisY.GridLines.MinorVisible = true;
			axisY.GridLines.MinorColor = Color.Orange;
			diagram.AxisX.Title.Visible = axisY.Title.Visible = true;
			using(Bitmap bitmap = Draw(chart)) {
				Assert.Equal(0, axisY.Range.Min);
				// The largest value is 19, and 20.9 is 19 plus a tenth of 19.
				Assert.Equal(20.9, axisY.Range.Max, 6);
				Assert.Equal(new[] { "Q1", "Q2", "Q3" }, diagram.AxisX.GridInfo.GridTexts.Texts);
				// Values holds the grid values inside the range; TotalValues also holds one below
				// it, so total[1] is 0 here.
				double[] values = axisY.GridInfo.Values, total = axisY.GridInfo.TotalValues;
				Assert.Equal("0", axisY.GridInfo.GridTexts[0].Text);
				Assert.Equal(axisY.GridSpacing.ToString(CultureInfo.CurrentCulture), axisY.GridInfo.GridTexts[1].Text);
				double minor = axisY.MinorValues[0];
				// Between the bars: major and minor lines; bands pair the grid values from the one below 0.
				Assert.Equal(0, total[1]);
				// Argument 0.5 lies midway between the Q1 and Q2 bars, so no bar covers the
				// sampled pixel.
				Assert.True(Near(Pixel(bitmap, At(chart, 0.5, values[1])), Color.Green));
				Assert.True(Near(Pixel(bitmap, At(chart, 0.5, minor)), Color.Orange));
				// The band from total[2] to total[3] is interlaced, while the one from 0 to the
				// first spacing shows the diagram's back colour.
				Assert.True(Near(Pixel(bitmap, At(chart, 0.5, (total[2] + total[3]) / 2)), Color.LightPink, 4));
				Assert.True(Near(Pixel(bitmap, At(chart, 0.5, (total[1] + total[2]) / 2)), Color.LightYellow, 4));
				Rectangle plot = PlotBounds(chart);
				// Right - 1 is the last pixel column inside the plot bounds, where the border is
				// drawn.
				Assert.True(Near(bitmap.GetPixel(plot.Right - 1, plot.Top + plot.Height / 2), Color.Blue));
				// Major tickmarks reach 5 px out of the axis, minor ones 2 px.
				Point major = At(chart, double.NegativeInfinity, values[2]), minorTick = At(chart, double.NegativeInfinity, minor);
				// The Y axis stands at the plot's left, so its tickmarks reach out to smaller X.
				Assert.True(Near(bitmap.GetPixel(major.X - 5, major.Y), Color.Purple));
				Assert.False(Near(bitmap.GetPixel(minorTick.X - 5, minorTick.Y), Color.Purple));
				Assert.True(Near(bitmap.GetPixel(minorTick.X - 2, minorTick.Y), Color.Purple));
				// The label text stands left of its tickmark.
				Color text = chart.ActualAppearance.XYDiagramAppearance.AxisAppearance.Color;
				// The box spans from 30 to 8 px left of the tick and 7 px above and below its row.
				Assert.True(CountPixels(bitmap, text, new Rectangle(major.X - 30, major.Y - 7, 22, 14), 60) > 3);
				// The Y title stands turned left of the plot, the X title lies below it.
				Rectangle titleY = HitBox(chart, axisY.Title, new Rectangle(0, plot.Top, plot.Left, plot.Height));
				Rectangle titleX = HitBox(chart, diagram.AxisX.Title, new Rectangle(plot.Left, plot.Bottom, plot.Width, bitmap.Height - plot.Bottom));
				// Turned text makes the Y title's box tall and narrow; the X title's box is wide
				// and flat.
				Assert.True(titleY.Height > 2 * titleY.Width && titleY.Width > 10);
				Assert.True(titleX.Width > 2 * titleX.Height && titleX.Height > 10);
			}
		}

		// Bar A (10) and the empty spot above bar B (2), both at value 8, in percent of the plot.
		[Theory]
		[InlineData(false, false, false, 25, 27, 75, 27)]
		[InlineData(false, true, false, 75, 27, 25, 27)]
		[InlineData(false, false, true, 25, 73, 75, 73)]
		[InlineData(true, false, false, 73, 75, 73, 25)]
		[InlineData(true, true, false, 73, 25, 73, 75)]
		[InlineData(true, false, true, 27, 75, 27, 25)]
		public void RotatedAndReversedAxesMoveTheBar(bool rotated, bool reverseX, bool reverseY, int barX, int barY, int emptyX, int emptyY) {
			Chart chart = CreateChart();
			Bars(chart, "A", 10, "B", 2);
			Diagram(chart).Rotated = rotated;
			Diagram(chart).AxisX.Reverse = reverseX;
			Diagram(chart).AxisY.Reverse = reverseY;
			using(Bitmap bitmap = Draw(chart)) {
				Rectangle plot = PlotBounds(chart);
				Color color = chart.ActualPalette[0].Color;
				// A is 10 and B is 2, so the auto range is 0 to 11 and value 8 lies at 8/11, about
				// 73% along the value axis: 27% from the top unrotated, 73% from the left when
				// rotated. A takes the centre of the first of two slots, 25%, or 75% when that
				// axis runs the other way.
				Assert.True(Near(bitmap.GetPixel(plot.Left + plot.Width * barX / 100, plot.Top + plot.Height * barY / 100), color));
				Assert.False(Near(bitmap.GetPixel(plot.Left + plot.Width * emptyX / 100, plot.Top + plot.Height * emptyY / 100), color));
			}
		}

		// Position Zero holds only while 0 is inside the other axis' range; else the axis goes to that range's end.
		[Theory]
		[InlineData(2, 12, -1)]
		[InlineData(-5, 10, 0)]
		[InlineData(-12, -2, 1)]
		public void PositionZeroIsResolvedByTheOtherRange(double min, double max, int expectedSide) {
			Chart chart = CreateChart();
			Bars(chart, "A", 5, "B", 9);
			AxisRange range = Diagram(chart).AxisY.Range;
			// The bound that would cross the current one is set last. The auto range here is 0 to
			// 9.9; for -12 to -2, setting Max to -2 first would put it below Min 0, which the
			// setter rejects.
			if(max > 1) {
				range.Max = max;
				range.Min = min;
			} else {
				range.Min = min;
				range.Max = max;
			}
			AxisX axisX = Diagram(chart).AxisX;
			axisX.Color = Color.Magenta;
			axisX.Position = AxisPosition.Zero;
			axisX.Title.Visible = true;
			Diagram(chart).AxisY.GridLines.Visible = false;
			using(Bitmap bitmap = Draw(chart)) {
				// -1 stands for the range's Min and 1 for its Max: 2 to 12 excludes 0 from below
				// and puts the axis at Min, -12 to -2 puts it at Max, -5 to 10 keeps it at 0.
				double expected = expectedSide < 0 ? double.NegativeInfinity : expectedSide > 0 ? double.PositiveInfinity : 0;
				// Argument -0.45 lies left of bar A, so the bar does not cover the axis line
				// sampled there.
				Point axis = At(chart, -0.45, expected);
				int rows = 0;
				// Two rows above and below the mapped point allow for the line's exact pixel row.
				for(int dy = -2; dy <= 2; dy++)
					if(Near(bitmap.GetPixel(axis.X, axis.Y + dy), Color.Magenta))
						rows++;
				Assert.True(rows > 0);
				// Label "A" stands outside the line (below it unless at Max), the title beyond it, both inside the chart.
				Color text = chart.ActualAppearance.XYDiagramAppearance.AxisAppearance.Color;
				int labelX = At(chart, 0, 0).X;
				// The label box lies 6 to 14 px below the axis, or 14 to 6 px above it when the
				// axis is at Max; the next check wants the opposite side empty.
				Assert.True(CountPixels(bitmap, text, new Rectangle(labelX - 4, axis.Y + (expectedSide > 0 ? -14 : 6), 8, 8), 40) > 3);
				Assert.Equal(0, CountPixels(bitmap, text, new Rectangle(labelX - 4, axis.Y + (expectedSide > 0 ? 2 : -7), 8, 5), 40));
				Rectangle plot = PlotBounds(chart);
				// A 6 px wide column through the plot's horizontal centre and the whole bitmap
				// height.
				Rectangle title = HitBox(chart, axisX.Title, new Rectangle(plot.Left + plot.Width / 2 - 3, 0, 6, bitmap.Height));
				Assert.True(title.Height > 12 && title.Top > 0 && title.Bottom < bitmap.Height);
				Assert.True(expectedSide > 0 ? title.Bottom < axis.Y : title.Top > axis.Y);
			}
		}

		// Automatic spacing takes the first of 1, 2, 3, 5 x 10^n giving 30 px on Y; a manual spacing is kept.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void GridSpacingIsAutomaticOrManual(bool auto) {
			Chart chart = CreateChart();
			Bars(chart, "A", 60);
			AxisY axis = Diagram(chart).AxisY;
			axis.Range.Max = 100;
			// Back to automatic spacing before the first draw, or a manual one.
			axis.GridSpacing = 25;
			axis.GridSpacingAuto = auto;
			using(Draw(chart)) {
				// The range runs from 0 to 100, so the plot height over 100 gives pixels per unit;
				// with a 300 px high plot, step 10 is the first to reach 30 px.
				double pixelsPerUnit = PlotBounds(chart).Height / 100.0;
				double expected = 25;
				if(auto)
					foreach(double step in new[] { 1, 2, 3, 5, 10, 20, 30, 50, 100 })
						if(step * pixelsPerUnit >= 30) {
							expected = step;
							break;
						}
				Assert.Equal(auto, axis.GridSpacingAuto);
				Assert.Equal(expected, axis.GridSpacing);
				double[] values = axis.GridInfo.Values;
				for(int i = 0; i < values.Length; i++)
					Assert.Equal(i * expected, values[i], 6);
				Assert.Equal(100, values[values.Length - 1], 6);
			}
		}

		// Custom labels give the grid lines and texts; none is generated then.
		[Fact]
		public void CustomLabelsReplaceGeneratedOnes() {
			Chart chart = CreateChart();
			Bars(chart, 1, 5, 2, 7, 3, 6);
			AxisX axis = Diagram(chart).AxisX;
			axis.CustomLabels.Add(new CustomAxisLabel("low", 1));
			axis.CustomLabels.Add(new CustomAxisLabel("high", 3));
			axis.GridLines.Visible = true;
			axis.GridLines.Color = Color.Red;
			using(Bitmap bitmap = Draw(chart)) {
				Assert.Equal(new[] { "low", "high" }, axis.GridInfo.GridTexts.Texts);
				Assert.Equal(new[] { 1.0, 3.0 }, axis.GridInfo.Values);
				// The bar at argument 3 is 6 high, so 6.5 lies above it where only the custom grid
				// line is drawn; 2.5 has no label and so no line.
				Assert.True(Near(Pixel(bitmap, At(chart, 3, 6.5)), Color.Red));
				Assert.False(Near(Pixel(bitmap, At(chart, 2.5, 6.5)), Color.Red));
			}
		}

		/// <summary>
		/// The third grid text belongs to value 1000 (0, 500, 1000). The invariant culture fixes
		/// the group and decimal separators, the percent pattern and the currency sign, and the
		/// finally block restores the thread's culture for the tests that run after.
		/// </summary>
		[Theory]
		[InlineData(NumericFormat.General, 2, "1000")]
		[InlineData(NumericFormat.Fixed, 1, "1000.0")]
		[InlineData(NumericFormat.Number, 1, "1,000.0")]
		[InlineData(NumericFormat.Scientific, 1, "1.0E+003")]
		[InlineData(NumericFormat.Percent, 0, "100,000 %")]
		[InlineData(NumericFormat.Currency, 0, "\u00a41,000")]
		public void AxisLabelsFollowNumericOptions(NumericFormat format, int precision, string expected) {
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try {
				Chart chart = CreateChart();
				Bars(chart, "A", 600);
				AxisY axis = Diagram(chart).AxisY;
				axis.Range.Max = 1000;
				axis.GridSpacing = 500;
				axis.NumericOptions.Format = format;
				axis.NumericOptions.Precision = precision;
				using(Draw(chart))
					Assert.Equal(expected, axis.GridInfo.GridTexts[2].Text);
			}
			finally {
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		// Strips under the series, a constant line with its title over or under them as ShowBehind says.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void StripsAndConstantLinesPaintAtTheirValues(bool showBehind) {
			Chart chart = CreateChart();
			Bars(chart, "A", 10);
			AxisY axis = Diagram(chart).AxisY;
			Strip strip = new Strip("Band", 2, 4);
			strip.Color = Color.Lime;
			// With MaxLimit disabled, the strip reaches from 8 to the end of the range, which is
			// checked just under Range.Max.
			Strip open = new Strip("Open", 8, 0);
			open.MaxLimit.Enabled = false;
			open.Color = Color.Yellow;
			axis.Strips.Add(strip);
			axis.Strips.Add(open);
			ConstantLine line = new ConstantLine("Limit", 6);
			line.Color = Color.Red;
			line.LineStyle.Thickness = 3;
			line.ShowBehind = showBehind;
			axis.ConstantLines.Add(line);
			using(Bitmap bitmap = Draw(chart)) {
				Color series = chart.ActualPalette[0].Color;
				// Argument -0.4 is left of the bar, so the strip shows; at argument 0 the bar
				// covers it.
				Assert.True(Near(Pixel(bitmap, At(chart, -0.4, 3)), Color.Lime));
				Assert.True(Near(Pixel(bitmap, At(chart, 0, 3)), series));
				Assert.False(Near(Pixel(bitmap, At(chart, -0.4, 5)), Color.Lime));
				Assert.True(Near(Pixel(bitmap, At(chart, 0.4, axis.Range.Max - 0.2)), Color.Yellow));
				Assert.True(Near(Pixel(bitmap, At(chart, -0.4, 6)), Color.Red));
				// With ShowBehind the bar is drawn over the line; without it the line covers the
				// bar.
				Assert.True(Near(Pixel(bitmap, At(chart, 0, 6)), showBehind ? series : Color.Red));
				// The title "Limit" stands above the line at the near end.
				Point start = At(chart, double.NegativeInfinity, 6);
				// The box starts 2 px right of the line's start and ends 3 px above the line.
				Assert.True(CountPixels(bitmap, Color.Red, new Rectangle(start.X + 2, start.Y - 16, 40, 13), 60) > 10);
			}
		}

		// Date-time and qualitative arguments are placed by their scales.
		[Fact]
		public void DateTimeAndQualitativeArgumentsLandInOrder() {
			DateTime day = new DateTime(2024, 1, 1);
			Chart chart = CreateChart();
			// Arguments are added out of order; the date scale places them by date from the
			// earliest day.
			Bars(chart, day.AddDays(2), 5, day, 2, day.AddDays(1), 8);
			AxisX axis = Diagram(chart).AxisX;
			using(Bitmap bitmap = Draw(chart)) {
				Assert.Equal(1, axis.GetScaleInternalValue(day.AddDays(1)));
				// A time within the second day after the first still maps to 2.
				Assert.Equal(2, axis.GetScaleInternalValue(day.AddDays(2).AddHours(20)));
				Color color = chart.ActualPalette[0].Color;
				// The bar for the next day is 8 high, so 7 falls inside it; the first day's bar is
				// 2 high, so 4 is above it, while the day+2 bar of 5 covers 4.
				Assert.True(Near(Pixel(bitmap, At(chart, 1, 7)), color));
				Assert.False(Near(Pixel(bitmap, At(chart, 0, 4)), color));
				Assert.True(Near(Pixel(bitmap, At(chart, 2, 4)), color));
				Assert.Equal(day.AddDays(1).ToString("d", CultureInfo.CurrentCulture), axis.GridInfo.GridTexts[1].Text);
			}
			Chart qualitative = CreateChart();
			Bars(qualitative, "B", 5, "A", 2, "C", 8);
			AddSeries(qualitative, "T", ViewType.Bar, "A", 3, "D", 6).Label.Visible = false;
			using(Draw(qualitative)) {
				AxisX qualitativeAxis = Diagram(qualitative).AxisX;
				// Qualitative arguments keep their first appearance across series: B, A and C from
				// the first series, then D; the shared A keeps its slot.
				Assert.Equal(new[] { "B", "A", "C", "D" }, qualitativeAxis.GridInfo.GridTexts.Texts);
				Assert.Equal(3, qualitativeAxis.GetScaleInternalValue("D"));
			}
		}

		// A numeric chart has neither scale, so both overloads throw.
		[Fact]
		public void GetScaleInternalValueThrowsOnANumericChart() {
			Chart chart = CreateChart();
			Bars(chart, 1, 5, 2, 7);
			using(Draw(chart)) {
				string message = ChartLocalizer.GetString(ChartStringId.MsgInvalidScaleType);
				// Arguments 1 and 2 are numbers, so both the string and the DateTime overload
				// throw.
				Assert.Equal(message, Assert.Throws<InvalidScaleTypeException>(() => Diagram(chart).AxisX.GetScaleInternalValue("A")).Message);
				Assert.Equal(message, Assert.Throws<InvalidScaleTypeException>(() => Diagram(chart).AxisX.GetScaleInternalValue(DateTime.Today)).Message);
			}
		}

		// A tickmark is as wide as its Thickness on the horizontal axis and on the vertical one.
		[Theory]
		[InlineData(1)]
		[InlineData(3)]
		public void TickmarksAreAsWideAsTheirThickness(int thickness) {
			Chart chart = CreateChart();
			Bars(chart, "Q1", 12, "Q2", 19);
			XYDiagram diagram = Diagram(chart);
			diagram.AxisX.Tickmarks.Thickness = diagram.AxisY.Tickmarks.Thickness = thickness;
			diagram.AxisX.Color = diagram.AxisY.Color = Color.Purple;
			using(Bitmap bitmap = Draw(chart)) {
				Point x = At(chart, 0, 0), y = At(chart, double.NegativeInfinity, diagram.AxisY.GridInfo.Values[2]);
				// A one-pixel row 3 px below the X axis and 17 px wide around the tick counts the
				// tick's width.
				Assert.Equal(thickness, CountPixels(bitmap, Color.Purple, new Rectangle(x.X - 8, x.Y + 3, 17, 1)));
				// A one-pixel column 3 px left of the Y axis and 17 px high around the tick counts
				// its height.
				Assert.Equal(thickness, CountPixels(bitmap, Color.Purple, new Rectangle(y.X - 3, y.Y - 8, 1, 17)));
			}
		}

		[Theory]
		[InlineData("Thickness", ChartStringId.MsgIncorrectAxisThickness)]
		[InlineData("Indent", ChartStringId.MsgIncorrectAxisIndent)]
		[InlineData("Min", ChartStringId.MsgIncorrectMinValueOfAxisRange)]
		[InlineData("Max", ChartStringId.MsgIncorrectMaxValueOfAxisRange)]
		public void WrongAxisValuesThrowWithTheLocalizedMessage(string property, ChartStringId id) {
			Chart chart = CreateChart();
			Bars(chart, "A", 10);
			AxisY axis = Diagram(chart).AxisY;
			// Drawing once gives the auto range its computed bounds, 0 to 11, before the wrong
			// values are set.
			using(Draw(chart)) { }
			Action set;
			switch(property) {
				case "Thickness": set = () => axis.Thickness = 0; break;
				case "Indent": set = () => axis.Indent = -1; break;
				case "Min": set = () => axis.Range.Min = 12; break;
				default: set = () => axis.Range.Max = 0; break;
			}
			// The message is formatted with the opposite bound: Max for a Min of 12, Min for the
			// rest, such as a Max of 0, which does not exceed Min 0.
			string expected = string.Format(ChartLocalizer.GetString(id), property == "Min" ? axis.Range.Max : axis.Range.Min);
			Assert.Equal(expected, Assert.Throws<ArgumentException>(set).Message);
			// The rejected value leaves each property as it was: thickness 1, indent 6 and an
			// automatic range.
			Assert.Equal(1, axis.Thickness);
			Assert.Equal(6, axis.Indent);
			Assert.True(axis.Range.Auto);
		}

		// Labels sticking out of the chart make a second pass with the plot shrunk by the overflow,
		// also for a Zero axis that sits at Min.
		[Theory]
		[InlineData(AxisPosition.Min)]
		[InlineData(AxisPosition.Zero)]
		public void PlotShrinksWhenAxisLabelsOverflow(AxisPosition position) {
			Chart shortLabels = CreateChart();
			Bars(shortLabels, "A", 3, "B", 5, "C", 4);
			Chart longLabels = CreateChart();
			Bars(longLabels, "The first argument of them all", 3, "B", 5, "And the very last argument shown here", 4);
			Diagram(longLabels).AxisX.Position = position;
			using(Draw(shortLabels))
			using(Bitmap bitmap = Draw(longLabels)) {
				// The chart with short labels gives the plot bounds to compare against.
				Rectangle before = PlotBounds(shortLabels), after = PlotBounds(longLabels);
				Assert.True(after.Left > before.Left && after.Right < before.Right);
				// The labels are searched from 3 px below the plot down to the bitmap's bottom,
				// across its whole width.
				Rectangle labels = HitBox(longLabels, Diagram(longLabels).AxisX, new Rectangle(0, after.Bottom + 3, bitmap.Width, bitmap.Height - after.Bottom - 3));
				Assert.True(labels.Left >= 3 && labels.Right <= bitmap.Width - 3);
				// The last pass finished the chart: its border is drawn.
				Assert.True(Near(bitmap.GetPixel(0, bitmap.Height / 2), longLabels.ActualAppearance.ChartAppearance.BorderColor));
			}
		}
	}
}
