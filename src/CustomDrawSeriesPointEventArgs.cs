using System;

namespace DevExpress.XtraCharts {
	public class CustomDrawSeriesPointEventArgs : EventArgs {
		SeriesPoint seriesPoint;
		Series series;
		DrawOptions seriesPointDrawOptions;

		public SeriesPoint SeriesPoint { get { return seriesPoint; } }
		public Series Series { get { return series; } }
		public DrawOptions SeriesPointDrawOptions { get { return seriesPointDrawOptions; } }

		internal CustomDrawSeriesPointEventArgs(SeriesPoint seriesPoint, Series series, DrawOptions seriesPointDrawOptions) {
			this.seriesPoint = seriesPoint;
			this.series = series;
			this.seriesPointDrawOptions = seriesPointDrawOptions;
		}
	}
}
