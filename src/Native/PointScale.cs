namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Turns point arguments into numbers on the X axis: numerical arguments as they are,
	/// qualitative ones as their index on the chart's qualitative scale, date-time ones as their
	/// range on the chart's date-time scale.
	/// </summary>
	public class PointScale {
		Series series;

		internal double MinArgument {
			get {
				double min = 0;
				for(int i = 0; i < series.ActualPoints.Count; i++)
					min = i == 0 ? GetPointArgument(i) : System.Math.Min(min, GetPointArgument(i));
				return min;
			}
		}
		internal double MaxArgument {
			get {
				double max = 0;
				for(int i = 0; i < series.ActualPoints.Count; i++)
					max = i == 0 ? GetPointArgument(i) : System.Math.Max(max, GetPointArgument(i));
				return max;
			}
		}

		internal PointScale(Series series) {
			this.series = series;
		}
		/// <summary>
		/// Without the chart's scale (a detached series, or one whose scale differs from the
		/// chart's first series) a qualitative series uses a scale of its own arguments.
		/// </summary>
		internal double GetPointArgument(int index) {
			SeriesPoint point = series.ActualPoints[index];
			Chart chart = series.Owner;
			switch(series.ScaleType) {
				case ScaleType.Qualitative:
					QualitativeScale quScale = chart != null ? chart.QuScale : null;
					if(quScale == null) {
						quScale = new QualitativeScale();
						quScale.Update(new Series[] { series });
					}
					return quScale[point.Argument];
				case ScaleType.DateTime:
					DateTimeScale dtScale = chart != null ? chart.DtScale : null;
					return dtScale != null ? dtScale[point.DateTimeArgument] : point.NumericalArgument;
				default:
					return point.NumericalArgument;
			}
		}
	}
}
