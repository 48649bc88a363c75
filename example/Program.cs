/*
 * Builds two charts in memory and renders each one to a PNG file, printing the full path of each
 * file. ImageChartContainer creates a Chart bound to itself, leaves the two custom-draw callbacks
 * empty, and SaveAsPng draws the chart into a bitmap of the requested size before saving it. Main
 * fills two bar series from parallel arrays and adds a title, then builds a single pie series in a
 * second container. Series and titles are added before SaveAsPng because drawing reads the chart's
 * state at the moment of the call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

namespace ChartExample {
	// The caller's own container: it owns the chart and takes the custom-draw events.
	class ImageChartContainer : IChartContainer {
		readonly Chart chart;

		public ImageChartContainer() {
			// The chart is given this container as its container.
			chart = new Chart(this);
		}
		public Chart Chart { get { return chart; } }
		/// <summary>
		/// Both handlers are empty, so these callbacks change nothing in what is drawn.
		/// </summary>
		public void OnCustomDrawSeries(CustomDrawSeriesEventArgs e) {
		}
		public void OnCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e) {
		}
		/// <summary>
		/// The chart fills the whole bitmap from (0, 0); for example, "bars.png" with 640 by 480
		/// gives a 640 by 480 image. The Graphics is disposed before the Bitmap because the usings
		/// nest.
		/// </summary>
		public string SaveAsPng(string fileName, int width, int height) {
			using(Bitmap bitmap = new Bitmap(width, height))
			using(Graphics gr = Graphics.FromImage(bitmap)) {
				chart.Draw(gr, new Rectangle(0, 0, width, height));
				// A relative name resolves against the process's current directory, and that
				// absolute path is what the caller gets back.
				string path = Path.GetFullPath(fileName);
				bitmap.Save(path, ImageFormat.Png);
				return path;
			}
		}
	}

	static class Program {
		static void Main() {
			ImageChartContainer bars = new ImageChartContainer();
			Series sales = new Series("Sales", ViewType.Bar);
			Series costs = new Series("Costs", ViewType.Bar);
			string[] quarters = { "Q1", "Q2", "Q3", "Q4" };
			double[] salesValues = { 12, 19, 15, 23 };
			double[] costValues = { 8, 11, 13, 14 };
			// The three arrays are read by the same index, so they must be at least
			// quarters.Length long; i = 0 pairs Q1 with sales 12 and cost 8.
			for(int i = 0; i < quarters.Length; i++) {
				sales.Points.Add(new SeriesPoint(quarters[i], salesValues[i]));
				costs.Points.Add(new SeriesPoint(quarters[i], costValues[i]));
			}
			bars.Chart.Series.Add(sales);
			bars.Chart.Series.Add(costs);
			// Replaces the default text "Chart Title".
			ChartTitle title = new ChartTitle();
			title.Text = "Sales and costs by quarter";
			bars.Chart.Titles.Add(title);
			Console.WriteLine(bars.SaveAsPng("bars.png", 640, 480));

			// A separate container per chart, so the pie shares no series or titles with the bar
			// chart.
			ImageChartContainer pie = new ImageChartContainer();
			Series shares = new Series("Market share", ViewType.Pie);
			string[] regions = { "North", "South", "East", "West", "Central" };
			double[] shareValues = { 30, 25, 20, 15, 10 };
			// Each region gets one point; the five values add up to 100.
			for(int i = 0; i < regions.Length; i++)
				shares.Points.Add(new SeriesPoint(regions[i], shareValues[i]));
			pie.Chart.Series.Add(shares);
			Console.WriteLine(pie.SaveAsPng("pie.png", 640, 480));
		}
	}
}
