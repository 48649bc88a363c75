using System;

namespace DevExpress.XtraCharts {
	public class CustomDrawSeriesEventArgs : EventArgs {
		Series series;
		DrawOptions seriesDrawOptions;

		public Series Series { get { return series; } }
		public DrawOptions SeriesDrawOptions { get { return seriesDrawOptions; } }

		internal CustomDrawSeriesEventArgs(Series series, DrawOptions seriesDrawOptions) {
			this.series = series;
			this.seriesDrawOptions = seriesDrawOptions;
		}
	}
}
