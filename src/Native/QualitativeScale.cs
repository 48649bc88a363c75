/*
 * Builds one ordered list of distinct string arguments across several series, keeping each series'
 * relative order where it can; the indexers map a position to its argument and back.
 */
using System;
using System.Collections;
namespace DevExpress.XtraCharts.Native {
	public class QualitativeScale {
		ArrayList list = new ArrayList();
		#region const
		public string this[int index] { 
			get { return index >= 0 && index < Count ? (string)list[index] : string.Empty; }
		}
		public int this[string argument] { 
			get { return IndexOf(argument); }
		}
		public int Count { 
			get { return list.Count; }
		}
		#endregion
		#region private methods
		int IndexOf(string argument) {
			for(int i = 0; i < Count; i++)
				if(this[i] == argument)
					return i;
			return -1;            
		}
		/// <summary>
		/// Collects the unseen arguments that follow point i, skipping repeats, until it meets one
		/// already listed; returns that one's list index, or -1 if the series ends first.
		/// </summary>
		int FillNextsList(Series series, int i, ArrayList nexts, string argument_i) {
			nexts.Clear();
			int first_exist = -1;
			int j = i + 1;
			while(j < series.ActualPoints.Count) {
				string argument_j = series.ActualPoints[j].Argument;
				if(argument_j == argument_i)
					;
				else if(nexts.IndexOf(argument_j) >= 0)   
					;
				else {
					first_exist = IndexOf(argument_j);
					if(first_exist == -1)
						nexts.Add(argument_j);                   
					else
						break;
				}
				j++;
			}
			return first_exist;
		}
		void UpdateSeries(Series series) {
			int i = 0;
			ArrayList nexts = new ArrayList();
			while(i < series.ActualPoints.Count) {
				string argument_i = series.ActualPoints[i].Argument;
				if(IndexOf(argument_i) >= 0)
					i++;
				else {
					int new_first = FillNextsList(series, i, nexts, argument_i);
					if(new_first == -1) {
						list.Add(argument_i);
						list.AddRange(nexts);
					}
					else {
						// Example: list [A, C] and points A, B, C: B is new and C sits at index 1,
						// so B goes in before it, giving [A, B, C].
						list.InsertRange(new_first, nexts);
						list.Insert(new_first, argument_i);
					}
					i += nexts.Count + 1;
				}
			}
		}
		#endregion
		public void Update(Series[] series) {
			list.Clear();
			foreach(Series item in series)
				UpdateSeries(item);
		}
	}
}
