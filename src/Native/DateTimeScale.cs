/*
 * Maps series point dates to integer ranges and back, measured from the earliest date found.
 * Update scans every actual point of the given series for the minimum and maximum
 * DateTimeArgument, then asks the chart's DateTimeOptions for the range between them.
 */
using System;
namespace DevExpress.XtraCharts.Native {
	public class DateTimeScale { 
		Chart chart;
        DateTime minArgument;
        DateTime maxArgument;
        int maxRange;
        internal int MaxRange { get { return maxRange; } }
        public DateTime this[int range] {
            get { return chart.DateTimeOptions.GetDate(minArgument, range); }
        }
        public int this[DateTime argument] {
            get { return chart.DateTimeOptions.GetRange(minArgument, argument); }
        }
		public DateTimeScale(Chart chart) {
            this.chart = chart;
        }
        void Reset() {
            // Inverted sentinels, so the first scanned point replaces both bounds.
            minArgument = DateTime.MaxValue;
            maxArgument = DateTime.MinValue;
        }
        void UpdateSeries(Series series) {
			DateTime argument;
			foreach(SeriesPoint point in series.ActualPoints) { 
				argument = point.DateTimeArgument;
                if(argument < minArgument)
                    minArgument = argument;
                if(argument > maxArgument)
                    maxArgument = argument;
            }
		}
        public void Update(Series[] series) {
			Reset();
			foreach(Series serie in series)
				UpdateSeries(serie);
            maxRange = chart.DateTimeOptions.GetRange(minArgument, maxArgument);
            // A negative range is treated as empty: both bounds collapse to today and MaxRange
            // becomes 0.
            if(maxRange < 0) {
                minArgument = maxArgument = DateTime.Today;
                maxRange = 0;
            }
        }
    }
}
