namespace DevExpress.XtraCharts {
	/// <summary>
	/// The marker of a line series view (LineDrawOptions.Marker).
	/// </summary>
	public class Marker : SimpleMarker {
		internal Marker(ChartElement owner) : base(owner) {
		}

		protected override ChartElement CreateObjectForClone() { return new Marker(null); }
	}
}
