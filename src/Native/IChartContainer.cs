namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// What hosts a chart (a control, a web control, a caller's own class): it owns the chart and
	/// receives the custom-draw events before series and points are painted.
	/// </summary>
	public interface IChartContainer {
		Chart Chart { get; }
		void OnCustomDrawSeries(CustomDrawSeriesEventArgs e);
		void OnCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e);
	}
}
