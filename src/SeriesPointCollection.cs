/*
 * Typed wrapper over ChartCollectionBase for a series' points, owned by that series.
 */
namespace DevExpress.XtraCharts {
	public class SeriesPointCollection : ChartCollectionBase {
		/// <summary>
		/// Items are cast to SeriesPoint on read.
		/// </summary>
		public SeriesPoint this[int index] { get { return (SeriesPoint)List[index]; } }

		internal SeriesPointCollection(Series series) {
			Owner = series;
		}
		public int Add(SeriesPoint point) {
			return base.Add(point);
		}
		public void AddRange(SeriesPoint[] points) {
			base.AddRange(points);
		}
		public bool Contains(SeriesPoint point) {
			return base.Contains(point);
		}
	}
}
