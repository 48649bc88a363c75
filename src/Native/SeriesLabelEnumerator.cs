/*
 * Enumerates only the non-null labels whose rounded location lies inside the clip bounds inflated
 * by 2, and skips all the others.
 */
using System;
using System.Collections;
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	#region SeriesLabelEnumerator
	public class SeriesLabelEnumerator : IEnumerator {
		SimpleSeriesLabelViewInfo[] labels;
		Rectangle clipBounds;
		int index;

		/// <summary>
		/// Before the first MoveNext the index is -1, and after the end it is at least
		/// labels.Length, so reading Current then throws.
		/// </summary>
		public object Current { get { return labels[index]; } }

		public SeriesLabelEnumerator(SimpleSeriesLabelViewInfo[] labels, Rectangle clipBounds) {
			this.labels = labels;
			this.clipBounds = clipBounds;
			Reset();
		}
		public void Reset() {
			index = -1;
		}
		/// <summary>
		/// Advances past rejected entries within one call. Once the array is exhausted, every later
		/// call returns false.
		/// </summary>
		public bool MoveNext() {
			index++;
			while(index < labels.Length) {
				SimpleSeriesLabelViewInfo label = labels[index];
				if(label != null) {
					Point location = Point.Round(label.LabelLocation);
					if(GraphicUtils.InflateRect(clipBounds, 2, 2).Contains(location))
						return true;
				}
				index++;
			}
			return false;
		}
	}
	#endregion
}
