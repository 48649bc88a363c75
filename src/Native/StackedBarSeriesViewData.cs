/*
 * Stacks each series' bars on the series before it, per argument and per chart. Series are
 * calculated in array order. The first clears the chart's running totals, and each series then
 * adds its values, so every bar runs from the total before it to the total after it. Positive and
 * negative values keep separate totals, so positive bars build up from zero and negative ones
 * down. Results are stored in ValueCache, one item per actual point.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace DevExpress.XtraCharts.Native {
	public class StackedBarSeriesViewData {
		#region Nested Type : ValueCacheItem
		/// <summary>
		/// Value is the far end of the bar and ZeroValue its base.
		/// </summary>
		public struct ValueCacheItem {
			public double Value;
			public double ZeroValue;

			public ValueCacheItem(double value, double zeroValue) {
				Value = value;
				ZeroValue = zeroValue;
			}
		}
		#endregion

		#region Nested Type : ValueSummary
		class ValueSummary { 
			double positive = 0;
			double negative = 0;
			public ValueSummary() {
			}
			/// <summary>
			/// With positive values 3 and then 2, the first call gives 0 to 3 and the second 3 to
			/// 5, and a following -4 gives 0 to -4. Zero counts as positive and yields a
			/// zero-height bar at the current positive total.
			/// </summary>
			public void Update(double val, out double oldVal, out double newVal) {
				if (val >= 0) {
					oldVal = positive;
					positive += val;
					newVal = positive;
				}
				else {
					oldVal = negative;
					negative += val;
					newVal = negative;
				}
			}
		}
		#endregion

		#region Nested Type : SummaryHashtable
		/// <summary>
		/// The indexer adds an empty summary the first time an argument is read, so it never
		/// returns null.
		/// </summary>
		class SummaryHashtable {
			Hashtable hash = new Hashtable();
			public ValueSummary this[double argument] {
				get {
					if (!hash.Contains(argument)) {
						ValueSummary summary = new ValueSummary();
						hash.Add(argument, summary);
						return summary;
					}
					return (ValueSummary)hash[argument];
				}
			}
			public void Clear() {
				hash.Clear();
			}
		}
		#endregion

		#region Nested Type : SummaryRepository
		class SummaryRepository {
			// Keyed weakly, so a chart the caller has dropped is collected with its totals.
			ConditionalWeakTable<Chart, SummaryHashtable> hash = new ConditionalWeakTable<Chart, SummaryHashtable>();
			public SummaryHashtable this[Chart chart] {
				get {
					if (chart == null)
						return null;
					return hash.GetOrCreateValue(chart);
				}
			}
		}
		#endregion

		/// <summary>
		/// Static and shared by all stacked views. A chart's entry goes when the chart is collected.
		/// </summary>
		static SummaryRepository summaryRepository = new SummaryRepository();

		StackedBarSeriesView view;
		ValueCacheItem[] valueCache = new ValueCacheItem[0];

		protected StackedBarSeriesView View { get { return view; } }
		public ValueCacheItem[] ValueCache { get { return valueCache; } }
		
		public StackedBarSeriesViewData(StackedBarSeriesView view) {
			this.view = view;
		}

		/// <summary>
		/// Compares by reference and returns -1 when the series is not in the array.
		/// </summary>
		int GetSeriesIndexInSeriesArray(Series series, Series[] seriesArray) {
			for (int i = 0; i < seriesArray.Length; i++)
				if (seriesArray[i] == series) return i;
			return -1;
		}
		void ClearSummaryHash() {
			SummaryHashtable summaryHash = summaryRepository[view.Series.Owner];
			if (summaryHash != null)
				summaryHash.Clear();
		}

		/// <summary>
		/// True only at index 0; a series missing from the array gets false.
		/// </summary>
		protected bool FirstSeriesInArray(Series[] seriesArray) {
			return GetSeriesIndexInSeriesArray(view.Series, seriesArray) == 0;
		}
		/// <summary>
		/// Without a chart both ends are 0, giving a zero-height bar.
		/// </summary>
		protected virtual void CalcBarValues(double argument, double val, out double zeroVal, out double actualVal) {
			SummaryHashtable summaryHash = summaryRepository[view.Series.Owner];
			if (summaryHash != null)
				summaryHash[argument].Update(val, out zeroVal, out actualVal);
			else {
				zeroVal = 0;
				actualVal = 0;
			}
		}

		/// <summary>
		/// Totals are cleared only for the first series, so correct stacking needs every series of
		/// the chart calculated in array order.
		/// </summary>
		public virtual void Calculate(Series[] selfSeries) {
			if (FirstSeriesInArray(selfSeries))
				ClearSummaryHash();
			int count = view.Series.ActualPoints.Count;
			valueCache = new ValueCacheItem[count];
			for (int i = 0; i < count; i++) {
				double argument = view.Series.PointScale.GetPointArgument(i);
				double zeroVal, actualVal;
				CalcBarValues(argument, view.Series.ActualPoints[i][0], out zeroVal, out actualVal);
				valueCache[i] = new ValueCacheItem(actualVal, zeroVal);
			}
		}
	}
}
