using System;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using Xunit;

// Text drawn on two threads at once (libgdiplus under Mono) sometimes measures wrong, which moves the
// layout; the drawing tests therefore run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Charts.Tests {
	// A caller's container, as a library user writes one: owns the chart, raises the custom-draw events.
	class TestContainer : IChartContainer {
		readonly Chart chart;
		public event EventHandler<CustomDrawSeriesEventArgs> CustomDrawSeries;
		public event EventHandler<CustomDrawSeriesPointEventArgs> CustomDrawSeriesPoint;

		public TestContainer() {
			chart = new Chart(this);
		}
		public Chart Chart { get { return chart; } }
		public void OnCustomDrawSeries(CustomDrawSeriesEventArgs e) {
			if(CustomDrawSeries != null)
				CustomDrawSeries(this, e);
		}
		public void OnCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e) {
			if(CustomDrawSeriesPoint != null)
				CustomDrawSeriesPoint(this, e);
		}
	}

	static class ChartTestUtils {
		public static Chart CreateChart() {
			return new TestContainer().Chart;
		}
		public static Series AddSeries(Chart chart, string name, ViewType viewType, params object[] argumentsAndValues) {
			Series series = new Series(name, viewType);
			for(int i = 0; i < argumentsAndValues.Length; i += 2) {
				object argument = argumentsAndValues[i];
				double value = Convert.ToDouble(argumentsAndValues[i + 1]);
				if(argument is string)
					series.Points.Add(new SeriesPoint((string)argument, value));
				else if(argument is DateTime)
					series.Points.Add(new SeriesPoint((DateTime)argument, value));
				else
					series.Points.Add(new SeriesPoint(Convert.ToDouble(argument), value));
			}
			chart.Series.Add(series);
			return series;
		}
		public static Bitmap Draw(Chart chart, int width = 400, int height = 300) {
			Bitmap bitmap = new Bitmap(width, height);
			using(Graphics gr = Graphics.FromImage(bitmap)) {
				gr.Clear(Color.White);
				chart.Draw(gr, new Rectangle(0, 0, width, height));
			}
			return bitmap;
		}
		// True when the two colours differ by at most tolerance in each channel.
		public static bool Near(Color a, Color b, int tolerance = 12) {
			return Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;
		}
		public static int CountPixels(Bitmap bitmap, Color color, Rectangle area, int tolerance = 12) {
			int count = 0;
			for(int x = Math.Max(0, area.Left); x < Math.Min(bitmap.Width, area.Right); x++)
				for(int y = Math.Max(0, area.Top); y < Math.Min(bitmap.Height, area.Bottom); y++)
					if(Near(bitmap.GetPixel(x, y), color, tolerance))
						count++;
			return count;
		}
	}
}
