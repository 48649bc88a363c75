/*
 * Turns stacked bar values into shares of each argument's total, so a full column reaches 1 upward
 * and -1 downward. When the first series of the array is calculated, it sums every series'
 * positive and negative values per argument into a table kept per chart. CalcBarValues then
 * replaces each value with its share of the total of the same sign and passes the share to the
 * stacking in the base class. GetPointValues returns the same share rounded for display. The first
 * series must be calculated before the others, since they only read the table it fills.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using DevExpress.Utils;

namespace DevExpress.XtraCharts.Native {
	public class FullStackedBarSeriesViewData : StackedBarSeriesViewData {
		#region Nested Type : ValueAccumulator
		/// <summary>
		/// Keeps separate sums of positive and negative values; zero changes neither.
		/// </summary>
		class ValueAccumulator {
			double positive = 0;
			double negative = 0;
			public void Update(double val) {
				if(val > 0)
					positive += val;
				if(val < 0)
					negative += val;
			}
			double CalcProportion(double val, double accValue) {
				return val / accValue;
			}

			/// <summary>
			/// With a positive total of 10, a value of 4 gives 0.4; with a negative total of -8, a
			/// value of -2 gives -(2 / 8) = -0.25; zero gives 0.
			/// </summary>
			public double GetValue(double val) {
				if (val > 0)
					return CalcProportion(val, positive);
				if (val < 0)
					return -CalcProportion(Math.Abs(val), Math.Abs(negative));
				return 0;
			}
		}
		#endregion

		#region Nested Type : AccumulatorHashtable
		/// <summary>
		/// The indexer adds an empty accumulator the first time an argument is read, so it never
		/// returns null.
		/// </summary>
		class AccumulatorHashtable {
			Hashtable hash = new Hashtable();
			public ValueAccumulator this[double argument] {
				get {
					if (!hash.Contains(argument)) {
						ValueAccumulator accumulator = new ValueAccumulator();
						hash.Add(argument, accumulator);
						return accumulator;
					}
					return (ValueAccumulator)hash[argument];
				}
			}
			public void Clear() {
				hash.Clear();
			}
		}
		#endregion

		#region Nested Type : AccumulatorRepository
		class AccumulatorRepository {
			// Keyed weakly, so a chart the caller has dropped is collected with its totals.
			ConditionalWeakTable<Chart, AccumulatorHashtable> hash = new ConditionalWeakTable<Chart, AccumulatorHashtable>();
			/// <summary>
			/// Clears the table and refills it from all series; a null table, from a null chart, is
			/// left alone.
			/// </summary>
			static void CalcAccumulator(Series[] selfSeries, AccumulatorHashtable accumulatorHash) {
				if (accumulatorHash != null) {
					accumulatorHash.Clear();
					foreach (Series series in selfSeries)
						for (int i = 0; i < series.ActualPoints.Count; i++) {
							double argument = series.PointScale.GetPointArgument(i);
							accumulatorHash[argument].Update(series.ActualPoints[i][0]);
						}
				}
			}
			/// <summary>
			/// Takes the chart from the first series' Owner and uses it for all; an empty array
			/// does nothing.
			/// </summary>
			public static void CalcAccumulator(Series[] selfSeries) {
				if (selfSeries.Length != 0) {
					Chart chart = selfSeries[0].Owner;
					CalcAccumulator(selfSeries, accumulatorRepository[chart]);
				}
			}
			/// <summary>
			/// A null chart yields null, and callers then produce zero values.
			/// </summary>
			public AccumulatorHashtable this[Chart chart] {
				get {
					if (chart == null)
						return null;
					return hash.GetOrCreateValue(chart);
				}
			}
		}
		#endregion

		static AccumulatorRepository accumulatorRepository = new AccumulatorRepository();

		protected FullStackedBarSeriesView View { get { return (FullStackedBarSeriesView)base.View; } }

		public FullStackedBarSeriesViewData(FullStackedBarSeriesView view) : base(view) {
		}

		/// <summary>
		/// The share is stacked by the base class, so the shares of one argument add up to the
		/// full-height column.
		/// </summary>
		protected override void CalcBarValues(double argument, double val, out double zeroVal, out double actualVal) {
			AccumulatorHashtable accumulatorHash = accumulatorRepository[View.Series.Owner];
			if (accumulatorHash != null) {
				val = accumulatorHash[argument].GetValue(val);
				base.CalcBarValues(argument, val, out zeroVal, out actualVal);
			}
			else {
				zeroVal = 0;
				actualVal = 0;
			}
		}

		/// <summary>
		/// Totals must be filled before base.Calculate stacks the converted values; the base also
		/// clears its running totals for the first series.
		/// </summary>
		public override void Calculate(Series[] selfSeries) {
			if (FirstSeriesInArray(selfSeries))
				AccumulatorRepository.CalcAccumulator(selfSeries);
			base.Calculate(selfSeries);
		}
		/// <summary>
		/// Rounds the share to ValuePercentPrecision digits, so 0.33333 with precision 2 becomes
		/// 0.33; returns null when the series has no chart.
		/// </summary>
		public double[] GetPointValues(int pointIndex) {
			AccumulatorHashtable accumulatorHash = accumulatorRepository[View.Series.Owner];
			if (accumulatorHash != null) {
				double argument = View.Series.PointScale.GetPointArgument(pointIndex);
				SeriesPoint seriesPoint = View.Series.ActualPoints[pointIndex];
				double val = accumulatorHash[argument].GetValue(seriesPoint[0]);
				val = Math.Round(val, View.PointOptions.PercentOptions.ValuePercentPrecision);
				return new double[] { val };
			}
			else return null;
		}
	}
}
