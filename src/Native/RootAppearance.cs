namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// A named set of the colors and fills that chart elements fall back to when their own are
	/// empty, with the palette that colors the series.
	/// </summary>
	public class RootAppearance {
		string name;
		string paletteName;
		ChartAppearance chartAppearance;
		XYDiagramAppearance xyDiagramAppearance;
		LegendAppearance legendAppearance;
		PointSeriesViewAppearance pointSeriesViewAppearance = new PointSeriesViewAppearance(new MarkerAppearance());

		internal string Name { get { return name; } }
		internal string PaletteName { get { return paletteName; } }
		internal ChartAppearance ChartAppearance { get { return chartAppearance; } }
		internal XYDiagramAppearance XYDiagramAppearance { get { return xyDiagramAppearance; } }
		internal LegendAppearance LegendAppearance { get { return legendAppearance; } }
		internal PointSeriesViewAppearance PointSeriesViewAppearance { get { return pointSeriesViewAppearance; } }

		internal RootAppearance(string name, string paletteName, ChartAppearance chartAppearance, XYDiagramAppearance xyDiagramAppearance, LegendAppearance legendAppearance) {
			this.name = name;
			this.paletteName = paletteName;
			this.chartAppearance = chartAppearance;
			this.xyDiagramAppearance = xyDiagramAppearance;
			this.legendAppearance = legendAppearance;
		}
		/// <summary>
		/// The appearance wizard lists the appearances themselves, so they show by name.
		/// </summary>
		public override string ToString() {
			return name;
		}
	}
}
