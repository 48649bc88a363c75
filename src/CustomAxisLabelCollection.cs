/*
 * Holds one axis's custom labels and feeds each label's value, with its Name as the text, into an
 * AxisGridInfo.
 */
using System.ComponentModel;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	public class CustomAxisLabelCollection : ChartCollectionBase {
		[Description("Provides indexed access to individual items in the collection.")]
		public CustomAxisLabel this[int index] { get { return (CustomAxisLabel)List[index]; } }

		internal CustomAxisLabelCollection(Axis axis) {
			Owner = axis;
		}
		public int Add(CustomAxisLabel label) {
			int result = base.Add(label);
			// Changed comes after the base insert, so the new label is already in the list when
			// the change is reported.
			Changed();
			return result;
		}
		public void AddRange(CustomAxisLabel[] labels) {
			base.AddRange(labels);
		}
		public void Remove(CustomAxisLabel label) {
			base.Remove(label);
		}
		/// <summary>
		/// Each label gives a grid value and its text, so the axis makes no automatic ones.
		/// </summary>
		internal void FillAxisGridInfo(AxisGridInfo gridInfo) {
			foreach (CustomAxisLabel label in this) {
				// Labels go in collection order, with no sorting or duplicate check here.
				gridInfo.AddValue(label.AxisValue);
				gridInfo.AddGridText(label.AxisValue, label.Name);
			}
		}
	}
}
