/*
 * Holds a chart's series in a typed collection. Add(Series) also calls Changed after insertion,
 * while the other members delegate to the base collection. GenerateName builds a unique name from
 * a localized prefix and the names already present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;
namespace DevExpress.XtraCharts {
	public class SeriesCollection : ChartCollectionBase {
		string NamePrefix { get { return ChartLocalizer.GetString(ChartStringId.SeriesPrefix); } }
		/// <summary>
		/// Casts Owner, which the constructor sets to the chart.
		/// </summary>
		internal Chart Chart { get { return (Chart)Owner; } }
		#region indexer
		[Description("Provides indexed access to individual items in the collection.")]
		public Series this[int index] { get { return (Series)List[index]; } }
		#endregion
		internal SeriesCollection(Chart chart) {
			Owner = chart;
		}
		string[] GetNames() {
			string[] names = new string[Count];
			for(int i = 0; i < Count; i++)
				names[i] = this[i].Name;
			return names;
		}
		/// <summary>
		/// True when any series reports containing the object; an empty collection returns false.
		/// </summary>
		internal bool Contains(object obj) {
			foreach(Series series in this)
				if(series.Contains(obj))
					return true;
			return false;
		}
		#region public members
		public int Add(Series series) {
			int result = base.Add(series);
			Changed();
			return result;
		}
		/// <summary>
		/// Goes through Add(Series), so the new series also triggers Changed.
		/// </summary>
		public int Add(string name, ViewType viewType) {
			return Add(new Series(name, viewType));
		}
		public void AddRange(Series[] coll) {
			base.AddRange(coll);
		}
		public void Remove(Series series) {
			base.Remove(series);
		}
		public void Swap(Series series1, Series series2) {
			base.Swap(series1, series2);
		}
		public bool Contains(Series series) { 
			return base.Contains(series); 
		}
		public int IndexOf(Series series) {
			return base.IndexOf(series);
		}
		public Series[] ToArray() {
			// Copies the inner list into a new array typed as Series.
			return (Series[])InnerList.ToArray(typeof(Series));
		}
		public string GenerateName() {
			return NameGenerator.UniqueName(NamePrefix, GetNames());
		}
		#endregion
	}
}
