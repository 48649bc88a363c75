using System;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Localization;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class PieTests {
		// A pie chart with no legend, so the diagram takes the whole 400x300 chart.
		static Chart CreatePieChart(params double[][] seriesValues) {
			Chart chart = CreateChart();
			chart.Legend.Visible = false;
			for(int i = 0; i < seriesValues.Length; i++) {
				Series series = new Series("S" + i, ViewType.Pie);
				for(int j = 0; j < seriesValues[i].Length; j++)
					series.Points.Add(new SeriesPoint("P" + j, seriesValues[i][j]));
				series.Label.Visible = false;
				chart.Series.Add(series);
			}
			return chart;
		}
		// The pixel at the given distance from the centre in the direction of the screen angle (degrees, counter-clockwise from the right).
		static Color PixelAt(Bitmap bitmap, PointF center, double degrees, double distance) {
			double radians = degrees * Math.PI / 180;
			return bitmap.GetPixel((int)Math.Round(center.X + distance * Math.Cos(radians)), (int)Math.Round(center.Y - distance * Math.Sin(radians)));
		}
		static PieSeriesViewInfo ViewInfo(Series series) {
			return (PieSeriesViewInfo)series.View.ViewInfo;
		}

		// Three pies, two to a line: the first two share a line, the third fills the next one alone;
		// each slice takes its share clockwise from the right, in its point colour.
		[Theory]
		[InlineData(LayoutDirection.Horizontal, 100, 75, 300, 75, 200, 225, 40, 225)]
		[InlineData(LayoutDirection.Vertical, 100, 75, 100, 225, 300, 150, 300, 20)]
		public void ThreePiesAreLaidOutTwoToALineWithSlicesInPointColours(LayoutDirection direction, int x0, int y0, int x1, int y1, int x2, int y2, int ex, int ey) {
			Chart chart = CreatePieChart(new double[] { 1, 1, 2 }, new double[] { 3, 1 }, new double[] { 1, 1, 1, 1 });
			SimpleDiagram diagram = (SimpleDiagram)chart.Diagram;
			diagram.Dimension = 2;
			diagram.LayoutDirection = direction;
			Palette palette = chart.ActualPalette;
			using(Bitmap bitmap = Draw(chart)) {
				// First pie: 25% from 0 to -90 degrees, 25% down to -180, 50% over the upper half.
				PointF first = new PointF(x0, y0);
				Assert.True(Near(PixelAt(bitmap, first, -45, 35), palette[0].Color));
				Assert.True(Near(PixelAt(bitmap, first, -135, 35), palette[1].Color));
				Assert.True(Near(PixelAt(bitmap, first, 90, 35), palette[2].Color));
				// Second pie: 75% from 0 round to 90 degrees, 25% over the upper right quarter.
				PointF second = new PointF(x1, y1);
				Assert.True(Near(PixelAt(bitmap, second, 135, 35), palette[0].Color));
				Assert.True(Near(PixelAt(bitmap, second, 45, 35), palette[1].Color));
				// Third pie: four quarters.
				PointF third = new PointF(x2, y2);
				Assert.True(Near(PixelAt(bitmap, third, -45, 35), palette[0].Color));
				Assert.True(Near(PixelAt(bitmap, third, -135, 35), palette[1].Color));
				Assert.True(Near(PixelAt(bitmap, third, 135, 35), palette[2].Color));
				Assert.True(Near(PixelAt(bitmap, third, 45, 35), palette[3].Color));
				// The third pie is centred on its whole line, not in the first cell of it.
				Assert.True(Near(bitmap.GetPixel(ex, ey), Color.White));
			}
		}

		// The first slice starts at Rotation (a screen angle, also on an elliptic pie) and runs clockwise.
		[Theory]
		[InlineData(0, 100, -10, 10)]
		[InlineData(90, 100, 80, 100)]
		[InlineData(-90, 100, -100, -80)]
		[InlineData(30, 50, 20, 40)]
		public void RotationSetsWhereTheFirstSliceStarts(int rotation, double heightToWidthRatio, double insideFirst, double insideLast) {
			Chart chart = CreatePieChart(new double[] { 1, 3 });
			PieSeriesView view = (PieSeriesView)chart.Series[0].View;
			view.Rotation = rotation;
			view.HeightToWidthRatio = heightToWidthRatio;
			using(Bitmap bitmap = Draw(chart)) {
				RectangleF bounds = ViewInfo(chart.Series[0]).Bounds;
				PointF center = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
				double distance = Math.Min(bounds.Width, bounds.Height) / 4;
				Assert.True(Near(PixelAt(bitmap, center, insideFirst, distance), chart.ActualPalette[0].Color));
				Assert.True(Near(PixelAt(bitmap, center, insideLast, distance), chart.ActualPalette[1].Color));
			}
		}

		// Two columns: each label sits beside the pie on the side its slice faces, ColumnIndent plus the
		// line length away, reached by a broken connector that ends horizontally at the label.
		[Fact]
		public void TwoColumnLabelsStandLeftAndRightOfThePieAtColumnIndent() {
			Chart chart = CreatePieChart(new double[] { 30, 25, 20, 15, 10 });
			Series series = chart.Series[0];
			PieSeriesLabel label = (PieSeriesLabel)series.Label;
			label.Visible = true;
			label.Position = PieSeriesLabelPosition.TwoColumns;
			label.ColumnIndent = 30;
			using(Bitmap bitmap = Draw(chart, 600, 300)) {
				RectangleF pie = ViewInfo(series).Bounds;
				SimpleSeriesLabelViewInfo[] labels = series.View.LabelViewInfos;
				Assert.Equal(5, labels.Length);
				int left = 0, right = 0;
				foreach(PieSeriesLabelViewInfo info in labels) {
					RectangleF rect = info.BorderRect;
					int y = (int)Math.Round(rect.Top + rect.Height / 2);
					if(Math.Cos(info.Angle) > 0) {
						right++;
						Assert.InRange(rect.Left, pie.Right + 30 + label.LineLength, pie.Right + 30 + label.LineLength + 2);
						Assert.False(Near(bitmap.GetPixel((int)rect.Left - 4, y), Color.White, 40));
					}
					else {
						left++;
						Assert.InRange(rect.Right, pie.Left - 30 - label.LineLength - 2, pie.Left - 30 - label.LineLength);
						Assert.False(Near(bitmap.GetPixel((int)rect.Right + 4, y), Color.White, 40));
					}
				}
				// North (30%), West and Central lie right; South and East lie left.
				Assert.Equal(3, right);
				Assert.Equal(2, left);
			}
		}

		// Inside labels are centred halfway to the rim; outside ones lie beyond the rim, along the slice's middle.
		[Theory]
		[InlineData(PieSeriesLabelPosition.Inside, 0.3, 0.7)]
		[InlineData(PieSeriesLabelPosition.Outside, 1.1, 2.0)]
		public void LabelsLieInsideOrOutsideThePie(PieSeriesLabelPosition position, double minShare, double maxShare) {
			Chart chart = CreatePieChart(new double[] { 1, 1, 1 });
			Series series = chart.Series[0];
			PieSeriesLabel label = (PieSeriesLabel)series.Label;
			label.Visible = true;
			label.Position = position;
			using(Draw(chart)) {
				RectangleF pie = ViewInfo(series).Bounds;
				PointF center = new PointF(pie.X + pie.Width / 2, pie.Y + pie.Height / 2);
				foreach(PieSeriesLabelViewInfo info in series.View.LabelViewInfos) {
					RectangleF rect = info.BorderRect;
					double dx = rect.X + rect.Width / 2 - center.X, dy = center.Y - (rect.Y + rect.Height / 2);
					Assert.InRange(Math.Sqrt(dx * dx + dy * dy) / (pie.Width / 2), minShare, maxShare);
					Assert.InRange(Math.Abs(MathUtils.NormalizeRadian(Math.Atan2(dy, dx) - info.Angle + Math.PI) - Math.PI), 0, 0.5);
				}
			}
		}

		// Any negative value fades the slices and prints the message over the pie (with an outline when
		// every value is negative); a series of zeros draws nothing; a positive one draws no message.
		[Fact]
		public void NegativeValuesShowTheIncorrectValuesMessage() {
			Chart chart = CreatePieChart(new double[] { 3, -2, 5 }, new double[] { -3, -2 }, new double[] { 0, 0 }, new double[] { 3, 2, 5 });
			((SimpleDiagram)chart.Diagram).Dimension = 4;
			Color third = chart.ActualPalette[2].Color;
			Color faded = Color.FromArgb(255 - (255 - third.R) * 40 / 255, 255 - (255 - third.G) * 40 / 255, 255 - (255 - third.B) * 40 / 255);
			using(Bitmap bitmap = Draw(chart, 800, 200)) {
				RectangleF partly = ViewInfo(chart.Series[0]).Bounds;
				RectangleF negative = ViewInfo(chart.Series[1]).Bounds;
				RectangleF positive = ViewInfo(chart.Series[3]).Bounds;
				Assert.True(CountPixels(bitmap, Color.Black, Rectangle.Round(partly), 60) > 30);
				Assert.True(CountPixels(bitmap, Color.Black, Rectangle.Round(negative), 60) > 30);
				Assert.Equal(0, CountPixels(bitmap, Color.Black, Rectangle.Round(positive), 60));
				// The slices are faded under the message (the third slice, 5 of 8, covers much of the first pie).
				Assert.True(CountPixels(bitmap, faded, Rectangle.Round(partly), 4) > 2000);
				Assert.Equal(0, CountPixels(bitmap, third, Rectangle.Round(partly)));
				// The all-negative pie is outlined at its rim.
				Assert.True(Near(bitmap.GetPixel((int)negative.Left, (int)(negative.Top + negative.Height / 2)), Color.Black, 120));
				// The zeros' cell, the third quarter of the chart, stays white.
				Assert.Equal(196 * 196, CountPixels(bitmap, Color.White, new Rectangle(402, 2, 196, 196)));
			}
		}

		// The dimension takes 1 to 99; any other value throws with the localizer's message and leaves it unchanged.
		[Theory]
		[InlineData(0, false)]
		[InlineData(1, true)]
		[InlineData(100, false)]
		public void DimensionMustBeFromOneTo99(int value, bool valid) {
			Chart chart = CreatePieChart(new double[] { 1 });
			SimpleDiagram diagram = (SimpleDiagram)chart.Diagram;
			if(valid) {
				diagram.Dimension = value;
				Assert.Equal(value, diagram.Dimension);
				return;
			}
			ArgumentException e = Assert.Throws<ArgumentException>(() => diagram.Dimension = value);
			Assert.Equal(ChartLocalizer.GetString(ChartStringId.MsgIncorrectSimpleDiagramDimension), e.Message);
			Assert.Equal(3, diagram.Dimension);
		}
	}
}
